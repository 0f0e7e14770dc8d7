using UnityEngine;

/// <summary>
/// Pooled gift that opens on player contact and grants the defender power-up when the opening clip
/// ends.
/// </summary>
public class Defender : MonoBehaviour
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
            anim.Play("DefendarGiftClose");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            SoundManager.PlaySFX("GiftOpening");
            iscollide = true;
            anim.Play("DefendarGift1");
        }
    }

    #region AnimationCompleted

    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        // Nothing is granted or despawned after game over, so iscollide stays true and the gift
        // stays open.
        if (!GameManager.Instance.isGameOver)
        {
            iscollide = false;
            GameManager.Instance.GetCurrentSelectedPlayer().SendMessage("DefenderPowerUp");
            PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
        }
    }

    #endregion
}
