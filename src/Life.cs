/*
 * Pooled heart gift. It adds one to GameManager.PlayerLife as soon as a Player-tagged collider
 * touches it and plays its opening clip. It despawns to the SpawnManager pool once a clip
 * completes outside game over.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
    tk2dSpriteAnimator anim;
    bool iscollide;
    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<tk2dSpriteAnimator>();
        anim.AnimationCompleted = OnCurrentAnimationCompleted;
    }

    // Update is called once per frame
    void Update()
    {
        if (!iscollide)
            anim.Play("HeartGiftClose");

        Debug.Log(iscollide);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // The !iscollide guard stops repeated contacts during the opening clip from adding extra
        // lives.
        if (col.gameObject.tag.Equals("Player") && !iscollide)
        {
            SoundManager.PlaySFX("GiftOpening");
            iscollide = true;
            GameManager.Instance.PlayerLife++;
            if (anim != null)
                anim.Play("HeartGift1");
        }
    }

    #region AnimationCompleted

    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        // During game over, iscollide stays true and the gift stays in the scene.
        if (!GameManager.Instance.isGameOver)
        {
            iscollide = false;
            PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
        }
    }

    #endregion
}
