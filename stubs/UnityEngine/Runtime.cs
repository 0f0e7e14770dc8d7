// Stand-in for Unity's runtime services (Time, Debug, PlayerPrefs, Input, Camera, Renderer,
// Material, TextAsset, Resources): not Unity itself. There is no renderer or input device: the
// host part (Host.cs) sets the axes and buttons and says where PlayerPrefs are kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		/// <summary>Game time since the start.</summary>
		public static float time { get { return (float)Engine.clock; } }

		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public static class Debug
	{
		/// <summary>Goes to standard error, so that what the runner prints stays readable.</summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>
	/// Kept in a file, one key=value a line, so that they last from one run to the next; the file
	/// is written at the end of a frame in which a value changed.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string file;
		static bool changed;

		internal static string File
		{
			set { file = value; values = null; changed = false; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (file != null && System.IO.File.Exists(file))
						foreach (var line in System.IO.File.ReadAllLines(file))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
						}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			changed = true;
		}

		internal static void Save()
		{
			if (changed && file != null) System.IO.File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
			changed = false;
		}
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<string, long> pressed = new Dictionary<string, long>();

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		/// <summary>True during the one frame after the host part pressed the button.</summary>
		public static bool GetButtonDown(string buttonName) { return pressed.TryGetValue(buttonName, out long f) && f == Engine.frame; }
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public float aspect = 16f / 9f;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		/// <summary>Orthographic: (0,0) is the view's lower left, (1,1) its upper right; z is the distance from the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (position.y - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;

		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>The file path.* under the Resources folder beside the program, as a TextAsset, or null.</summary>
		public static Object Load(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			return found == null ? null : new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(found) };
		}
	}
}
