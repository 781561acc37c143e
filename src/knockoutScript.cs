using UnityEngine;

/// <summary>
/// Holds the knockout text whose TweenScale plays when a level is lost.
/// </summary>
public class knockoutScript : MonoBehaviour
{
	public GameObject knockout;
}
