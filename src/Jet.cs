/*
 * Pooled jet gift. It shows its closed clip until a Player-tagged collider touches it, then plays
 * the opening clip. When a clip completes outside game over, it sends JetPowerUp to the selected
 * player and despawns to the SpawnManager pool.
 */
using UnityEngine;

public class Jet : MonoBehaviour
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
            anim.Play("JetGiftClose");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            SoundManager.PlaySFX("GiftOpening");
            iscollide = true;
            anim.Play("JetGift1");
        }
    }

    #region AnimationCompleted

    /// <summary>
    /// The callback ignores which clip finished. During game over, iscollide stays true and the
    /// gift stays in the scene.
    /// </summary>
    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        if (!GameManager.Instance.isGameOver)
        {
            iscollide = false;
            GameManager.Instance.GetCurrentSelectedPlayer().SendMessage("JetPowerUp");
            PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
        }
    }

    #endregion
}
