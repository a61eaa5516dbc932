// The host's side of the Unity stand-in: NOT Unity API. The example (which plays the engine's part)
// and the tests use it to set the screen and the PlayerPrefs file, register scene builders, load the
// first scene, queue input, run frames, and read the screen list and the lines written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	public static class Host
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wake;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly SortedDictionary<int, Action> builders = new SortedDictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Touch> nextTouches = new List<Touch>();
		static readonly List<KeyCode> nextKeys = new List<KeyCode>();
		static List<MonoBehaviour> held;
		static int frame;
		internal static int? pendingScene;
		internal static Vector2? click;

		/// <summary>The lines written: scene loads, sounds, the ad stand-in's and quit.</summary>
		public static readonly List<string> Lines = new List<string>();
		/// <summary>What the last frame's GUI showed: kind (label, button, texture), rect, text or texture name.</summary>
		public static readonly List<(string Kind, Rect Rect, string Text)> Drawn = new List<(string, Rect, string)>();
		public static Action<string> Output;
		public static bool Quit;

		/// <summary>Starts over: no objects, time 0, the given screen, PlayerPrefs from the file, seeded randomness.</summary>
		public static void Reset(string prefsFile, int seed, int width = 1920, int height = 1080)
		{
			foreach (var left in objects.ToList()) Remove(left);
			foreach (var list in new IList[] { objects, doomed, scripts, routines, nextTouches, nextKeys, Lines, Drawn }) list.Clear();
			builders.Clear();
			Physics.ignored.Clear();
			(frame, Time.time, pendingScene, click, Quit, Output) = (0, 0, null, null, false, null);
			(Screen.width, Screen.height, AudioListener.volume) = (width, height, 1);
			UnityEngine.Random.generator = new System.Random(seed);
			PlayerPrefs.Open(prefsFile);
		}

		/// <summary>The builder for scene fromScene and those after it, up to the next one registered.</summary>
		public static void Register(int fromScene, Action build) => builders[fromScene] = build;

		public static void Load(int scene)
		{
			Application.LoadLevel(scene);
			LoadPending();
		}

		/// <summary>A touch for the next frame, in pixels from the top-left.</summary>
		public static void Touch(TouchPhase phase, float x, float y) =>
			nextTouches.Add(new Touch { phase = phase, position = new Vector2(x, Screen.height - y) });

		public static void Key(KeyCode key) => nextKeys.Add(key);

		/// <summary>Keeps the object and its children out of play: it only serves to be cloned.</summary>
		public static void Prefab(GameObject original)
		{
			original.prefab = true;
			foreach (var child in original.transform.children) Prefab(child.gameObject);
		}

		public static IEnumerable<GameObject> InPlay => objects.Where(g => g.inPlay);

		internal static void Write(string line)
		{
			Lines.Add(line);
			Output?.Invoke(line);
		}

		public static void Frames(int count)
		{
			for (var i = 0; i < count && !Quit; i++) Frame();
		}

		/// <summary>Input, Start, physics, Update, coroutines, OnGUI, then destroys and a pending scene load.</summary>
		static void Frame()
		{
			Input.touches = nextTouches.ToArray();
			Input.keys = nextKeys.ToList();
			nextTouches.Clear();
			nextKeys.Clear();
			var ended = Input.touches.Where(t => t.phase == TouchPhase.Ended).Select(t => (Vector2?)t.position).FirstOrDefault();
			click = ended is Vector2 p ? new Vector2(p.x, Screen.height - p.y) : null;
			Time.time = ++frame * Time.deltaTime;

			foreach (var script in Live().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			Physics.Step();
			foreach (var script in Live().Where(s => s.started)) Call(script, "Update");
			foreach (var routine in routines.ToList())
			{
				if (routine.owner.destroyed || !routine.owner.gameObject.inPlay) routines.Remove(routine);
				else if (Time.time >= routine.wake) Resume(routine);
			}
			Drawn.Clear();
			foreach (var script in Live().Where(s => s.started).OrderByDescending(s => s.guiDepth))
			{
				GUI.depth = 0;
				Call(script, "OnGUI");
				script.guiDepth = GUI.depth;
			}

			foreach (var (obj, at) in doomed.ToList().Where(d => d.at <= Time.time))
			{
				if (obj is GameObject gone) Remove(gone);
				else if (obj is Component part) Remove(part);
			}
			doomed.RemoveAll(d => d.at <= Time.time);
			LoadPending();
		}

		static List<MonoBehaviour> Live() => scripts.Where(s => !s.destroyed && s.gameObject.inPlay).ToList();

		/// <summary>Ends every root object not kept by DontDestroyOnLoad, then builds the scene and awakes it.</summary>
		static void LoadPending()
		{
			if (!(pendingScene is int scene)) return;
			foreach (var root in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(root);
			held = new List<MonoBehaviour>();
			builders.Last(b => b.Key <= scene).Value();
			var built = held;
			held = null;
			pendingScene = null;
			Write($"scene {scene} loaded");
			foreach (var script in built) Awake(script);
		}

		static void Remove(GameObject gone)
		{
			if (gone.destroyed) return;
			foreach (var child in gone.transform.children.ToList()) Remove(child.gameObject);
			gone.transform.parent = null;
			foreach (var part in gone.components.ToList()) Remove(part);
			gone.destroyed = true;
			objects.Remove(gone);
		}

		static void Remove(Component part)
		{
			part.destroyed = true;
			part.gameObject.components.Remove(part);
			if (part is MonoBehaviour script) scripts.Remove(script);
		}

		internal static void Added(MonoBehaviour script)
		{
			scripts.Add(script);
			if (held != null) held.Add(script);
			else Awake(script);
		}

		static void Awake(MonoBehaviour script)
		{
			if (script.gameObject.inPlay) Call(script, "Awake");
		}

		/// <summary>
		/// Clones the object with its components and children as "name(Clone)", copies the components'
		/// public fields with references to the original's own parts pointed at the clone's, then awakes it.
		/// </summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var outer = held;
			held = new List<MonoBehaviour>();
			var map = new Dictionary<Object, Object>();
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			(copy.transform.position, copy.transform.rotation) = (position, rotation);
			foreach (var (from, to) in map.Where(pair => pair.Key is Component && !(pair.Key is Transform)))
				foreach (var field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					var value = field.GetValue(from);
					field.SetValue(to, value is Object own && map.TryGetValue(own, out var mine) ? mine : value);
				}
			var cloned = held;
			held = outer;
			foreach (var script in cloned) Awake(script);
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			copy.transform.parent = parent;
			(copy.transform.localPosition, copy.transform.localRotation) = (source.transform.localPosition, source.transform.localRotation);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var part in source.components.Where(c => !(c is Transform)))
				map[part] = copy.AddComponent(part.GetType());
			foreach (var child in source.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Calls the named method, found on the most derived type first; where it returns IEnumerator
		/// the result runs as a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour script, string name, object value = null)
		{
			if (script.destroyed) return;
			var key = (script.GetType(), name);
			if (!messages.TryGetValue(key, out var method))
			{
				for (var type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = method;
			}
			if (method == null) return;
			object result;
			try
			{
				result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator steps) StartCoroutine(script, steps);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Resume(routine);
		}

		/// <summary>Runs to the next yield: null waits for the next frame, WaitForSeconds for its time.</summary>
		static void Resume(Routine routine)
		{
			if (!routine.steps.MoveNext())
				routines.Remove(routine);
			else
				routine.wake = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds - 0.001f : 0.001f);
		}
	}
}
