// Stand-in for Unity's engine (UnityEngine): the frame loop that runs the scene, as the Unity player
// does. Not Unity API: the host (the example and the tests) builds the scene in code, then calls Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<Object> destroys = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static double clock;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
			public int frame;
			public bool endOfFrame;
		}

		/// <summary>Empties the scene and sets time and input back, for a new scene.</summary>
		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			invokes.Clear();
			destroys.Clear();
			routines.Clear();
			Physics.overlaps.Clear();
			Input.axes.Clear();
			Time.time = (float)(clock = 0);
			Time.timeScale = 1;
		}

		/// <summary>Takes an object and its children out of the scene, to be cloned by Instantiate.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			components.RemoveAll(c => c.gameObject == prefab);
			foreach (Transform child in prefab.transform.children)
				MakePrefab(child.gameObject);
		}

		/// <summary>Runs the game for the given span of game time, in fixed steps.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / step); n > 0; n--)
				Step();
		}

		static IEnumerable<MonoBehaviour> Running(IEnumerable<Component> all) =>
			all.OfType<MonoBehaviour>().Where(b => b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

		static void Step()
		{
			frame++;
			// deltaTime is always step times timeScale, 0.02 at normal speed, unlike Unity, where
			// it is the measured frame time.
			Time.deltaTime = step * Time.timeScale;
			Component[] all = components.ToArray();
			foreach (MonoBehaviour b in all.OfType<MonoBehaviour>().Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToArray())
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (MonoBehaviour b in all.OfType<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy).ToArray())
			{
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once a step while timeScale is above 0, unlike Unity,
				// which runs it zero or more times a frame on its own fixed interval.
				foreach (MonoBehaviour b in Running(all).ToArray())
					Send(b, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			foreach (MonoBehaviour b in Running(all).ToArray())
				Send(b, "Update");
			Input.down.Clear();
			Time.time = (float)(clock += Time.deltaTime);
			// Due within a ten-thousandth of a second: float time can't hold every step exactly.
			foreach (var call in invokes.Where(i => i.due <= Time.time + 1e-4f).OrderBy(i => i.due).ToArray())
			{
				invokes.Remove(call);
				if (!call.owner.destroyed)
					Send(call.owner, call.method);
			}
			foreach (Routine r in routines.Where(r => !r.endOfFrame && r.frame < frame && r.due <= Time.time + 1e-4f).ToArray())
				Resume(r);
			foreach (Animator a in all.OfType<Animator>().Where(a => a.enabled && !a.destroyed && a.gameObject.activeInHierarchy))
			{
				a.Advance(Time.deltaTime);
				foreach (MonoBehaviour b in a.GetComponents<MonoBehaviour>())
					Send(b, "OnAnimatorIK", 0);
			}
			foreach (Routine r in routines.Where(r => r.endOfFrame).ToArray())
				Resume(r);
			foreach (Object o in destroys.ToArray())
				Remove(o);
			destroys.Clear();
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !Call(r.owner, "coroutine", () => r.steps.MoveNext()))
				return;
			r.frame = frame;
			r.due = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
			routines.Add(r);
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			objects.Remove(g);
			foreach (Component k in g.components)
			{
				k.destroyed = true;
				components.Remove(k);
			}
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			g.transform.parent = null;
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			// References inside the copied hierarchy point at the copies.
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped))
							f.SetValue(c, mapped);
			// Only fields that hold an Object directly are remapped, unlike Unity's Instantiate,
			// which also remaps references inside arrays and lists.
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return methods[(type, name)] = found;
		}

		/// <summary>
		/// Calls a script's method by name, with or without its one parameter, as Unity's messages do.
		/// Returns false when the script has no such method.
		/// </summary>
		public static bool Send(MonoBehaviour target, string method, object argument = null)
		{
			MethodInfo m = Method(target.GetType(), method);
			if (m == null)
				return false;
			Call(target, method, () => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument }));
			return true;
		}

		/// <summary>Runs a script's callback; an exception is printed and the game goes on, as in Unity.</summary>
		internal static bool Call(Object target, string method, Func<bool> callback)
		{
			try
			{
				return callback();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				// Unity logs the exception with its stack trace; here one line goes to standard
				// output and the callback counts as failed.
				Console.WriteLine($"{e.GetType().Name} in {target.GetType().Name}.{method} ({target.name}): {e.Message}");
				return false;
			}
		}

		internal static void Call(Object target, string method, Action callback) => Call(target, method, () => { callback(); return true; });
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }
}
