// Stand-in for 2D Toolkit (tk2dSpriteAnimator, tk2dSpriteAnimationClip, tk2dTextMesh, tk2dSprite,
// tk2dSlicedSprite): not the plug-in's code. There is no renderer: a clip is a name, a frame count
// and a rate, played in game time, and a text mesh keeps the text it shows.
using System;
using System.Linq;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }

	public string name;
	public int frames;
	public float fps;
	public WrapMode wrapMode;

	public tk2dSpriteAnimationClip(string name, int frames, float fps, WrapMode wrapMode)
	{
		this.name = name;
		this.frames = frames;
		this.fps = fps;
		this.wrapMode = wrapMode;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	/// <summary>The clips, given by the scene.</summary>
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	string playing;
	tk2dSpriteAnimationClip clip;
	float clock;

	/// <summary>Starts the clip from its first frame, unless it is already playing.</summary>
	public void Play(string name)
	{
		if (playing == name) return;
		playing = name;
		clip = clips.FirstOrDefault(c => c.name == name);
		clock = 0f;
	}

	public bool IsPlaying(string name) { return playing != null && playing == name; }

	void Update()
	{
		if (clip == null || playing == null || clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop) return;
		clock += Time.deltaTime;
		if (clock >= clip.frames / clip.fps)
		{
			playing = null;
			if (AnimationCompleted != null) AnimationCompleted(this, clip);
		}
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	/// <summary>The text shown, as of the last Commit.</summary>
	public string shownText { get; private set; }

	public void Commit() { shownText = text; }
}

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
}

public class tk2dSlicedSprite : MonoBehaviour
{
	/// <summary>The sprite shown.</summary>
	public string spriteName { get; private set; }

	public void SetSprite(string name) { spriteName = name; }
}
