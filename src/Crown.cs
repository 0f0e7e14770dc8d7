/*
 * Pooled crown gift. It shows its closed clip until a Player-tagged collider touches it, then
 * plays the opening clip. When a clip completes outside game over, it sends CrownPowerUp to the
 * selected player and despawns to the SpawnManager pool.
 */
using UnityEngine;

public class Crown : MonoBehaviour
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
            anim.Play("CrownGiftClose");
    }

    /// <summary>
    /// Contact is not guarded by iscollide, so a second touch runs this again and replays the
    /// sound.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag.Equals("Player"))
        {
            SoundManager.PlaySFX("GiftOpening");
            iscollide = true;
            anim.Play("CrownGift1");
        }
    }

    #region AnimationCompleted

    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        if (!GameManager.Instance.isGameOver)
        {
            iscollide = false;

            GameManager.Instance.GetCurrentSelectedPlayer().SendMessage("CrownPowerUp");

            PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
        }
    }

    #endregion
}
