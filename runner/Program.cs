// The runner: does the Unity player's part. It builds the scene through GameScene, reads commands
// from standard input, steps the frames, and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	const string Usage = "commands: click NAME (or SCREEN/NAME), axis Horizontal|Vertical VALUE, press Fire1|Fire2, wait SECONDS, show, quit";
	/// <summary>
	/// The counts already printed, so that each show lists only the sounds played and ads shown
	/// since the show before.
	/// </summary>
	static int soundsSeen, adsSeen;

	static int Main(string[] args)
	{
		// --prefs NAME picks the saved-values file; the loop stops before the last word, so a
		// --prefs with nothing after it keeps the default.
		string prefs = "game.prefs";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs") prefs = args[i + 1];
		// FreshStart sets the prefs file back to null, so it has to come before PrefsFile is set.
		Host.FreshStart();
		Host.PrefsFile = prefs;
		GameScene.Load();
		Host.Frame(Host.FrameTime);
		Console.WriteLine("saved values in " + prefs + "; " + Usage);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			float value = 0;
			// number is true only when there is a second word and the last word parses as a float
			// in the invariant culture, so 0.5 reads the same under any locale.
			bool number = w.Length > 1 && float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			switch (w[0])
			{
				case "quit": return 0;
				case "show": Show(); break;
				case "click" when w.Length == 2:
					// A frame is stepped only when Click found and called a handler.
					if (GameScene.Click(w[1])) Host.Frame(Host.FrameTime);
					else Console.WriteLine("no shown button " + w[1] + " (where two share a name, give SCREEN/NAME)");
					break;
				case "press" when w.Length == 2:
					Host.Press(w[1]);
					Host.Frame(Host.FrameTime);
					break;
				case "axis" when w.Length == 3 && number:
					// No frame runs here: the clamped value, 1 for "axis Horizontal 3", is held
					// through the frames that later commands step.
					Host.SetAxis(w[1], Mathf.Clamp(value, -1, 1));
					break;
				case "wait" when w.Length == 2 && number && value >= 0:
					// Host.Run rounds to whole 1/60 s frames: wait 0.1 runs 6 frames, and wait
					// 0.005 runs none.
					Host.Run(value);
					break;
				default: Console.WriteLine(Usage); break;
			}
		}
		return 0;
	}

	static string At(Vector3 p) { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", p.x, p.y); }

	static void Show()
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "-- at {0:0.00} s", Time.time));
		// Active buttons are grouped by the name of their root, the screen they were built under,
		// with a button's sprite name shown in brackets.
		foreach (var screen in GameScene.Buttons.Where(b => b.activeInHierarchy).GroupBy(b => b.transform.root.name))
			Console.WriteLine("screen " + screen.Key + ": " + string.Join(" ", screen.Select(b =>
			{
				var sprite = b.GetComponent<tk2dSlicedSprite>();
				return sprite == null ? b.name : b.name + "[" + sprite.spriteName + "]";
			})));
		foreach (var text in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>().Where(t => t.shownText != null))
			Console.WriteLine("text " + text.transform.root.name + "/" + text.name + ": " + text.shownText);
		GameObject player = GameManager.Instance.GetCurrentSelectedPlayer();
		if (player != null && player.activeInHierarchy)
			Console.WriteLine("player " + player.name + " at " + At(player.transform.position) + ", lives " + GameManager.Instance.PlayerLife);
		Camera cam = Camera.main;
		// These are the bottom-left and top-right corners of the camera's view in world space;
		// inView keeps x and y within them, edges included, and ignores z.
		Vector3 low = cam.ViewportToWorldPoint(new Vector3(0, 0, 0)), high = cam.ViewportToWorldPoint(new Vector3(1, 1, 0));
		Func<GameObject, bool> inView = o =>
		{
			Vector3 p = o.transform.position;
			return p.x >= low.x && p.x <= high.x && p.y >= low.y && p.y <= high.y;
		};
		foreach (var tag in new[] { "Enemy", "BossEnemy", "Gift", "PlayerBullet", "EnemyBullet", "Rocket" })
			foreach (var o in GameObject.FindGameObjectsWithTag(tag).Where(inView))
				Console.WriteLine(tag + " " + o.name + " at " + At(o.transform.position));
		// Eggs are counted, not listed, and only those whose Renderer is enabled.
		int eggs = GameObject.FindGameObjectsWithTag("Egg").Count(o => o.GetComponent<Renderer>().enabled && inView(o));
		Console.WriteLine("eggs in view: " + eggs);
		Console.WriteLine("sounds: " + string.Join(", ", SoundManager.Played.Skip(soundsSeen)));
		soundsSeen = SoundManager.Played.Count;
		Console.WriteLine("ads shown: " + (HZInterstitialAd.Shown - adsSeen));
		adsSeen = HZInterstitialAd.Shown;
	}
}
