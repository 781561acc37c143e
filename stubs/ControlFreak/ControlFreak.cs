// Stand-in for Control Freak, the touch controls plug-in: its input hands on to UnityEngine.Input, and
// each touch zone is a control whose button can be hidden.
using UnityEngine;

public static class CFInput
{
	public static float GetAxis(string axisName) => Input.GetAxis(axisName);

	public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
}

public class TouchController : MonoBehaviour
{
	public TouchableControl[] touchZones;
}

public class TouchableControl : MonoBehaviour
{
	public bool disableGui;
}
