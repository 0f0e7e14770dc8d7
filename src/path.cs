/*
 * When enabled, moves this object along the path1 transforms over 3 seconds and requests a
 * "complete" callback at the end.
 */
using UnityEngine;

public class path : MonoBehaviour {
	public Transform[] path1;

	
	void OnEnable () 
	{
		iTween.MoveTo(gameObject,iTween.Hash("path",path1,"time",3,"looktime",0.6,"easetype","easeInOutSine","oncomplete","complete"));
	}
	
	void Update () 
	{
	
	}
}
