/*
 * Builds the scene once, then reads standard input until it ends, echoing each command and turning
 * it into a click, key press, axis value, wait in game time or printout. Game time passes only
 * with press, which runs one Engine step, and with wait. Show and Format print an object's state
 * and its components' public fields by reflection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: builds the scene, then runs the game on commands read from standard input, one a line.
WrestlingScene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Text after # is a remark and repeated spaces count as one, so a blank or remark-only line is
	// skipped without an echo.
	string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	Console.WriteLine("> " + string.Join(" ", words));
	// Only index, format and argument errors are reported here; any other exception ends the loop
	// and the program.
	try
	{
		switch (words[0])
		{
			case "click":
				// The last word is the method and all the words between make the object name:
				// 'click Result player board M' looks for 'Result player board'.
				WrestlingScene.Click(string.Join(" ", words[1..^1]), words[^1]);
				break;
			case "press":
				Input.Press(Enum.Parse<KeyCode>(words[1], true));
				Engine.Run(Engine.step);
				break;
			case "axis":
				Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(string.Join(" ", words[1..]));
				break;
			case "pref":
				Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
				break;
			default:
				Console.WriteLine("Commands: click OBJECT METHOD, press KEY, axis NAME VALUE, wait SECONDS, show OBJECT, pref KEY");
				break;
		}
	}
	catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
	{
		Console.WriteLine("Can't read that: " + e.Message);
	}
}

static void Show(string objectName)
{
	GameObject[] found = Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.name == objectName).ToArray();
	if (found.Length == 0)
		Console.WriteLine("No object named " + objectName);
	foreach (GameObject g in found)
	{
		Animator animator = g.GetComponent<Animator>();
		Console.WriteLine($"{g.name}: {(g.activeInHierarchy ? "active" : "inactive")} at {g.transform.position}, scale {g.transform.localScale}" +
			(animator == null ? "" : ", state " + animator.currentState) +
			(animator == null || animator.GetIKPositionWeight(AvatarIKGoal.LeftHand) == 0 ? "" : $", left hand IK weight {animator.GetIKPositionWeight(AvatarIKGoal.LeftHand)} at {animator.GetIKPosition(AvatarIKGoal.LeftHand)}"));
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Animator)))
			Console.WriteLine($"  {c.GetType().Name}: " + string.Join(" ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c)))));
	}
}

static string Format(object value) => value switch
{
	null => "null",
	UnityEngine.Object o => o ? o.name : "null",
	string s => s,
	Array a => $"[{a.Length}]",
	System.Collections.ICollection c => $"[{c.Count}]",
	float f => f.ToString("0.##", CultureInfo.InvariantCulture),
	_ => value.ToString()
};
