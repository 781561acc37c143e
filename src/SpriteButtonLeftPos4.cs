/*
 * Fills a UI Image with a downloaded picture and opens a matching link. Start reads both addresses
 * from static fields of OBMENOReadXML, which must be set before it runs, and then LoadTexture
 * swaps in the sprite when the download succeeds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpriteButtonLeftPos4 : MonoBehaviour
{
	public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";

	private string textureurl;

	private string gameurl;

	public int adno;

	private void Start()
	{
		// adno 0–5 picks the matching texture and link from OBMENOReadXML. Any other value
		// leaves both null.
		if (adno == 0)
		{
			textureurl = OBMENOReadXML.Texture1url;
			gameurl = OBMENOReadXML.link1url;
		}
		else if (adno == 1)
		{
			textureurl = OBMENOReadXML.Texture2url;
			gameurl = OBMENOReadXML.link2url;
		}
		else if (adno == 2)
		{
			textureurl = OBMENOReadXML.Texture3url;
			gameurl = OBMENOReadXML.link3url;
		}
		else if (adno == 3)
		{
			textureurl = OBMENOReadXML.Texture4url;
			gameurl = OBMENOReadXML.link4url;
		}
		else if (adno == 4)
		{
			textureurl = OBMENOReadXML.Texture5url;
			gameurl = OBMENOReadXML.link5url;
		}
		else if (adno == 5)
		{
			textureurl = OBMENOReadXML.Texture6url;
			gameurl = OBMENOReadXML.link6url;
		}
		StartCoroutine("LoadTexture");
	}

	private IEnumerator LoadTexture()
	{
		WWW www = new WWW(textureurl);
		yield return www;
		// After a download error the Image keeps its current sprite.
		if (www.error == null)
		{
			// The rectangle spans the whole texture; for example, a 256 by 128 texture gives
			// Rect(0, 0, 256, 128).
			GetComponent<Image>().sprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(100f, 100f));
		}
	}

	private void OnClick()
	{
		urlredirect();
	}

	/// <summary>
	/// Logs both addresses and opens gameurl, which is null when adno is out of range.
	/// </summary>
	public void urlredirect()
	{
		Debug.Log("textureurl" + textureurl);
		Debug.Log("gameurl" + gameurl);
		Application.OpenURL(gameurl);
	}
}
