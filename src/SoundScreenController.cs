/*
 * Sound settings screen that slides its panels in when enabled and mirrors the stored sound and
 * music flags into the mute state and the visible on/off buttons. A flag value of 0 means unmuted,
 * and any other value means muted. Both home handlers reopen the main menu and then hide this
 * screen.
 */
using UnityEngine;

public class SoundScreenController : MonoBehaviour {

	public GameObject soundBtnOn;
	public GameObject soundBtnOff;
	public GameObject musicBtnOn;
	public GameObject musicBtnOff;

	public GameObject SoundBG;
	public GameObject SoundBirds;
	public GameObject HomeButton;




	/// <summary>
	/// This runs on every enable, so each reopening of the screen replays the slide-in with spring
	/// easing.
	/// </summary>
	void OnEnable () 
	{
		iTween.MoveTo(SoundBG,iTween.Hash("x",-3.84,"islocal",true,"time",0.4,"looptype","none","easetype","spring"));
		iTween.MoveFrom(SoundBG,iTween.Hash("x",-15,"islocal",true,"time",0.4,"looptype","none","easetype","spring"));
		
		iTween.MoveTo(SoundBirds,iTween.Hash("x",-0.7,"islocal",true,"time",0.6,"looptype","none","easetype","spring"));
		iTween.MoveFrom(SoundBirds,iTween.Hash("x",4,"islocal",true,"time",0.6,"looptype","none","easetype","spring"));
	}

	void Start ()
	{
		// Start runs once per object, so after that the click handlers keep the buttons and the
		// mute state in step.
		SetSoundAndMusic ();
	}

	void Update () 
	{
	
	}

	public void OnSoundScreenButtonClick()
	{
		GameManager.Instance.OpenMainMenuScreen ();
		GameManager.Instance.SoundScreen.SetActive(false);

	}

	public void SetSoundAndMusic()
	{
		// Only exactly 0 unmutes, and each button pair ends with exactly one of its two objects
		// active.
		if (GameManager.Instance.IsSoundOn == 0) 
		{
			SoundManager.MuteSFX (false);
			soundBtnOn.SetActive (true);
			soundBtnOff.SetActive (false);
		}
		else
		{
			SoundManager.MuteSFX (true);
			soundBtnOn.SetActive (false);
			soundBtnOff.SetActive (true);
		}
		if (GameManager.Instance.IsMusicOn == 0) 
		{
			SoundManager.MuteMusic (false);
			musicBtnOn.SetActive (true);
			musicBtnOff.SetActive (false);
		}
		else
		{
			SoundManager.MuteMusic (true);
			musicBtnOn.SetActive (false);
			musicBtnOff.SetActive (true);
		}
	}

	public void OnSoundButtonOnClick()
	{
		// Clicking the visible "on" button stores 1, mutes effects and swaps to the "off" button;
		// the off handler reverses all three steps.
		GameManager.Instance.IsSoundOn = 1;
		SoundManager.MuteSFX(true);
		soundBtnOff.SetActive (true);
		soundBtnOn.SetActive (false);


	}
	
	public void OnSoundButtonOffClick()
	{
		GameManager.Instance.IsSoundOn = 0;
		SoundManager.MuteSFX(false);
		soundBtnOff.SetActive (false);
		soundBtnOn.SetActive (true);
		
	}

	public void OnMusicButtonOnClick()
	{
		GameManager.Instance.IsMusicOn = 1;
		SoundManager.MuteMusic(true);
		musicBtnOff.SetActive (true);
		musicBtnOn.SetActive (false);

	}
	
	public void OnMusicButtonffClick()
	{
		GameManager.Instance.IsMusicOn = 0;
		SoundManager.MuteMusic(false);
		musicBtnOff.SetActive (false);
		musicBtnOn.SetActive (true);
		
	}

	public void OnHomeButtonClick()
	{
		GameManager.Instance.OpenMainMenuScreen ();
		GameManager.Instance.SoundScreen.SetActive(false);
	}




}
