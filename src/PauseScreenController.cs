/*
 * Handles the pause screen's buttons: resume closes the overlay, and home tears down the running
 * level and returns to the main menu. Both reset the time scale first.
 */
using UnityEngine;

public class PauseScreenController : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}

    // Update is called once per frame
    void Update ()
    {
	
	}
    public void OnResumeButtonClick()
    {
        // Sets the time scale back to 1 so the game runs at normal speed again.
        Time.timeScale = 1;
        GameManager.Instance.ClosePauseScreen();
    }
    public void OnHomeButtonClick()
    {
        Time.timeScale = 1;

        // The current level number picks which boss spawner receives DestroyTheBoss. Levels other
        // than 1 to 3 skip this step.
        if (GameManager.Instance.CurrentSelectedLevel == 1)
        {
            GameManager.Instance.Dogenemyspawner.SendMessage("DestroyTheBoss");

        }
        else if (GameManager.Instance.CurrentSelectedLevel == 2)
        {
            GameManager.Instance.Dragonenemyspawner.SendMessage("DestroyTheBoss");

        }

            else if (GameManager.Instance.CurrentSelectedLevel == 3)
            {
                GameManager.Instance.Catenemyspawner.SendMessage("DestroyTheBoss");

            }
            // After any boss is cleared, the backgrounds, joystick, players, spawners and patterns
            // are shut down and the main menu opens.
            GameManager.Instance.HideAllBGs();
            GameManager.Instance.ShowJoyStick(false);
             GameManager.Instance.OpenMainMenuScreen();
           GameManager.Instance.DisablePlayers();
            GameManager.Instance.StopEnemySpawner();
            GameManager.Instance.StopGiftSpawner();
            GameManager.Instance.eggsController.StopSpawner();
            GameManager.Instance.RecycleAllPattern();
       
       
    }
}
