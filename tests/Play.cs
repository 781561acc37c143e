using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scene as a player would: taps, keys and waiting.</summary>
static class Play
{
	public static StringWriter Log;

	/// <summary>A first start: no saved progress, nothing connected, the store as it is.</summary>
	public static void Start(int seed = 1)
	{
		PlayerPrefs.DeleteAll();
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		InAppBilling.Instance = new InAppBilling();
		UnityEngine.Random.InitState(seed);
		WrestlingScene.Build();
		Console.SetOut(Log = new StringWriter());
		Engine.Run(0.1f);
	}

	public static GameObject Find(string name) => Resources.FindObjectsOfTypeAll<GameObject>().First(g => g.name == name);

	public static T Get<T>(string name) => Find(name).GetComponent<T>();

	public static bool Shown(string name) => Find(name).activeInHierarchy;

	public static void Click(string name, string method) => WrestlingScene.Click(name, method);

	public static void Press(KeyCode key)
	{
		Input.Press(key);
		Engine.Run(Engine.step);
	}

	/// <summary>Runs until the condition holds, for at most the given game time; returns whether it holds.</summary>
	public static bool Until(Func<bool> condition, float seconds = 60)
	{
		for (float t = 0; t < seconds && !condition(); t += Engine.step)
			Engine.Run(Engine.step);
		return condition();
	}

	/// <summary>Picks the owned fighter and runs the intro until the match begins.</summary>
	public static void StartMatch()
	{
		Click("wrestler1", "buyselect");
		Engine.Run(16.1f);
	}

	public static int Count(string text) => Log.ToString().Split('\n').Count(line => line.Contains(text));
}

/// <summary>The store answers paid: the one way to reach the game's paid branch, used by tests alone.</summary>
class PaidBilling : InAppBilling
{
	public override void Purchase(string productId, Action<bool> onResult) => onResult(true);
}
