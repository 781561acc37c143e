/*
 * Survives scene loads and starts a GooglePlayConnection connect unless it is already connected.
 */
using SA.Common.Pattern;
using UnityEngine;

public class googlesignin : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
		{
			Singleton<GooglePlayConnection>.Instance.connect();
		}
	}
}
