/*
 * Central game state: a persistent singleton that switches menu panels on and off and starts a run
 * by choosing a background, an enemy spawner and a player from CurrentSelectedLevel and
 * CurrentSelectedPlayer. At game over it stops the spawners. Other scripts read and write its run
 * counters (score, lives, boss life, kills) and its PlayerPrefs-backed values, such as sound,
 * level unlocks, stage completion and gift quantities. Moving obstacle patterns pass between
 * CurrentMovingPattern and the PatternList pool. The screen methods assume every panel field is
 * assigned in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{

    #region Singleton

    public static GameManager Instance { get; private set; }

    /// <summary>
    /// The first GameManager to wake becomes Instance. A later one keeps its own lists but does not
    /// replace Instance, and it is not destroyed here.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        DontDestroyOnLoad(gameObject);

        // Both lists start empty on every Awake; RecyclePattern and RecycleAllPattern assume they
        // exist.
        PatternList = new List<GameObject>();
        CurrentMovingPattern = new List<GameObject>();

        // Runs after Instance is set, because SetSoundAndMusic reads the saved flags through
        // Instance.
        SetSoundAndMusic();
    }

    #endregion

    #region Game Objects

    public GameObject JOYSTICKGameObj;

    public GameObject MainMenu;
    public GameObject CharacterSelection;
    public GameObject Level;
    public GameObject Level1Stages;
    public GameObject Level2Stages;
    public GameObject Level3Stages;
    public GameObject GameOver;
    public GameObject HUDScreen;
    public GameObject SoundScreen;
    public GameObject ShopScreen;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    public GameObject Player5;
    public GameObject HUDObjButton;
    public GameObject HUDBossLifeButton;
    public GameObject Dogenemyspawner;
    public GameObject Catenemyspawner;
    public GameObject Dragonenemyspawner;
    public GameObject PauseScreen;
    public GameObject WinScreen;
    public GameObject StageNameScreen;
    public GameObject BossStageNameScreen;
    

    public GameObject giftspawner;
    public GameObject Level1StoryController;
    public GameObject Level2StoryController;
    public GameObject Level3StoryController;

    public GameObject Level1BG;
    public GameObject Level2BG;
    public GameObject Level3BG;

    public bool IsPause;
    public EggsController eggsController;

    #endregion

    #region Pattern List
    public List<GameObject> PatternList { get; set; }
    public List<GameObject> CurrentMovingPattern { get; set; }

    /// <summary>
    /// Moves one pattern from the moving list to the available pool. EnableEgg is broadcast to the
    /// pattern and all its children. A pattern that is not in the moving list is still added, so
    /// calling this twice adds it to PatternList twice.
    /// </summary>
    public void RecyclePattern(GameObject PatternGO)
    {
        PatternGO.BroadcastMessage("EnableEgg");
        CurrentMovingPattern.Remove(PatternGO);
        PatternList.Add(PatternGO);
    }

    #endregion

    #region Screen Methods

    public void OpenSoundScreen()
    {
        SoundScreen.SetActive(true);
        MainMenu.SetActive(false);
    }

    /// <summary>
    /// Hides every game and menu panel except the shop; players, backgrounds, spawners and the
    /// joystick are left untouched.
    /// </summary>
    public void OpenMainMenuScreen()
    {
        MainMenu.SetActive(true);
        StageNameScreen.SetActive(false);
        BossStageNameScreen.SetActive(false);
        CharacterSelection.SetActive(false);
        Level.SetActive(false);
        Level1Stages.SetActive(false);
        Level2Stages.SetActive(false);
        Level3Stages.SetActive(false);
        HUDScreen.SetActive(false);
        PauseScreen.SetActive(false);
        GameOver.SetActive(false);
        WinScreen.SetActive(false);
        SoundScreen.SetActive(false);
    }

    public void CloseShopScreen()
    {
        ShopScreen.SetActive(false);
    }

    public void CloseCharacterSelectionScreen()
    {
        CharacterSelection.SetActive(false);
    }

    public void CloseStagesNameScreen()
    {
        StageNameScreen.SetActive(false);
    }

    public void OpenShopScreen()
    {
        MainMenu.SetActive(false);
        ShopScreen.SetActive(true);
    }

    public void OpenCharacterSelectionScreen()
    {
        MainMenu.SetActive(false);
        CharacterSelection.SetActive(true);
        Level.SetActive(false);
        Level1Stages.SetActive(false);
        Level2Stages.SetActive(false);
        Level3Stages.SetActive(false);
        GameOver.SetActive(false);
        WinScreen.SetActive(false);
    }

    public void OpenLevelsScreen()
    {
        MainMenu.SetActive(false);
        CharacterSelection.SetActive(false);
        Level.SetActive(true);
        Level1Stages.SetActive(false);
        Level2Stages.SetActive(false);
        Level3Stages.SetActive(false);
        GameOver.SetActive(false);
        WinScreen.SetActive(false);
    }

    /// <summary>
    /// The three stage-screen methods differ only in which LevelNStages panel they show.
    /// </summary>
    public void OpenLevel1StagesScreen()
    {
        MainMenu.SetActive(false);
        CharacterSelection.SetActive(false);
        Level.SetActive(false);
        Level1Stages.SetActive(true);
        Level2Stages.SetActive(false);
        Level3Stages.SetActive(false);
        GameOver.SetActive(false);
        WinScreen.SetActive(false);
        WinScreen.SetActive(false);
    }

    public void OpenLevel2StagesScreen()
    {
        MainMenu.SetActive(false);
        CharacterSelection.SetActive(false);
        Level.SetActive(false);
        Level1Stages.SetActive(false);
        Level2Stages.SetActive(true);
        Level3Stages.SetActive(false);
        GameOver.SetActive(false);
        WinScreen.SetActive(false);
        WinScreen.SetActive(false);
    }

    public void OpenLevel3StagesScreen()
    {
        MainMenu.SetActive(false);
        CharacterSelection.SetActive(false);
        Level.SetActive(false);
        Level1Stages.SetActive(false);
        Level2Stages.SetActive(false);
        Level3Stages.SetActive(true);
        GameOver.SetActive(false);
        WinScreen.SetActive(false);
        WinScreen.SetActive(false);
    }

    /// <summary>
    /// Besides swapping panels, it stops all three enemy spawners and the gift spawner; the pause
    /// panel, players and joystick are left as they are.
    /// </summary>
    public void OpenGameOverScreen()
    {
        MainMenu.SetActive(false);
        CharacterSelection.SetActive(false);
        Level.SetActive(false);
        GameOver.SetActive(true);
        HUDScreen.SetActive(false);
        WinScreen.SetActive(false);
        StageNameScreen.SetActive(false);
        BossStageNameScreen.SetActive(false);
        StopEnemySpawner();
        StopGiftSpawner();
    }

    public void OpenPauseScreen()
    {
        HUDScreen.SetActive(false);
        PauseScreen.SetActive(true);
        Pause();
    }

    public void OpenStageNameScreen()
    {
        StageNameScreen.SetActive(true);
        BossStageNameScreen.SetActive(false);
    }
    /// <summary>
    /// Only swaps the panels back; Time.timeScale and IsPause stay as Pause left them.
    /// </summary>
    public void ClosePauseScreen()
    {
        PauseScreen.SetActive(false);
        HUDScreen.SetActive(true);
    }

    /// <summary>
    /// Level index 1 to 3, read by GameStart; any other value starts no spawner and shows no
    /// background.
    /// </summary>
    public int CurrentSelectedLevel { get; set; }

    public void CloseGameOverScreen()
    {
        GameOver.SetActive(false);
    }

    public int CurrentSelectedStage { get; set; }

    #endregion

    #region Sound And Music

    /// <summary>
    /// A saved flag reads 0 when its key has never been written. SetSoundAndMusic treats 0 as on,
    /// so a fresh install starts with sound and music unmuted.
    /// </summary>
    public int IsSoundOn
    {
        get { return PlayerPrefs.GetInt("SoundOn"); }
        set { PlayerPrefs.SetInt("SoundOn", value); }
    }

    public int IsMusicOn
    {
        get { return PlayerPrefs.GetInt("MusicOn"); }
        set { PlayerPrefs.SetInt("MusicOn", value); }
    }

    public int IsLevel2On
    {
        get { return PlayerPrefs.GetInt("Level2On"); }
        set { PlayerPrefs.SetInt("Level2On", value); }
    }

    public int IsLevel3On
    {
        get { return PlayerPrefs.GetInt("Level3On"); }
        set { PlayerPrefs.SetInt("Level3On", value); }
    }

    /// <summary>
    /// The story controllers set this to (2, 15) before each stage; this class only stores it.
    /// </summary>
    public Vector2 CurrentEnemySpeed { get; set; }

    public int TotalEggs
    {
        get { return PlayerPrefs.GetInt("TotalEggs"); }
        set { PlayerPrefs.SetInt("TotalEggs", value); }
    }
    #endregion

    #region Win Screen

    public void OpenWinScreen()
    {
        WinScreen.SetActive(true);
        HUDScreen.SetActive(false);
    }
    #endregion

    #region BG
    public void HideAllBGs()
    {
        Level1BG.SetActive(false);
        Level2BG.SetActive(false);
        Level3BG.SetActive(false);
    }
    #endregion

    #region Start Game

    /// <summary>
    /// Resets the per-run counters to score 0, kills 0, 3 lives and boss life 100. It then shows
    /// the background and starts the spawner for the selected level: 1 uses the dog spawner, 2 the
    /// dragon spawner and 3 the cat spawner.
    /// </summary>
    public void GameStart()
    {
        isGameOver = false;
        CurrentScore = 0;
        CurrentEnemyKilled = 0;
        PlayerLife = 3;
        BossLife = 100;
        isBossDead = false;
        IsGameStarted = true;
        isGameOver = false;

        if (CurrentSelectedLevel == 1)
        {
            Level1BG.SetActive(true);
            Level2BG.SetActive(false);
            Level3BG.SetActive(false);
            Dogenemyspawner.SendMessage("StartEnemySpawner");
        }
        else if (CurrentSelectedLevel == 2)
        {
            Level2BG.SetActive(true);
            Level3BG.SetActive(false);
            Level1BG.SetActive(false);
            Dragonenemyspawner.SendMessage("StartEnemySpawner");
        }
        else if (CurrentSelectedLevel == 3)
        {
            Level3BG.SetActive(true);
            Level1BG.SetActive(false);
            Level2BG.SetActive(false);
            Catenemyspawner.SendMessage("StartEnemySpawner");
        }

        // Only the selected player object stays active. CurrentSelectedPlayer must be 1 to 5;
        // otherwise no player is shown and GetCurrentSelectedPlayer returns null for the Reset
        // message below.
        if (CurrentSelectedPlayer == 1)
        {
            Player1.SetActive(true);
            Player2.SetActive(false);
            Player3.SetActive(false);
            Player4.SetActive(false);
            Player5.SetActive(false);
        }
        else if (CurrentSelectedPlayer == 2)
        {
            Player2.SetActive(true);
            Player3.SetActive(false);
            Player4.SetActive(false);
            Player1.SetActive(false);
            Player5.SetActive(false);
        }
        else if (CurrentSelectedPlayer == 3)
        {
            Player3.SetActive(true);
            Player2.SetActive(false);
            Player1.SetActive(false);
            Player4.SetActive(false);
            Player5.SetActive(false);
        }
        else if (CurrentSelectedPlayer == 4)
        {
            Player4.SetActive(true);
            Player2.SetActive(false);
            Player3.SetActive(false);
            Player1.SetActive(false);
            Player5.SetActive(false);
        }
        else if (CurrentSelectedPlayer == 5)
        {
            Player5.SetActive(true);
            Player4.SetActive(false);
            Player2.SetActive(false);
            Player3.SetActive(false);
            Player1.SetActive(false);
        }

        // The player is activated above before Reset is sent to it; then the HUD, gift spawner and
        // egg controller start.
        ShowJoyStick(true);
        GetCurrentSelectedPlayer().SendMessage("Reset");
        HUDScreen.SetActive(true);
        giftspawner.SendMessage("StartGiftSpawner");
        eggsController.StartEggController();
    }

    /// <summary>
    /// Maps CurrentSelectedPlayer 1 to 5 onto Player1 to Player5. Any other value gives null, and
    /// the gift scripts and GameStart call SendMessage on the result.
    /// </summary>
    public GameObject GetCurrentSelectedPlayer()
    {
        if (CurrentSelectedPlayer == 1)
        {
            return Player1;
        }
        else if (CurrentSelectedPlayer == 2)
        {
            return Player2;
        }
        else if (CurrentSelectedPlayer == 3)
        {
            return Player3;
        }
        else if (CurrentSelectedPlayer == 4)
        {
            return Player4;
        }
        else if (CurrentSelectedPlayer == 5)
        {
            return Player5;
        }
        return null;
    }

    public bool IsGameStarted { get; set; }
    #endregion

    #region Close Stage Screen

    /// <summary>
    /// Hides the stage panels and the win screen but not the level picker.
    /// </summary>
    public void CloseStagesScreen()
    {
        Level1Stages.SetActive(false);
        Level2Stages.SetActive(false);
        Level3Stages.SetActive(false);
        WinScreen.SetActive(false);
    }
    #endregion

    public int CurrentSelectedPlayer { get; set; }

    #region Pause Game

    /// <summary>
    /// A timeScale of 0 stops deltaTime-based movement such as ObjectScrolling. It also stops
    /// Time.time from advancing, which freezes uvscrolling.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        IsPause = true;
    }
    #endregion


    /// <summary>
    /// Sends StopEnemySpawner to all three spawners, whatever level is running.
    /// </summary>
    public void StopEnemySpawner()
    {
        Dogenemyspawner.SendMessage("StopEnemySpawner");
        Catenemyspawner.SendMessage("StopEnemySpawner");
        Dragonenemyspawner.SendMessage("StopEnemySpawner");
    }

    public void StopGiftSpawner()
    {
        giftspawner.SendMessage("StopGiftSpawner");
    }

    public void DisablePlayers()
    {
        Player1.SetActive(false);
        Player2.SetActive(false);
        Player3.SetActive(false);
        Player4.SetActive(false);
        Player5.SetActive(false);
    }

    /// <summary>
    /// CurrentScore lasts only for the run, while HighScore is saved in PlayerPrefs.
    /// </summary>
    public int CurrentScore { get; set; }
    public int HighScore
    {
        get { return PlayerPrefs.GetInt("HighScore"); }
        set { PlayerPrefs.SetInt("HighScore", value); }
    }
    public int TotalEnemyToKill { get; set; }
    public int CurrentEnemyKilled { get; set; }

    public int PlayerLife { get; set; }

    #region Gift Quantity

    /// <summary>
    /// Gift counts persist across sessions; rain and rocket gifts each add one per pickup.
    /// </summary>
    public int RocketQuantity
    {
        get { return PlayerPrefs.GetInt("RocketQuantity"); }
        set { PlayerPrefs.SetInt("RocketQuantity", value); }
    }
    public int RainQuantity
    {
        get { return PlayerPrefs.GetInt("RainQuantity"); }
        set { PlayerPrefs.SetInt("RainQuantity", value); }
    }

    public int GiftQuantity
    {
        get { return PlayerPrefs.GetInt("GiftQuantity"); }
        set { PlayerPrefs.SetInt("GiftQuantity", value); }
    }
    #endregion

    public bool isBossDead { get; set; }

    /// <summary>
    /// The stage name is used directly as the PlayerPrefs key, so an unknown name reads 0.
    /// </summary>
    public int IsStageCompleted(string stageName) // Check if this Stage is already Done
    {
        return PlayerPrefs.GetInt(stageName);
    }

    /// <summary>
    /// Writes value under the same key that IsStageCompleted reads.
    /// </summary>
    public void UnLockStage(string StageName, int value)  // Stage Unlocking
    {
        PlayerPrefs.SetInt(StageName, value);
    }

    /// <summary>
    /// Sends StopBulletSpawner to all three enemy spawners, regardless of the level in play.
    /// </summary>
    public void StopBulletSpawner()
    {
        Dogenemyspawner.SendMessage("StopBulletSpawner");
        Catenemyspawner.SendMessage("StopBulletSpawner");
        Dragonenemyspawner.SendMessage("StopBulletSpawner");
    }
    /// <summary>
    /// Percentage shown by the boss HUD text; GameStart resets it to 100.
    /// </summary>
    public int BossLife { get; set; }

    /// <summary>
    /// While this is true, the gift scripts skip their reward and despawn.
    /// </summary>
    public bool isGameOver { get; set; }


    /// <summary>
    /// Resets every moving pattern, re-enables its eggs and moves it to PatternList. The list is
    /// cleared after the loop, because removing items while enumerating it with foreach would
    /// throw.
    /// </summary>
    public void RecycleAllPattern()
    {
        foreach (GameObject go in CurrentMovingPattern)
        {
            go.SendMessage("ResetPattern");
            go.BroadcastMessage("EnableEgg");
            PatternList.Add(go);
        }
        CurrentMovingPattern.Clear();

        // Stops only coroutines started on this GameManager component.
        StopAllCoroutines();
    }

    #region Sound Manager

    /// <summary>
    /// init sound and music on Start
    /// </summary>
    public void SetSoundAndMusic()
    {
        // A saved value of 0 means on, so sound stays unmuted; any other value mutes it.
        if (Instance.IsSoundOn == 0)
        {
            SoundManager.MuteSFX(false);
        }
        else
        {
            SoundManager.MuteSFX(true);
        }

        // Music follows the same rule.
        if (Instance.IsMusicOn == 0)
        {
            SoundManager.MuteMusic(false);
        }
        else
        {
            SoundManager.MuteMusic(true);
        }
    }

    #endregion

    /// <summary>
    /// True shows the joystick and false hides it.
    /// </summary>
    public void ShowJoyStick(bool isShow)
    {
        JOYSTICKGameObj.SetActive(isShow);
    }
}
