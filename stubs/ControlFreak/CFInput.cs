// Stand-in for Control Freak's CFInput: not the plug-in's code. There is no touch screen here, so
// it reads the same axes and buttons as UnityEngine.Input.
using UnityEngine;

public static class CFInput
{
	public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }

	public static bool GetButtonDown(string buttonName) { return Input.GetButtonDown(buttonName); }
}
