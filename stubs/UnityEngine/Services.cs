// Stand-in for Unity's engine (UnityEngine, UnityEngine.UI): camera, sound, textures, settings, input,
// web requests and the rest. Nothing is drawn or heard: what a player would see or hear is kept as
// state or printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main =>
			Engine.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera");
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;

		public void Play()
		{
			if (enabled && gameObject.activeInHierarchy)
				Console.WriteLine($"{name} plays {(clip == null ? "nothing" : clip.name)}");
		}
	}

	public class AudioClip : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
	}

	public class TrailRenderer : Behaviour { }

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class Application
	{
		public static bool isPlaying => true;

		/// <summary>The phone's browser: prints the URL.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept in a file in the working folder, so progress lasts from one run to the next.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => GetInt(key, 0);

		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			if (Prefs.TryGetValue(key, out int old) && old == value)
				return;
			Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public enum KeyCode
	{
		O,
		Q,
		T,
		U,
		X,
		Y
	}

	/// <summary>Fed by the host: a pressed key is down for one frame, an axis holds its value until changed.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) => down.Contains(key);

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		public static void Press(KeyCode key) => down.Add(key);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	/// <summary>Reads a file path or file URL from disk, and http through HttpClient, before the coroutine goes on.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string error;
		public Texture2D texture;

		public WWW(string url)
		{
			try
			{
				byte[] data = url.StartsWith("http") ? http.GetByteArrayAsync(url).Result : File.ReadAllBytes(url.StartsWith("file:") ? new Uri(url).LocalPath : url);
				// A PNG keeps its width and height in its header; anything else shows as Unity's 8 by 8 stand-in.
				bool png = data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
				texture = new Texture2D(png ? BigEndian(data, 16) : 8, png ? BigEndian(data, 20) : 8) { name = url };
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		static int BigEndian(byte[] data, int at) => data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
