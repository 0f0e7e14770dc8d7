// The host part: not Unity's API. In Unity the player steps the frames and reads the devices; here
// the runner and the tests do it through this class.
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Frame(float dt) { Engine.Frame(dt); }

		/// <summary>Runs that much time at 60 frames a second.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
		}

		/// <summary>Holds the axis at value (-1 to 1) until changed.</summary>
		public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

		/// <summary>Presses the button for the next frame.</summary>
		public static void Press(string buttonName) { Input.pressed[buttonName] = Engine.frame + 1; }

		/// <summary>The file that PlayerPrefs are kept in; null keeps them in memory only.</summary>
		public static string PrefsFile { set { PlayerPrefs.File = value; } }

		/// <summary>
		/// Destroys every object, those kept on load too, and resets time, input, pools and saved
		/// values; Random starts again from the same seed, so that a fresh start plays the same way.
		/// </summary>
		public static void FreshStart()
		{
			foreach (var o in Engine.objects.Where(o => o.transform.parent == null).ToArray()) Engine.DestroyNow(o);
			Engine.destroyQueue.Clear();
			Random.source = new System.Random(0);
			Engine.clock = 0;
			Engine.frame = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.axes.Clear();
			Input.pressed.Clear();
			Physics2D.touching.Clear();
			PathologicalGames.PoolManager.Pools.Clear();
			PlayerPrefs.File = null;
			SoundManager.Reset();
		}
	}
}
