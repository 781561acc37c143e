/*
 * Opens gameurl when this object's collider is clicked. Awake also starts a textureurl download
 * and advances a counter shared across instances.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpriteButtonLeftPos3 : MonoBehaviour
{
	public static int i;

	public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";

	public string textureurl;

	public string gameurl;

	private void Awake()
	{
		// Steps 0 to 1, 2, 3 and back to 0 with each Awake.
		if (i == 0)
		{
			i = 1;
		}
		else if (i == 1)
		{
			i = 2;
		}
		else if (i == 2)
		{
			i = 3;
		}
		else if (i == 3)
		{
			i = 0;
		}
		StartCoroutine("LoadTexture");
	}

	private IEnumerator LoadTexture()
	{
		WWW www = new WWW(textureurl);
		yield return www;
	}

	private void OnMouseDown()
	{
		urlredirect();
	}

	public void urlredirect()
	{
		Application.OpenURL(gameurl);
	}
}
