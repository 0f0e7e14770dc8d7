/*
 * Pooled rocket gift. Contact with a Player-tagged collider plays the opening clip. On clip
 * completion outside game over, it adds one to the saved RocketQuantity and despawns to the
 * SpawnManager pool.
 */
using UnityEngine;

public class Rocket : MonoBehaviour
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
            anim.Play("RocketGiftClose");
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag.Equals("Player"))
        {
            iscollide = true;
            anim.Play("RocketGift1");
        }
    }

    #region AnimationCompleted

    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        if (!GameManager.Instance.isGameOver)
        {
            iscollide = false;
            // The count rises on completion, not on contact, so a gift still opening at game over
            // adds nothing.
            GameManager.Instance.RocketQuantity++;
            PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
        }
    }

    #endregion
}
