/*
 * A MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class StoryAnimation : MonoBehaviour {

	void Start () 
	{

	
	}
	
	void Update () 
	{
	
	}


}
