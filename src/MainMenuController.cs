/*
 * Drives the main menu: when it becomes active it shows a full-screen ad and starts iTween
 * animations that slide the title, enemy and bird groups and the play button into place, then
 * shake them. Button handlers only forward to GameManager screen methods, so screen switching
 * stays there.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public GameObject Title;
    public GameObject Birds;
    public GameObject enemies;
    public int position= 0;
    public int percentage;
    public GameObject PlayBtn;
    public Vector3 ScaleTo;
    public GameObject pinkbird;
	public GameObject ShopBtn;
    /// <summary>
    /// Runs on every activation, not just the first, so each return to the menu shows the ad and
    /// replays all tweens.
    /// </summary>
    void OnEnable()
    {
        AdsManager.Instance.ShowFullScreenAds();
    
	Itweening();
    }
    /// <summary>
    /// Closes the character selection screen before opening the shop, so the two screens are not
    /// open together.
    /// </summary>
    public void OnShopButtonClick()
    {
        GameManager.Instance.CloseCharacterSelectionScreen();
        GameManager.Instance.OpenShopScreen();
        
        
    }
    
	void OnStart()
    {
   
    }


	// Update is called once per frame
	void Update ()
    {

    
    }
    public void OnPlayButtonClick()
    {
       
        
        GameManager.Instance.OpenCharacterSelectionScreen();
        
    }
    public void OnSoundScreenButtonClick()
    {
        GameManager.Instance.OpenSoundScreen();
    }
    /// <summary>
    /// All slide-ins share delay 1.2 and time 0.6, so they finish together about 1.8 seconds after
    /// activation. The shakes start at about 5 seconds, after the 2-second title rise started at
    /// once.
    /// </summary>
    public void Itweening()
    {
        // MoveFrom snaps the object to the given position and animates back to where it was placed
        // in the scene.
        iTween.MoveFrom(Title, iTween.Hash("x",0, "Y",10 ,"time",0.6,"delay",1.2,"easetype","easeincubic"));
        iTween.MoveTo(Title, iTween.Hash("x", 0, "Y", 5, "time", 0.6, "delay",1.2, "easetype", "spring"));
        iTween.MoveFrom(enemies, iTween.Hash("x", 13, "Y", -0.2, "time", 0.6, "delay", 1.2, "easetype", "spring"));
        iTween.MoveTo(enemies, iTween.Hash("x", 4.5, "Y", -0.2, "time", 0.6, "delay", 1.2, "easetype", "spring"));
        iTween.MoveFrom(Birds, iTween.Hash("x", -14, "Y", 0.2, "time", 0.6,   "delay",1.2, "easetype", "spring"));
        iTween.MoveTo(Birds, iTween.Hash ("x", -4.5, "Y", -0.3, "time", 0.6, "delay",1.2, "easetype", "spring"));
        // The callback names are sent as messages with the given parameters, so the receiving
        // objects need methods of those names.
        iTween.MoveBy(Title, iTween.Hash("y", 2, "time", 2, "easetype", "easeinoutexpo", "onstart", "segmentStarted", "onstartparams", "Rise started...", "onupdate", "segmentUpdated", "onupdateparams", "move", "oncomplete", "segmentComplete", "oncompleteparams", "Rise stopped."));
        iTween.ShakePosition(Title, iTween.Hash("x", 0.01, "time", 0.8,"delay",4.95, "onstart", "segmentStarted", "onstartparams", "Shake started...", "onstarttarget", Title, "onupdate", "segmentUpdated", "onupdateparams", "shake", "onupdatetarget", Title, "oncomplete", "allComplete", "oncompletetarget", gameObject));
        iTween.ShakePosition(enemies, iTween.Hash("x", 0.01, "time", 0.8,"delay",5, "onstart", "segmentStarted", "onstartparams", "Shake started...", "onstarttarget", Title, "onupdate", "segmentUpdated", "onupdateparams", "shake", "onupdatetarget", enemies, "oncomplete", "allComplete", "oncompletetarget", enemies));
        iTween.ShakePosition(Birds, iTween.Hash("x", -0.01, "time", 0.8, "delay",5, "onstart", "segmentStarted", "onstartparams", "Shake started...", "onstarttarget", Birds, "onupdate", "segmentUpdated", "onupdateparams", "shake", "onupdatetarget", Birds, "oncomplete", "allComplete", "oncompletetarget", Birds));
        iTween.MoveFrom(PlayBtn, iTween.Hash("x", 0.1, "Y", 4.3, "time", 0.6, "delay", 1.2, "easetype", "easeincubic"));
        iTween.MoveTo(PlayBtn, iTween.Hash("x", 0.8, "Y", -3d, "time", 0.6, "delay", 1.2, "easetype", "easeincubic"));
        // pingPong makes the play button scale toward ScaleTo and back without end, until the
        // tween is stopped.
        iTween.ScaleTo(PlayBtn, iTween.Hash("scale", ScaleTo, "time", 0.6, "loopType", iTween.LoopType.pingPong));
    }
  
}
