/*
 * Walks the screens before play through Play.Click on button handler names, then checks which
 * screens are active, which buttons Play.Shown lists, the game manager's counters and the texts
 * shown. Play.Start takes key and value pairs, such as Level2On or TotalEggs, that decide what
 * starts unlocked, muted or owned. Host.Run moves game time on, so that tweens and the level 1
 * story get to play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The screens before play: start, sound, shop, characters, levels, stages, story and stage name.</summary>
public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuStartsHeyzapAppliesTheSavedMutesAndTweensTheTitle()
	{
		// With SoundOn 1 and MusicOn 0, effects must start muted and music unmuted: a value of 1
		// goes with the muted state.
		Play.Start(("SoundOn", 1), ("MusicOn", 0));
		Assert.True(HeyzapAds.Started);
		Assert.Equal(new[] { "MainMenu/OnPlayButtonClick", "MainMenu/OnShopButtonClick", "MainMenu/OnSoundScreenButtonClick" }, Play.Shown());
		Assert.True(SoundManager.SfxMuted);
		Assert.False(SoundManager.MusicMuted);
		GameObject title = Play.GM.MainMenu.GetComponent<MainMenuController>().Title;
		float y = title.transform.position.y;
		// The check only needs the title's y to change after a second of game time, not where the
		// title ends.
		Host.Run(1);
		Assert.NotEqual(y, title.transform.position.y);
	}

	[Fact]
	public void SoundScreenTurnsSoundAndMusicOffAndOnAndGoesHome()
	{
		Play.Start();
		Play.Click("OnSoundScreenButtonClick");
		Assert.Contains("SoundScreen/OnSoundButtonOnClick", Play.Shown());
		Play.Click("OnSoundButtonOnClick");
		// IsSoundOn 1 pairs with SfxMuted true and 0 with false, the same pairing Play.Start sets
		// up.
		Assert.Equal(1, Play.GM.IsSoundOn);
		Assert.True(SoundManager.SfxMuted);
		Play.Click("OnSoundButtonOffClick");
		Assert.Equal(0, Play.GM.IsSoundOn);
		Assert.False(SoundManager.SfxMuted);
		Play.Click("OnMusicButtonOnClick");
		Assert.Equal(1, Play.GM.IsMusicOn);
		Assert.True(SoundManager.MusicMuted);
		// The off handler's name is checked as listed before it is clicked, so a renamed button
		// fails here and not at the click.
		Assert.Contains("SoundScreen/OnMusicButtonffClick", Play.Shown());
		Play.Click("OnMusicButtonffClick");
		Assert.Equal(0, Play.GM.IsMusicOn);
		Assert.False(SoundManager.MusicMuted);
		Play.Click("OnHomeButtonClick");
		Assert.True(Play.GM.MainMenu.activeSelf);
		Assert.False(Play.GM.SoundScreen.activeSelf);
	}

	[Fact]
	public void ShopBuysWithEnoughEggsAndNothingWithTooFew()
	{
		Play.Start(("TotalEggs", 2002));
		Play.Click("OnShopButtonClick");
		Play.Click("OnBuyButton1Click");
		Play.Click("OnBuyButton2Click");
		Play.Click("OnBuyButton3Click");
		// 2002 eggs buy one of each and leave exactly 0, so the three prices must add up to 2002;
		// the second round, with 0 eggs, must change nothing.
		Assert.Equal((1, 1, 1, 0), (Play.GM.GiftQuantity, Play.GM.RainQuantity, Play.GM.RocketQuantity, Play.GM.TotalEggs));
		Assert.Equal("0", Play.Text("ShopScreen", "EggQuantity"));
		Play.Click("OnBuyButton1Click");
		Play.Click("OnBuyButton2Click");
		Play.Click("OnBuyButton3Click");
		Assert.Equal((1, 1, 1, 0), (Play.GM.GiftQuantity, Play.GM.RainQuantity, Play.GM.RocketQuantity, Play.GM.TotalEggs));
		Play.Click("OnHomeButtonClick");
		Assert.False(Play.GM.ShopScreen.activeSelf);
	}

	[Fact]
	public void CharacterSelectionWrapsBothWaysAndSelectsTheShownOne()
	{
		Play.Start();
		Play.Click("OnPlayButtonClick");
		var csc = Play.GM.CharacterSelection.GetComponent<CharacterSelectionController>();
		Assert.Equal(1, csc.GetCurrentVisibleCharacter());
		Play.Click("OnLeftClick");
		// Left from character 1 wraps to 5 and Right from 5 wraps back to 1; two more Lefts from 1
		// give 5 and then 4, which selecting stores.
		Assert.Equal(5, csc.GetCurrentVisibleCharacter());
		Play.Click("OnRightClick");
		Assert.Equal(1, csc.GetCurrentVisibleCharacter());
		Play.Click("OnLeftClick");
		Play.Click("OnLeftClick");
		Play.Click("OnCharacterSelectionClick");
		Assert.Equal(4, Play.GM.CurrentSelectedPlayer);
		Assert.True(Play.GM.Level.activeSelf);
		Assert.False(Play.GM.CharacterSelection.activeSelf);
	}

	[Fact]
	public void LevelsSlideInAreLockedUntilTheirFlagIsSetAndOpenTheirStages()
	{
		Play.Start();
		Play.Click("OnPlayButtonClick");
		Play.Click("OnCharacterSelectionClick");
		// Only Level 1 is open at the start; levels 2 and 3 show their lock handlers, and clicking
		// them keeps the Level screen.
		Assert.Equal(new[] { "Level/OnLevel1Click", "Level/OnLevel2LockClick", "Level/OnLevel3LockClick", "Level/OnBackButtonClick", "Level/OnHomeButtonClick" }, Play.Shown());
		GameObject title = Play.GM.Level.GetComponent<Levelcontroller>().LevelTitle;
		float y = title.transform.position.y;
		Host.Run(1.3f);
		Assert.NotEqual(y, title.transform.position.y);
		Play.Click("OnLevel2LockClick");
		Play.Click("OnLevel3LockClick");
		Assert.True(Play.GM.Level.activeSelf);
		Play.Click("OnBackButtonClick");
		Assert.True(Play.GM.CharacterSelection.activeSelf);
		PlayerPrefs.SetInt("Level2On", 1);
		// The flag is set while the Level screen is closed, so the buttons checked after reopening
		// show whether the flag is read.
		Play.Click("OnCharacterSelectionClick");
		Assert.Contains("Level/OnLevel2Click", Play.Shown());
		Assert.Contains("Level/OnLevel3LockClick", Play.Shown());
		Play.Click("OnLevel2Click");
		Assert.True(Play.GM.Level2Stages.activeSelf);
		Assert.Equal(2, Play.GM.CurrentSelectedLevel);
		Play.GM.OpenLevelsScreen();
		Play.Click("OnHomeButtonClick");
		Assert.True(Play.GM.MainMenu.activeSelf);
	}

	[Fact]
	public void StagesOpenTheStoryOrTheirNameScreenOnlyWhenUnlocked()
	{
		Play.Start(("Level1Stage3", 1), ("Level1Stage10", 1));
		Play.ToStages(1);
		Assert.Equal("StagesButtonEnable", Sprite("OnStage3SelectionClick"));
		Assert.Equal("StagesDisableButton", Sprite("OnStage2SelectionClick"));
		Play.Click("OnStage2SelectionClick");
		Assert.True(Play.GM.Level1Stages.activeSelf);
		Play.Click("OnStage3SelectionClick");
		// Stage 3 asks for 15 enemies at speed (4, 14); stage 2, without its flag, shows the
		// disabled sprite and stays on the stage list.
		Assert.Equal((3, 15, new Vector2(4, 14)), (Play.GM.CurrentSelectedStage, Play.GM.TotalEnemyToKill, Play.GM.CurrentEnemySpeed));
		Assert.True(Play.GM.StageNameScreen.activeSelf);
		Assert.False(Play.GM.Level1Stages.activeSelf);
		Play.Click("OnHomeButtonClick");
		Play.ToStages(1);
		Play.Click("OnStage10SelectionClick");
		Assert.True(Play.GM.BossStageNameScreen.activeSelf);
		Assert.True(Play.GM.HUDBossLifeButton.activeSelf);
		Play.Click("OnHomeButtonClick");
		Play.ToStages(1);
		// Stage 1 has no flag here yet opens its story, so the first stage is always open.
		Play.Click("OnStage1SelectionClick");
		Assert.True(Play.GM.Level1StoryController.activeSelf);
	}

	static string Sprite(string button)
	{
		// Single throws unless exactly one active button has the name, so a missing or doubled
		// button fails the test.
		return GameScene.Buttons.Single(b => b.activeInHierarchy && b.name == button).GetComponent<tk2dSlicedSprite>().spriteName;
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	[InlineData(3, true)]
	public void StoryEndOrSkipSetsTheTargetAndOpensTheStageNameScreen(int level, bool skip)
	{
		Play.Start(("Level2On", 1), ("Level3On", 1));
		Play.ToStages(level);
		Play.Click("OnStage1SelectionClick");
		if (skip) Play.Click("OnSkipButtonClick");
		else
		{
			// The level 1 story must end between 3.9 and 4.1 seconds: its stage name screen is not
			// shown before and is shown after.
			Host.Run(3.9f);
			Assert.False(Play.GM.StageNameScreen.activeSelf);
			Host.Run(0.2f);
		}
		Assert.True(Play.GM.StageNameScreen.activeSelf);
		// Stage 1 gives 5 enemies at speed (2, 15) in each of the three levels.
		Assert.Equal(5, Play.GM.TotalEnemyToKill);
		Assert.Equal(new Vector2(2, 15), Play.GM.CurrentEnemySpeed);
		Assert.DoesNotContain(Play.Shown(), b => b.Contains("Story"));
	}

	[Fact]
	public void StageNameScreenShowsTheStageAndTargetAndOkStartsTheLevel()
	{
		Play.Start(("Level2On", 1));
		Play.Click("OnPlayButtonClick");
		// One Right from character 1 selects 2, which is why Player2 must be active and Player1
		// not.
		Play.Click("OnRightClick");
		Play.Click("OnCharacterSelectionClick");
		Play.Click("OnLevel2Click");
		Play.Click("OnStage1SelectionClick");
		Play.Click("OnSkipButtonClick");
		Assert.Equal("Level 1", Play.Text("StageNameScreen", "StageName"));
		Assert.Equal("5  Enemies", Play.Text("StageNameScreen", "Goal"));
		Play.Click("OnOKButtonClick");
		Assert.True(Play.GM.HUDScreen.activeSelf);
		Assert.True(Play.GM.Level2BG.activeSelf);
		Assert.False(Play.GM.Level1BG.activeSelf);
		Assert.True(Play.GM.Player2.activeSelf);
		Assert.False(Play.GM.Player1.activeSelf);
		// The HUD goal text starts with a space and counts from 0 up to the 5 target.
		Assert.Equal(" 0/5", Play.Text("HUDScreen", "Goal"));
	}
}
