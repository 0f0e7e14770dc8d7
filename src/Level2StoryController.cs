/*
 * Plays the level 2 story clip whenever its object is enabled. Finishing the clip or pressing skip
 * sets enemy speed to (2, 15) and the kill target to 5, shows the stage name screen and turns this
 * object off.
 */
using UnityEngine;

public class Level2StoryController : MonoBehaviour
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

    #region Skip Button Click

    /// <summary>
    /// Does the same work as clip completion. Turning the object off means OnEnable plays the story
    /// again the next time it is enabled.
    /// </summary>
    public void OnSkipButtonClick()
    {
        GameManager.Instance.CurrentEnemySpeed = new Vector2(2f,15f);
		GameManager.Instance.TotalEnemyToKill = 5;
        GameManager.Instance.OpenStageNameScreen();
        GameManager.Instance.Level2StoryController.SetActive(false);

    }

    #endregion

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
        GameManager.Instance.Level2StoryController.SetActive(false);
    }

    #endregion

    #region Animation Play

    public void PlayAnimation()
    {
        anim.Play("Level2Story");
    }

    #endregion
}
