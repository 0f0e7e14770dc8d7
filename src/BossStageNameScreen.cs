using UnityEngine;

/// <summary>
/// Boss stage title screen. OK hides it and starts the run, and Home returns to the main menu.
/// </summary>
public class BossStageNameScreen : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnHomeButtonClick()
    {
        GameManager.Instance.OpenMainMenuScreen();
    }

    public void OnOKButtonClick()
    {

        GameManager.Instance.BossStageNameScreen.SetActive(false);
        // GameStart uses whatever level and player are currently selected.
        GameManager.Instance.GameStart();
    }
}
