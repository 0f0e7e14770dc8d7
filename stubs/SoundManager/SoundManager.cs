// Stand-in for the Sound Manager plug-in: not its code. There is no sound device: a played effect
// is recorded by name, so that the runner can show it and a test can read it; a muted one is not.
using System.Collections.Generic;

public static class SoundManager
{
	/// <summary>The effects played, in order.</summary>
	public static readonly List<string> Played = new List<string>();
	public static bool SfxMuted { get; private set; }
	public static bool MusicMuted { get; private set; }

	public static void PlaySFX(string name) { if (!SfxMuted) Played.Add(name); }

	public static void MuteSFX(bool mute) { SfxMuted = mute; }

	public static void MuteMusic(bool mute) { MusicMuted = mute; }

	internal static void Reset()
	{
		Played.Clear();
		SfxMuted = MusicMuted = false;
	}
}
