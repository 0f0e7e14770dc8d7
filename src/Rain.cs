/*
 * Pooled rain gift. On first Player-tagged contact it plays the opening clip and adds one to the
 * saved RainQuantity. It returns to the SpawnManager pool when a clip completes outside game over.
 */
using UnityEngine;

public class Rain : MonoBehaviour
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
            anim.Play("RainGiftClose");
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        // The !iscollide guard stops repeat contacts from adding more than one rain per opening.
        if (col.gameObject.tag.Equals("Player") && !iscollide)
        {
            SoundManager.PlaySFX("GiftOpening");
            iscollide = true;
            anim.Play("RainGift1");
            GameManager.Instance.RainQuantity++;
        }

    }

    #region AnimationCompleted

    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {

        if (!GameManager.Instance.isGameOver)
        {
            PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
            iscollide = false;
        }
    }

    #endregion
}
