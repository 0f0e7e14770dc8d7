/*
 * Tests that play the game in-process through the Play helpers. Each test calls Play.Start, which
 * runs Host.FreshStart before loading the scene, and usually walks the menus to a stage with
 * Play.ToStage. From there it moves game time forward with Host.Run, or steers with Play.Hunt and
 * Play.Meet. Then it checks GameManager state, tagged objects, HUD texts and SoundManager.Played.
 * Many assertions bracket a time: one check just before a moment and one just after it, so the
 * expected spawn or power-up timing lies between the two.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>Play: moving, shooting, enemies, winning and losing, the boss, gifts, power-ups, eggs and pause.</summary>
public class PlayTests
{
	/// <summary>
	/// The pool named "SpawnManager". Tests use it to spawn gifts directly and to show that a
	/// killed enemy was handed back for reuse.
	/// </summary>
	static SpawnPool Pool { get { return PoolManager.Pools["SpawnManager"]; } }

	/// <summary>
	/// Full stick up and right for half a second puts the bird near x -3 and y 2. Five more seconds
	/// leave it near x 9 and y 5, which are the edges it is held to.
	/// </summary>
	[Fact]
	public void TheStickMovesThePlayerWhichStaysInsideTheView()
	{
		Play.Start();
		Play.ToStage(1);
		Host.SetAxis("Horizontal", 1);
		Host.SetAxis("Vertical", 1);
		Host.Run(0.5f);
		Assert.InRange(Play.Player.transform.position.x, -3.2f, -2.8f);
		Assert.InRange(Play.Player.transform.position.y, 1.8f, 2.2f);
		Host.Run(5);
		Assert.InRange(Play.Player.transform.position.x, 8.7f, 9.0f);
		Assert.InRange(Play.Player.transform.position.y, 4.9f, 5.1f);
	}

	/// <summary>
	/// The first enemy of stage 1 appears between 2.9 and 3.1 seconds after the stage starts, so by
	/// 3.1 seconds exactly one exists.
	/// </summary>
	[Fact]
	public void BulletsKillAnEnemyInFrontOfThePlayer()
	{
		Play.Start();
		Play.ToStage(1);
		Host.Run(3.1f);
		GameObject enemy = Play.Tagged("Enemy").Single();
		Assert.True(Play.Hunt(20, () => Play.GM.CurrentEnemyKilled == 1));
		Assert.Equal(5, Play.GM.CurrentScore);
		// One more frame lets the HUD texts catch up with the new score and kill count before they
		// are read.
		Host.Frame(Host.FrameTime);
		Assert.Equal("SCORE     5", Play.Text("HUDScreen", "Score"));
		Assert.Equal(" 1/5", Play.Text("HUDScreen", "Goal"));
		Assert.Contains("explo", SoundManager.Played);
		Assert.False(enemy.activeSelf);
		// The killed enemy's prefab is found by matching its clone name. Spawning that prefab
		// again returns the very same transform, which shows the enemy went back into the pool
		// rather than being destroyed.
		Transform prefab = Play.GM.Dogenemyspawner.GetComponent<EnemyGenerator>().enemyprefab.Single(p => p.name + "(Clone)" == enemy.name);
		Assert.Same(enemy.transform, Pool.Spawn(prefab, Vector3.zero, Quaternion.identity));
	}

	[Fact]
	public void EnemiesComeAtTheStagePaceEachFiresTwiceAndAHitCostsALife()
	{
		Play.Start();
		Play.ToStage(1);
		Host.Run(2.9f);
		Assert.Empty(Play.Tagged("Enemy"));
		Host.Run(0.2f);
		GameObject enemy = Play.Tagged("Enemy").Single();
		Assert.Equal(-2f, enemy.GetComponent<Rigidbody2D>().velocity.x);
		// Clearing the sound log leaves only sounds made after this point, so the count of
		// EnemyFireSound belongs to this enemy's time on screen.
		SoundManager.Played.Clear();
		Host.Run(4.3f);
		Assert.Equal(2, SoundManager.Played.Count(s => s == "EnemyFireSound"));
		Assert.Single(Play.Tagged("Enemy"));
		// At 7.6 seconds the second enemy has come, roughly 4.5 seconds after the first.
		Host.Run(0.2f);
		Assert.Equal(2, Play.Tagged("Enemy").Length);
		Assert.True(Play.Meet(6, () => Play.GM.PlayerLife < 3));
		Assert.Contains("BirdHit", SoundManager.Played);
	}

	/// <summary>
	/// The HUD goal reads " 1/5" after one kill worth 5 points. Winning stage 1 therefore takes
	/// five kills and a score of at least 25.
	/// </summary>
	[Fact]
	public void ReachingTheTargetWinsUnlocksTheNextStageAndKeepsTheHighScore()
	{
		Play.Start();
		Play.ToStage(1);
		Assert.True(Play.Hunt(90, () => Play.GM.WinScreen.activeSelf));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Stage2"));
		Assert.Equal(Play.GM.CurrentScore, Play.GM.HighScore);
		Assert.True(Play.GM.HighScore >= 25);
		Assert.False(Play.GM.HUDScreen.activeSelf);
		Assert.False(Play.GM.Player1.activeSelf);
		Assert.False(Play.GM.Level1BG.activeSelf);
		// The win screen's score text is read a second after the win, not on the frame the screen
		// opens.
		Host.Run(1);
		Assert.Equal("SCORE       :  " + Play.GM.CurrentScore, Play.Text("WinScreen", "Score"));
		Play.Click("OnStagesButtonClick");
		Assert.True(Play.GM.Level1Stages.activeSelf);
		// The stage 2 button's sprite changes to the enabled one once stage 1 is won.
		Assert.Equal("StagesButtonEnable", GameScene.Buttons.Single(b => b.activeInHierarchy && b.name == "OnStage2SelectionClick").GetComponent<tk2dSlicedSprite>().spriteName);
		// Stage 2 is entered without Play.ToStage, and its story has no skip step.
		Play.Click("OnStage2SelectionClick");
		Play.Click("OnOKButtonClick");
		Assert.Equal(2, Play.GM.CurrentSelectedStage);
		Assert.True(Play.Hunt(90, () => Play.GM.WinScreen.activeSelf));
		Play.Click("OnHomeButtonClick");
		Assert.True(Play.GM.MainMenu.activeSelf);
	}

	[Fact]
	public void LosingTheLastLifeOpensGameOverAndRestartPlaysAgainWithThreeLives()
	{
		Play.Start();
		Play.ToStage(1);
		Assert.True(Play.Hunt(20, () => Play.GM.CurrentScore > 0));
		Assert.True(Play.Meet(60, () => Play.GM.PlayerLife <= 0));
		// An extra hit after the last life leaves the lives at 0 and plays BirdDieSound no second
		// time.
		Play.Player.SendMessage("Hit");
		Assert.Equal(0, Play.GM.PlayerLife);
		Assert.Equal(Play.GM.CurrentScore, Play.GM.HighScore);
		Assert.True(Play.GM.isGameOver);
		Assert.Single(SoundManager.Played, s => s == "BirdDieSound");
		// The game over screen opens between 1.8 and 2.1 seconds after the death.
		Host.Run(1.8f);
		Assert.False(Play.GM.GameOver.activeSelf);
		Host.Run(0.3f);
		Assert.True(Play.GM.GameOver.activeSelf);
		Assert.False(Play.GM.Player1.activeSelf);
		Play.Click("OnResetartButtonClick");
		Assert.Equal(3, Play.GM.PlayerLife);
		Assert.Equal(0, Play.GM.CurrentScore);
		Assert.True(Play.GM.Player1.activeSelf);
		Assert.True(Play.GM.HUDScreen.activeSelf);
		// After a restart, enemies come again on the same pace as at a fresh stage start.
		Host.Run(3.2f);
		Assert.NotEmpty(Play.Tagged("Enemy"));
		Play.Click("OnPauseClick");
		Play.Click("OnHomeButtonClick");
		// Calls OpenGameOverScreen directly, after the game has already gone home, to check that
		// its Home button also returns to the menu.
		Play.GM.OpenGameOverScreen();
		Play.Click("OnHomeButtonClick");
		Assert.True(Play.GM.MainMenu.activeSelf);
	}

	[Fact]
	public void TheBossComesLosesFourAHitDiesUnlocksTheNextLevelAndWins()
	{
		// Saving Level1Stage10 as 1 unlocks stage 10 without playing through stages 1 to 9.
		Play.Start(("Level1Stage10", 1));
		Play.ToStage(1, 10);
		Assert.Contains("DogBossSound", SoundManager.Played);
		Host.Run(2.9f);
		Assert.Empty(Play.Tagged("BossEnemy"));
		Host.Run(0.2f);
		Assert.Single(Play.Tagged("BossEnemy"));
		Assert.True(Play.Hunt(30, () => Play.GM.BossLife < 100));
		// The boss starts at 100. A remainder of zero after the first drop shows each hit takes 4.
		Assert.Equal(0, Play.GM.BossLife % 4);
		Assert.True(Play.Hunt(60, () => Play.GM.BossLife <= 0));
		// Firing for one more second after the boss reaches zero lets more hits land, so its life
		// goes below zero.
		Play.Hunt(1, () => false);
		Assert.True(Play.GM.BossLife < 0);
		Assert.Equal(100, Play.GM.CurrentScore);
		Assert.Equal(0, Play.GM.IsLevel2On);
		// The next level unlocks between 1 and 2.1 seconds after the kill, at the same time as the
		// win screen opens.
		Host.Run(1.1f);
		Assert.Equal(1, Play.GM.IsLevel2On);
		Assert.True(Play.GM.WinScreen.activeSelf);
		Assert.Empty(Play.Tagged("BossEnemy"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Stage11"));
	}

	[Fact]
	public void TheDragonBossFires()
	{
		// Level 2 and its stage 10 are unlocked through saved prefs.
		Play.Start(("Level2On", 1), ("Level2Stage10", 1));
		Play.ToStage(2, 10);
		Host.Run(4.5f);
		Assert.Equal("DragonBoss(Clone)", Play.Tagged("BossEnemy").Single().name);
		Assert.Contains(Play.Tagged("EnemyBullet"), b => b.name == "DragonBullet(Clone)");
		Assert.Equal("100 %", Play.Text("HUDScreen", "BossLife"));
	}

	[Fact]
	public void GiftsComeInTheirTimeAndAMissedOneGoesBackToThePool()
	{
		Play.Start();
		Play.ToStage(1);
		// The stick is held up for the whole test, keeping the bird at the top of the view.
		Host.SetAxis("Vertical", 1);
		Host.Run(9.9f);
		Assert.Empty(Play.Tagged("Gift"));
		// The single gift appears between 9.9 and 15.1 seconds into the stage. Twelve seconds
		// later it is inactive, which means it went back to the pool.
		Host.Run(5.2f);
		GameObject gift = Play.Tagged("Gift").Single();
		Host.Run(12);
		Assert.False(gift.activeSelf);
		Assert.Empty(Play.Tagged("Gift"));
	}

	/// <summary>
	/// Looks the prefab up by name in the GiftGenerator's list. Single throws if there is no match
	/// or more than one.
	/// </summary>
	static Transform GiftPrefab(string name)
	{
		return Play.GM.giftspawner.GetComponent<GiftGenerator>().giftprefab.Single(g => g.name == name);
	}

	/// <summary>Spawns that gift through the pool just in front of the bird, as GiftGenerator does, and plays until its clip ends.</summary>
	static Transform Catch(string name)
	{
		// The gift is placed 1.5 units ahead of the bird, close enough to be caught. The
		// 1.5-second run gives its opening clip time to end.
		Transform gift = Pool.Spawn(GiftPrefab(name), Play.Player.transform.position + new Vector3(1.5f, 0, 0), Quaternion.identity);
		Host.Run(1.5f);
		return gift;
	}

	[Fact]
	public void EachGiftCaughtDoesWhatItSays()
	{
		Play.Start();
		Play.ToStage(1);
		// ToSafeLane keeps stray enemies and bullets from changing the lives and counts checked
		// below.
		Play.ToSafeLane();
		PlayerController pc = Play.Player.GetComponent<PlayerController>();
		tk2dSpriteAnimator anim = Play.Player.GetComponent<tk2dSpriteAnimator>();
		Catch("HeartGift");
		Assert.Equal(4, Play.GM.PlayerLife);
		Catch("RainGift");
		Assert.Equal(1, Play.GM.RainQuantity);
		Transform rocket = Catch("RocketGift");
		Assert.Equal(1, Play.GM.RocketQuantity);
		Assert.False(rocket.gameObject.activeSelf);
		Catch("CrownGift");
		Assert.True(pc.Crown.activeSelf);
		Catch("DefendarGift");
		Assert.True(pc.DefenderBird.activeSelf);
		Catch("NestGift");
		Assert.True(pc.Nest.activeSelf);
		Assert.True(pc.IsMagnet);
		Catch("JetGift");
		Assert.True(anim.IsPlaying(pc.HELI_ANIM));
		Catch("RobotGift");
		Assert.True(anim.IsPlaying("RobotFlying"));
		// This heart stays active after the catch and is gone three seconds later. The lives stay
		// at 4, the count the HeartGift gave, so this gift adds no life.
		Transform heart = Catch("GiftHeart");
		Assert.True(heart.gameObject.activeSelf);
		Host.Run(3);
		Assert.False(heart.gameObject.activeSelf);
		Assert.Equal(4, Play.GM.PlayerLife);
	}

	[Fact]
	public void JetAndRobotIgnoreHitsForTheirWholeTimeAfterAnotherPowerUp()
	{
		Play.Start();
		Play.ToStage(1);
		Play.ToSafeLane();
		// The crown is taken first and given five seconds to run, so the jet and robot start after
		// another power-up.
		Play.Player.SendMessage("CrownPowerUp");
		Host.Run(5);
		foreach (string powerUp in new[] { "JetPowerUp", "RobotPowerUp" })
		{
			int lives = Play.GM.PlayerLife;
			Play.Player.SendMessage(powerUp);
			// A hit at 9.9 seconds is ignored, while one at 10.1 seconds costs a life. That puts
			// the end of each power-up's protection at about ten seconds.
			Host.Run(9.9f);
			Play.Player.SendMessage("Hit");
			Assert.Equal(lives, Play.GM.PlayerLife);
			Host.Run(0.2f);
			Play.Player.SendMessage("Hit");
			Assert.Equal(lives - 1, Play.GM.PlayerLife);
		}
	}

	[Fact]
	public void TheDefenderBirdFiresOnItsOwnForFifteenSeconds()
	{
		Play.Start();
		Play.ToStage(1);
		Play.ToSafeLane();
		Play.Player.SendMessage("DefenderPowerUp");
		Host.Run(1);
		// Within one second at least three player bullets exist even though Fire1 is never
		// pressed.
		Assert.True(Play.Tagged("PlayerBullet").Length >= 3);
		Assert.Contains("DefendarSound", SoundManager.Played);
		// The bird is still shown at 14.9 seconds and gone by 15.1 seconds.
		Host.Run(13.9f);
		Assert.True(Play.Player.GetComponent<PlayerController>().DefenderBird.activeSelf);
		Host.Run(0.2f);
		Assert.False(Play.Player.GetComponent<PlayerController>().DefenderBird.activeSelf);
	}

	[Fact]
	public void TheNestPullsEggsIn()
	{
		Play.Start();
		Play.ToStage(1);
		// The nest is taken at 9 seconds, just before the first egg pattern arrives at about 10
		// seconds.
		Host.Run(9);
		Play.Player.SendMessage("NestPowerUp");
		Host.Run(4);
		Assert.True(Play.GM.TotalEggs > 0);
	}

	[Fact]
	public void RainKillsAnEnemyThatItTouches()
	{
		Play.Start();
		Play.ToStage(1);
		// Rain is started once the first enemy is on screen. Meet then flies the bird into the
		// enemy without firing, so only the rain can make the kill.
		Host.Run(3.1f);
		Play.Player.SendMessage("RainPowerUp");
		Assert.True(Play.GM.Player1.GetComponent<PlayerController>().Rain.activeSelf);
		Assert.True(Play.Meet(9, () => Play.GM.CurrentEnemyKilled == 1));
		Assert.Equal(5, Play.GM.CurrentScore);
	}

	[Fact]
	public void HudButtonsSpendOneFromStockAndActOrDoNothingWithNone()
	{
		// One of each is saved in stock, so each button's second click finds none. The counts of
		// tagged objects and sounds show that this second click does nothing.
		Play.Start(("RocketQuantity", 1), ("RainQuantity", 1), ("GiftQuantity", 1));
		Play.ToStage(1);
		Play.Click("OnRocketButtonClick");
		Play.Click("OnRocketButtonClick");
		Assert.Single(Play.Tagged("Rocket"));
		Assert.Equal(0, Play.GM.RocketQuantity);
		Play.Click("OnRainButtonClick");
		Assert.True(Play.Player.GetComponent<PlayerController>().Rain.activeSelf);
		Assert.Equal(0, Play.GM.RainQuantity);
		Play.Click("OnGiftButtonClick");
		Play.Click("OnGiftButtonClick");
		// The gift spawned by the button is found by tag only after one more frame.
		Host.Frame(Host.FrameTime);
		Assert.Single(Play.Tagged("Gift"));
		Assert.Equal(0, Play.GM.GiftQuantity);
		Assert.Equal(1, SoundManager.Played.Count(s => s == "Rocket"));
		Assert.Equal(1, SoundManager.Played.Count(s => s == "rain"));
	}

	[Fact]
	public void AnEggPatternFliesThroughEveryTenSecondsCanBeCaughtAndIsRecycled()
	{
		Play.Start();
		Play.ToStage(1);
		// Time.time at the stage start is kept so that a later wait can end at an exact time from
		// that start.
		float started = Time.time;
		Host.Run(9.9f);
		Assert.Empty(Play.GM.CurrentMovingPattern);
		Host.Run(0.2f);
		GameObject pattern = Play.GM.CurrentMovingPattern.Single();
		// A moving pattern is taken out of PatternList while it flies and put back once it is
		// done.
		Assert.DoesNotContain(pattern, Play.GM.PatternList);
		// The aim is set 0.1 below the pattern's current height, so the bird flies along its eggs.
		Assert.True(Play.Hunt(6, () => Play.GM.TotalEggs > 0, () => pattern.transform.position.y - 0.1f));
		// Runs whatever is left up to 20.1 seconds after the start, however long Hunt took. For
		// example, if Hunt stopped at 13 seconds, this runs 7.1 seconds, catching the second
		// pattern just after it comes.
		Host.Run(started + 20.1f - Time.time);
		Assert.Equal(2, Play.GM.CurrentMovingPattern.Count);
		Host.Run(2.5f);
		Assert.Contains(pattern, Play.GM.PatternList);
		Assert.DoesNotContain(pattern, Play.GM.CurrentMovingPattern);
	}

	[Fact]
	public void PauseStopsTimeResumeGoesOnAndHomeTearsTheGameDown()
	{
		Play.Start();
		Play.ToStage(1);
		Host.Run(3.5f);
		GameObject enemy = Play.Tagged("Enemy").Single();
		Play.Click("OnPauseClick");
		Assert.True(Play.GM.PauseScreen.activeSelf);
		float x = enemy.transform.position.x;
		// While paused, five seconds of running neither move the enemy nor bring a new one.
		Host.Run(5);
		Assert.Equal(x, enemy.transform.position.x);
		Assert.Single(Play.Tagged("Enemy"));
		Play.Click("OnResumeButtonClick");
		Host.Run(1);
		Assert.True(enemy.transform.position.x < x);
		Assert.True(Play.GM.HUDScreen.activeSelf);
		Host.Run(7);
		Play.Click("OnPauseClick");
		Play.Click("OnHomeButtonClick");
		Assert.True(Play.GM.MainMenu.activeSelf);
		Assert.False(Play.GM.Player1.activeSelf);
		Assert.False(Play.GM.Level1BG.activeSelf);
		Assert.False(Play.GM.JOYSTICKGameObj.activeSelf);
		Assert.Empty(Play.GM.CurrentMovingPattern);
		// Going home from the pause screen sets the time scale back to 1. The following ten
		// seconds bring no new enemies and no patterns.
		Assert.Equal(1f, Time.timeScale);
		int enemies = Play.Tagged("Enemy").Length;
		Host.Run(10);
		Assert.True(Play.Tagged("Enemy").Length <= enemies);
		Assert.Empty(Play.GM.CurrentMovingPattern);
	}

	[Fact]
	public void BackgroundsScrollAndWrapAndThePathEndsAtItsLastPoint()
	{
		Play.Start();
		GameObject bird = Play.GM.MainMenu.GetComponent<MainMenuController>().pinkbird;
		Host.Run(3.1f);
		// The menu bird's path ends at (7, 3) and it stays there.
		Assert.Equal((7f, 3f), (Mathf.Clamp(bird.transform.position.x, 6.99f, 7.01f), Mathf.Clamp(bird.transform.position.y, 2.99f, 3.01f)));
		Play.ToStage(1);
		Transform tile = Object.FindObjectsOfType<ObjectScrolling>().First(s => s.transform.root == Play.GM.Level1BG.transform).transform;
		Material sky = Play.GM.Level1BG.GetComponent<Renderer>().material;
		Vector2 offset = sky.mainTextureOffset;
		Host.Run(1);
		// One second after the stage starts the tile is near x -2. Eight seconds later it sits
		// near x 17, which shows it wrapped around. The sky, by contrast, moves by shifting its
		// texture offset.
		Assert.InRange(tile.position.x, -2.1f, -1.9f);
		Assert.NotEqual(offset.x, sky.mainTextureOffset.x);
		Host.Run(8);
		Assert.InRange(tile.position.x, 17, 17.8f);
	}
}
