using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the runner does: the scene from GameScene, clicks by button name, and waits.</summary>
static class Play
{
	public static GameManager GM { get { return GameManager.Instance; } }

	/// <summary>A fresh start, with these values saved beforehand.</summary>
	public static void Start(params (string key, int value)[] saved)
	{
		Host.FreshStart();
		foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
		GameScene.Load();
		Host.Frame(Host.FrameTime);
	}

	public static void Click(string button)
	{
		Assert.True(GameScene.Click(button), "no shown button " + button);
		Host.Frame(Host.FrameTime);
	}

	public static string[] Shown() { return GameScene.Buttons.Where(b => b.activeInHierarchy).Select(b => b.transform.root.name + "/" + b.name).ToArray(); }

	public static string Text(string screen, string name)
	{
		return Object.FindObjectsOfType<tk2dTextMesh>().Single(t => t.transform.root.name == screen && t.name == name).shownText;
	}

	/// <summary>From the main menu, with the first character, to that level's stages screen.</summary>
	public static void ToStages(int level)
	{
		Click("OnPlayButtonClick");
		Click("OnCharacterSelectionClick");
		Click("OnLevel" + level + "Click");
	}

	/// <summary>From the main menu through the screens to the HUD of that stage, a story skipped.</summary>
	public static void ToStage(int level, int stage = 1)
	{
		ToStages(level);
		Click("OnStage" + stage + "SelectionClick");
		if (stage == 1) Click("OnSkipButtonClick");
		Click("OnOKButtonClick");
	}

	public static GameObject Player { get { return GM.GetCurrentSelectedPlayer(); } }

	/// <summary>
	/// Plays in steps of a tenth of a second, steering the bird out of the way of what comes at it,
	/// else to the height of the nearest enemy or boss ahead, and firing, until the condition holds
	/// or the time is up. An aim, where given, is the height to steer to instead.
	/// </summary>
	public static bool Hunt(float seconds, System.Func<bool> until, System.Func<float> aim = null) { return Steer(seconds, until, false, aim); }

	/// <summary>Steers the bird at the nearest enemy ahead, neither firing nor dodging.</summary>
	public static bool Meet(float seconds, System.Func<bool> until) { return Steer(seconds, until, true, null); }

	static bool Steer(float seconds, System.Func<bool> until, bool meet, System.Func<float> aim)
	{
		for (float t = 0; t < seconds && !until(); t += 0.1f)
		{
			var seen = new[] { "Enemy", "BossEnemy", "EnemyBullet" }.SelectMany(tag => Tagged(tag).Select(o => (tag, o.transform.position)));
			var (vertical, horizontal) = Decide(Player.transform.position, seen, meet, aim == null ? (float?)null : aim());
			Host.SetAxis("Vertical", vertical);
			if (!meet) Host.Press("Fire1");
			else Host.SetAxis("Horizontal", horizontal);
			Host.Run(0.1f);
		}
		Host.SetAxis("Vertical", 0);
		Host.SetAxis("Horizontal", 0);
		return until();
	}

	/// <summary>
	/// The stick for one step: out of the way of what comes at the bird unless it meets it, else to
	/// the aim or the height of the nearest enemy or boss ahead; when meeting, right at it.
	/// </summary>
	public static (float vertical, float horizontal) Decide(Vector3 me, IEnumerable<(string tag, Vector3 at)> seen, bool meet, float? aim)
	{
		var threat = seen.Where(s => Threatens(s.tag, s.at, me)).Select(s => (float?)s.at.y).FirstOrDefault();
		var target = seen.Where(s => s.tag != "EnemyBullet" && s.at.x > me.x + 1).OrderBy(s => s.at.x).Select(s => (float?)s.at.y).FirstOrDefault();
		float dy = aim.HasValue ? aim.Value - me.y : target.HasValue ? target.Value - me.y : 0;
		if (threat.HasValue && !meet) dy = threat.Value > me.y && me.y > -4 || me.y > 4 ? -1 : 1;
		return (System.Math.Abs(dy) < 0.1f ? 0 : Mathf.Clamp(dy * 3, -1, 1), target.HasValue ? 1 : -1);
	}

	static bool Threatens(string tag, Vector3 p, Vector3 me)
	{
		float reach = tag == "EnemyBullet" ? 1 : tag == "Enemy" ? 1.4f : 1.9f;
		return p.x > me.x - 1 && p.x < me.x + (tag == "EnemyBullet" ? 7 : tag == "Enemy" ? 2.5f : 4) && System.Math.Abs(p.y - me.y) < reach;
	}

	/// <summary>Moves the bird to y 2, a lane that no enemy, bullet or gift of stage 1 crosses.</summary>
	public static void ToSafeLane()
	{
		Host.SetAxis("Vertical", 1);
		Host.Run(0.5f);
		Host.SetAxis("Vertical", 0);
	}

	public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
}
