using System;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the cross-promotion list, six games each with an icon and a link, for the tiles
/// (SpriteButtonLeftPos4) to read in their Start. An icon's address may be relative to the list's.
/// </summary>
public class OBMENOReadXML : MonoBehaviour
{
	public string xmlurl;

	public static string Texture1url, Texture2url, Texture3url, Texture4url, Texture5url, Texture6url;

	public static string link1url, link2url, link3url, link4url, link5url, link6url;

	private void Awake()
	{
		XmlDocument xml = new XmlDocument();
		xml.Load(xmlurl);
		XmlNodeList games = xml.GetElementsByTagName("game");
		string[] textures = new string[6];
		string[] links = new string[6];
		for (int i = 0; i < games.Count && i < 6; i++)
		{
			textures[i] = new Uri(new Uri(xml.BaseURI), games[i].Attributes["icon"].Value).AbsoluteUri;
			links[i] = games[i].Attributes["link"].Value;
		}
		Texture1url = textures[0];
		Texture2url = textures[1];
		Texture3url = textures[2];
		Texture4url = textures[3];
		Texture5url = textures[4];
		Texture6url = textures[5];
		link1url = links[0];
		link2url = links[1];
		link3url = links[2];
		link4url = links[3];
		link5url = links[4];
		link6url = links[5];
	}
}
