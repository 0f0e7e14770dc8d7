using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the runner does: the scene from GameScene, clicks by button name, and waits.</summary>
static class Play
{
	public static GameManager GM { get { return GameManager.Instance; } }

	public static void Start()
	{
		Host.FreshStart();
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

	/// <summary>From the main menu through the screens to the HUD of that level's stage 1, story skipped.</summary>
	public static void ToStage(int level, int stage = 1, string player = null)
	{
		Click("OnPlayButtonClick");
		if (player != null) Click(player);
		Click("OnCharacterSelectionClick");
		Click("OnLevel" + level + "Click");
		Click("OnStage" + stage + "SelectionClick");
		if (stage == 1) Click("OnSkipButtonClick");
		Click("OnOKButtonClick");
	}

	/// <summary>Fires every quarter second, the player's own rate, for that long.</summary>
	public static void Fire(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.25f)
		{
			Host.Press("Fire1");
			Host.Run(0.25f);
		}
	}

	public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
}
