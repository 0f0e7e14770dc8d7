/*
 * Tests of game rules and edge cases: stage pacing, enemy lives, boss damage, pattern recycling,
 * the magnet, power-up timers, gifts after game over and the view's edges. They start a stage the
 * same way the play tests do. Align lines the bird up with a target, and NextEnemy waits for a
 * fresh enemy. Prefs saved through Play.Start unlock the levels and stages under test.
 */
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that play and the screens rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// Steers toward the target's height with a stick of three times the gap, clamped to ±1. A gap
	/// of 0.5 gives full stick, and a gap of 0.2 gives 0.6. It stops once within 0.1 or after 30
	/// steps of 0.1 seconds, then releases the stick.
	/// </summary>
	static void Align(GameObject target)
	{
		for (int i = 0; i < 30 && System.Math.Abs(target.transform.position.y - Play.Player.transform.position.y) > 0.1f; i++)
		{
			Host.SetAxis("Vertical", Mathf.Clamp((target.transform.position.y - Play.Player.transform.position.y) * 3, -1, 1));
			Host.Run(0.1f);
		}
		Host.SetAxis("Vertical", 0);
	}

	/// <summary>Plays until an enemy has just come in.</summary>
	static GameObject NextEnemy()
	{
		// Waits at most 100 frames for an enemy beyond x 9, which is one that has only just come
		// in. Single throws if none arrives or if two do.
		for (int i = 0; i < 100 && !Play.Tagged("Enemy").Any(e => e.transform.position.x > 9); i++) Host.Frame(Host.FrameTime);
		return Play.Tagged("Enemy").Single(e => e.transform.position.x > 9);
	}

	[Fact]
	public void GameStartShowsEachLevelsBackgroundAndStartsItsSpawner()
	{
		string[] kinds = { "Dog", "Dragon", "Cat" };
		for (int level = 1; level <= 3; level++)
		{
			// Each pass starts afresh with levels 2 and 3 unlocked. Only the chosen level's
			// background may be active, and the enemy's name must start with that level's kind.
			Play.Start(("Level2On", 1), ("Level3On", 1));
			Play.ToStage(level);
			Host.Run(3.2f);
			GameObject[] backgrounds = { Play.GM.Level1BG, Play.GM.Level2BG, Play.GM.Level3BG };
			Assert.Equal(Enumerable.Range(1, 3).Select(l => l == level), backgrounds.Select(b => b.activeSelf));
			Assert.StartsWith(kinds[level - 1] + "Enemy", Play.Tagged("Enemy").Single().name);
		}
	}

	[Fact]
	public void EachStageSpawnsItsRangeOfEnemiesAtItsPaceAndSpeed()
	{
		// The three arrays are indexed by stage number, so entries 0 and 1 are never read. Each
		// range gives the lowest and highest enemy kind allowed on that stage.
		float[] interval = { 0, 0, 4.5f, 4, 3, 2.5f, 1.5f, 1, 1, 1 };
		float[] speed = { 0, 0, 3, 4, 5, 6, 7, 8, 8, 9 };
		int[][] range = { null, null, new[] { 1, 3 }, new[] { 1, 4 }, new[] { 1, 5 }, new[] { 1, 6 }, new[] { 6, 6 }, new[] { 5, 6 }, new[] { 1, 6 }, new[] { 1, 6 } };
		for (int stage = 2; stage <= 9; stage++)
		{
			Play.Start(("Level1Stage" + stage, 1));
			Play.ToStage(1, stage);
			Play.ToSafeLane();
			// The first enemy comes after 1 second, and the second comes one interval later. With
			// ToSafeLane's 0.5 seconds, stage 3 reaches 5.4 seconds here, 0.1 before its second
			// enemy is due. The check 0.2 seconds later then finds two enemies.
			Host.Run(1 + interval[stage] - 0.6f);
			GameObject first = Play.Tagged("Enemy").Single();
			Assert.Equal(-speed[stage], first.GetComponent<Rigidbody2D>().velocity.x);
			Host.Run(0.2f);
			Assert.Equal(2, Play.Tagged("Enemy").Length);
			var names = new HashSet<string>();
			for (int i = 0; i < 60; i++)
			{
				Host.Run(0.1f);
				names.UnionWith(Play.Tagged("Enemy").Select(e => e.name));
			}
			// Index 8 of a name such as "DogEnemy3(Clone)" is the kind's digit, just after
			// "DogEnemy".
			Assert.All(names, n => Assert.InRange(int.Parse(n.Substring(8, 1)), range[stage][0], range[stage][1]));
		}
	}

	[Fact]
	public void AnEnemyLosesALifeABulletAndARocketKillsAtOnce()
	{
		Play.Start(("Level1Stage6", 1), ("RocketQuantity", 1));
		Play.ToStage(1, 6);
		Host.Run(1.1f);
		EnemyController enemy = Play.Tagged("Enemy").Single().GetComponent<EnemyController>();
		// On stage 6 an enemy has 2 lives. The first bullet takes one without counting a kill, and
		// the second kill is worth 10.
		Assert.Equal(2, enemy.Life);
		Assert.True(Play.Hunt(5, () => enemy.Life < 2));
		Assert.Equal(0, Play.GM.CurrentEnemyKilled);
		Assert.True(enemy.gameObject.activeSelf);
		Assert.True(Play.Hunt(5, () => Play.GM.CurrentEnemyKilled == 1));
		Assert.Equal(10, Play.GM.CurrentScore);
		Host.Run(1.5f);
		int kills = Play.GM.CurrentEnemyKilled, score = Play.GM.CurrentScore;
		// The rocket fires straight ahead, so the bird is first lined up with a fresh enemy. That
		// enemy dies at once and adds 5.
		Align(NextEnemy());
		Play.Click("OnRocketButtonClick");
		Host.Run(1.5f);
		Assert.Equal(kills + 1, Play.GM.CurrentEnemyKilled);
		Assert.Equal(score + 5, Play.GM.CurrentScore);
		Assert.Empty(Play.Tagged("Rocket"));
	}

	[Fact]
	public void APlayersDeathWhileTheBossLivesEndsTheGameAndLaterHitsOnTheBossScoreNothing()
	{
		Play.Start(("Level1Stage10", 1));
		Play.ToStage(1, 10);
		Host.Run(3.2f);
		GameObject boss = Play.Tagged("BossEnemy").Single();
		// Three hits take all three starting lives.
		for (int i = 0; i < 3; i++) Play.Player.SendMessage("Hit");
		Assert.True(Play.GM.isGameOver);
		Assert.Contains("BirdDieSound", SoundManager.Played);
		// Twenty-five hits of 4 bring the boss from 100 to zero or below, yet the score stays 0.
		// The next level stays locked and the win screen stays shut.
		for (int i = 0; i < 25; i++) boss.SendMessage("AddScore");
		Assert.True(Play.GM.BossLife <= 0);
		Assert.Equal(0, Play.GM.CurrentScore);
		Host.Run(4);
		Assert.True(Play.GM.GameOver.activeSelf);
		Assert.False(boss.activeSelf);
		Assert.Equal(0, Play.GM.IsLevel2On);
		Assert.False(Play.GM.WinScreen.activeSelf);
	}

	[Fact]
	public void RocketsAndRainTakeFourFromTheBoss()
	{
		Play.Start(("Level1Stage10", 1), ("RocketQuantity", 1));
		Play.ToStage(1, 10);
		Host.Run(3.2f);
		GameObject boss = Play.Tagged("BossEnemy").Single();
		Align(boss);
		Play.Click("OnRocketButtonClick");
		Host.Run(1);
		// A rocket takes 4 from 100, and later the rain takes another 4, leaving 92.
		Assert.Equal(96, Play.GM.BossLife);
		Assert.Empty(Play.Tagged("Rocket"));
		Play.Player.SendMessage("RainPowerUp");
		Assert.True(Play.Meet(6, () => Play.GM.BossLife < 96));
		Assert.Equal(92, Play.GM.BossLife);
	}

	[Fact]
	public void RecycleAllPatternPutsEveryMovingPatternBackWithItsEggsShown()
	{
		Play.Start();
		Play.ToStage(1);
		Play.ToSafeLane();
		// By 20.2 seconds two patterns are moving, one roughly every ten seconds.
		Host.Run(20.2f);
		List<GameObject> moving = Play.GM.CurrentMovingPattern.ToList();
		Assert.Equal(2, moving.Count);
		GameObject egg = Play.Tagged("Egg").First(e => e.transform.parent == moving[0].transform);
		// An egg is hidden first, to check that recycling shows it again.
		egg.SendMessage("DisableEgg");
		Play.Click("OnPauseClick");
		Play.Click("OnHomeButtonClick");
		Assert.Empty(Play.GM.CurrentMovingPattern);
		Assert.Equal(8, Play.GM.PatternList.Count);
		// Going home puts all 8 patterns back in PatternList, each at (40, 0, 0), with the hidden
		// egg's renderer and collider enabled again.
		Assert.All(moving, p => Assert.Equal(new Vector3(40, 0, 0), p.transform.position));
		Assert.True(egg.GetComponent<Renderer>().enabled);
		Assert.True(egg.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void TheMagnetCountsTheEggsWithinItsReachOnly()
	{
		Play.Start();
		Play.ToStage(1);
		Play.ToSafeLane();
		Host.Run(9);
		Play.Player.SendMessage("NestPowerUp");
		while (Play.GM.CurrentMovingPattern.Count == 0) Host.Frame(Host.FrameTime);
		GameObject pattern = Play.GM.CurrentMovingPattern.Single();
		// No eggs are counted when the pattern first arrives. A second later some are, and at
		// least one egg has left its pattern's hierarchy while being pulled in.
		Assert.Equal(0, Play.GM.TotalEggs);
		Host.Run(1);
		Assert.True(Play.GM.TotalEggs > 0);
		Assert.Contains(Play.Tagged("Egg"), e => e.transform.parent == null);
		Host.Run(1);
		// The count equals the eggs still linked to this pattern through eggParent.
		Assert.Equal(Play.Tagged("Egg").Count(e => e.GetComponent<Egg>().eggParent == pattern), Play.GM.TotalEggs);
	}

	[Fact]
	public void TheNestEndsAfterFifteenSecondsUnlessTheTenSecondTimerClearsItFirst()
	{
		Play.Start();
		Play.ToStage(1);
		Play.ToSafeLane();
		PlayerController pc = Play.Player.GetComponent<PlayerController>();
		Play.Player.SendMessage("NestPowerUp");
		// On its own, the nest lasts between 14.9 and 15.1 seconds and turns the magnet off when
		// it ends.
		Host.Run(14.9f);
		Assert.True(pc.Nest.activeSelf);
		Host.Run(0.2f);
		Assert.False(pc.Nest.activeSelf);
		Assert.False(pc.IsMagnet);
		Play.Player.SendMessage("NestPowerUp");
		Host.Run(2);
		Play.Player.SendMessage("CrownPowerUp");
		// The second nest has run 12.1 seconds, short of its 15, and the crown 10.1 seconds. Both
		// are off, so the crown's ten-second timer ended the nest early.
		Host.Run(10.1f);
		Assert.False(pc.Crown.activeSelf);
		Assert.False(pc.Nest.activeSelf);
	}

	[Fact]
	public void AGiftThatFinishesOpeningAfterGameOverGrantsNothingAndStays()
	{
		Play.Start();
		Play.ToStage(1);
		Play.ToSafeLane();
		Transform prefab = Play.GM.giftspawner.GetComponent<GiftGenerator>().giftprefab.Single(g => g.name == "CrownGift");
		Transform gift = PoolManager.Pools["SpawnManager"].Spawn(prefab, Play.Player.transform.position + new Vector3(1.5f, 0, 0), Quaternion.identity);
		// Half a second after the spawn the gift has started opening. The bird then dies before
		// the gift finishes.
		Host.Run(0.5f);
		Assert.Contains("GiftOpening", SoundManager.Played);
		for (int i = 0; i < 3; i++) Play.Player.SendMessage("Hit");
		Host.Run(1);
		Assert.False(Play.Player.GetComponent<PlayerController>().Crown.activeSelf);
		Assert.True(gift.gameObject.activeSelf);
	}

	[Fact]
	public void TheEdgesTakeBackWhatLeavesTheView()
	{
		Play.Start(("RocketQuantity", 1));
		Play.ToStage(1);
		Play.ToSafeLane();
		Play.Click("OnRocketButtonClick");
		GameObject rocket = Play.Tagged("Rocket").Single();
		Host.Press("Fire1");
		Host.Run(0.1f);
		GameObject bullet = Play.Tagged("PlayerBullet").Single();
		Host.Run(2);
		// Comparing with null through Unity's equality shows the rocket was destroyed. The bullet
		// was only deactivated.
		Assert.True(rocket == null);
		Assert.False(bullet.activeSelf);
		GameObject enemy = NextEnemy();
		// Eleven seconds are long enough for the fresh enemy to cross the view and leave on the
		// left.
		Host.Run(11);
		Assert.False(enemy.activeSelf);
		Assert.DoesNotContain(Play.Tagged("EnemyBullet"), b => b.transform.position.x < -9);
	}
}
