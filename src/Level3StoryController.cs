/*
 * Plays the level 3 story clip whenever its object is enabled. Only clip completion moves on: it
 * sets enemy speed to (2, 15) and the kill target to 5, shows the stage name screen and turns this
 * object off.
 */
using UnityEngine;

public class Level3StoryController : MonoBehaviour
{

    tk2dSpriteAnimator anim;

    void Awake()
    {
        anim = GetComponent<tk2dSpriteAnimator>();
        anim.AnimationCompleted = OnCurrentAnimationCompleted;
    }

    void OnEnable()
    {
        PlayAnimation();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region AnimationCompleted

    public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
       GameManager.Instance.CurrentEnemySpeed = new Vector2(2f,15f);
		GameManager.Instance.TotalEnemyToKill = 5;
		GameManager.Instance.OpenStageNameScreen();
        GameManager.Instance.Level3StoryController.SetActive(false);

    }

    #endregion

    #region Animation Play

    public void PlayAnimation()
    {
        anim.Play("Level3Story");
    }

    #endregion
}
