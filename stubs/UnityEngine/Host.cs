// Stand-in for the Unity player's side of the engine: the scene list, the frame loop with the
// behaviours' life cycle, scaled-time invokes and coroutines, and the taps and keys of a user. The
// example program and the tests drive the game through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
			public int frame;
		}

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		/// <summary>Every object of the loaded scene and every kept one; prefabs are not here.</summary>
		internal static readonly List<GameObject> world = new List<GameObject> ();
		static readonly List<Object> doomed = new List<Object> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static bool building;
		static double now;
		static int frameCount;
		internal static string pendingLoad;
		internal static GameObject tapped;

		/// <summary>Set by Application.Quit.</summary>
		public static bool HasQuit;
		/// <summary>Exceptions thrown by scripts: logged, and the frame goes on, as in Unity.</summary>
		public static readonly List<string> Errors = new List<string> ();

		/// <summary>Registers a scene in build order; its builder makes the scene's objects.</summary>
		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		internal static string SceneName (int index) { return index >= 0 && index < scenes.Count ? scenes [index].Key : "#" + index; }

		public static IEnumerable<GameObject> ActiveObjects {
			get {
				foreach (GameObject go in world.ToArray ())
					if (go.activeInHierarchy)
						yield return go;
			}
		}

		/// <summary>Destroys every object, kept ones too, and clears time, prefs, input and errors; scenes stay registered.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in world.ToArray ())
				DestroyNow (go);
			doomed.Clear ();
			timers.Clear ();
			routines.Clear ();
			pendingLoad = null;
			tapped = null;
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = KeyCode.None;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll ();
			AudioListener.volume = 1;
			Screen.width = 1280;
			Screen.height = 720;
			HasQuit = false;
			Errors.Clear ();
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// Switches scene now: destroys every object not kept by DontDestroyOnLoad, builds the scene,
		/// runs Awake, then OnLevelWasLoaded on every behaviour. An unknown scene logs an error and stays.
		/// </summary>
		public static bool Load (string name)
		{
			int index = scenes.FindIndex (s => s.Key == name);
			if (index < 0) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it is not in the scene list");
				return false;
			}
			foreach (GameObject go in world.ToArray ())
				if (!go.transform.root.gameObject.kept)
					DestroyNow (go);
			tapped = null;
			building = true;
			try {
				scenes [index].Value ();
			} finally {
				building = false;
			}
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			foreach (GameObject go in world.ToArray ())
				Awaken (go);
			Send ("OnLevelWasLoaded", false, index);
			return true;
		}

		/// <summary>
		/// One frame of 1/60 s: due Starts, FixedUpdate and the physics step while the time scale is above
		/// 0, the user's input, Update, the animators, due invokes and coroutines, then destroys and a
		/// requested scene load.
		/// </summary>
		public static void Frame (Action input = null)
		{
			frameCount++;
			Time.deltaTime = Time.frameTime * Time.timeScale;
			now += Time.deltaTime;
			RunStarts ();
			if (Time.timeScale > 0) {
				Send ("FixedUpdate", true);
				Physics.Step (Time.deltaTime);
			}
			if (input != null)
				Guard ("input", input);
			if (Input.mouseDown && tapped)
				SendTo (tapped, "OnMouseDown");
			Send ("Update", true);
			foreach (GameObject go in ActiveObjects) {
				Animator animator = go.GetComponent<Animator> ();
				if (animator && animator.enabled)
					animator.Advance (Time.deltaTime);
			}
			RunTimers ();
			foreach (Object o in doomed.ToArray ())
				DestroyNow (o);
			doomed.Clear ();
			Input.mouseDown = false;
			Input.keyUp = Input.keyDown;
			Input.keyDown = KeyCode.None;
			if (pendingLoad != null) {
				string name = pendingLoad;
				pendingLoad = null;
				Load (name);
			}
		}

		/// <summary>Runs frames for that many seconds at 60 frames a second (at least one frame).</summary>
		public static void Run (float seconds)
		{
			int frames = Math.Max (1, (int)Math.Round (seconds * 60));
			for (int i = 0; i < frames && !HasQuit; i++)
				Frame ();
		}

		/// <summary>
		/// A frame in which the user taps the object: the mouse goes down at the centre of its GUITexture
		/// when it has one, raycasts hit its collider, and its behaviours get OnMouseDown. False when no
		/// such object is active, or when its GUITexture is off screen.
		/// </summary>
		public static bool Tap (GameObject go)
		{
			if (!go || !go.activeInHierarchy)
				return false;
			GUITexture texture = go.GetComponent<GUITexture> ();
			if (texture) {
				Vector3 centre = texture.GetScreenRect ().center;
				if (centre.x < 0 || centre.x >= Screen.width || centre.y < 0 || centre.y >= Screen.height)
					return false;
				Input.mousePosition = centre;
			}
			tapped = go;
			Input.mouseDown = true;
			Frame ();
			return true;
		}

		public static bool Tap (string name) { return Tap (GameObject.Find (name)); }

		/// <summary>A frame in which the key goes down; it reads as up on the next frame.</summary>
		public static void Key (KeyCode key)
		{
			Input.keyDown = key;
			Frame ();
		}

		/// <summary>
		/// A UI button's click, "Type.Method": a frame that calls that public method of the first active,
		/// enabled behaviour of that type. False when there is none.
		/// </summary>
		public static bool Click (string typeAndMethod)
		{
			string[] parts = typeAndMethod.Split ('.');
			if (parts.Length != 2)
				return false;
			foreach (GameObject go in ActiveObjects)
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b && b.enabled && b.GetType ().Name == parts [0]) {
						MethodInfo m = b.GetType ().GetMethod (parts [1], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
						if (m == null)
							return false;
						Frame (() => m.Invoke (b, null));
						return true;
					}
				}
			return false;
		}

		/// <summary>Takes the object and its children out of the scene: a prefab, never found or updated, that scripts instantiate.</summary>
		public static GameObject MakePrefab (GameObject go)
		{
			world.Remove (go);
			go.inWorld = false;
			foreach (Transform child in go.transform.children)
				MakePrefab (child.gameObject);
			return go;
		}

		internal static void Join (GameObject go)
		{
			world.Add (go);
			go.inWorld = true;
		}

		/// <summary>Awake for the active, not yet awoken behaviours of an object in a running scene.</summary>
		internal static void Awaken (GameObject go)
		{
			if (building || !go.inWorld || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken && !b.destroyed) {
					b.awoken = true;
					Call (b, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Awaken (child.gameObject);
		}

		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (source, copies);
			foreach (Object o in copies.Values)
				if (o is Component && !(o is Transform))
					Relink (o, copies);
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			Awaken (copy);
			return component != null ? copies [component] : copy;
		}

		static GameObject CopyTree (GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				Component c2 = (Component)c.ShallowCopy ();
				c2.owner = copy;
				MonoBehaviour b = c2 as MonoBehaviour;
				if (b != null)
					b.awoken = b.started = false;
				Rigidbody rb = c2 as Rigidbody;
				if (rb != null)
					rb.touching = new List<Collider> ();
				copy.components.Add (c2);
				copies [c] = c2;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CopyTree (child.gameObject, copies);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy.transform);
			}
			return copy;
		}

		/// <summary>Points the copy's references to parts of the original at the copy's own parts, as Unity does.</summary>
		static void Relink (Object copy, Dictionary<Object, Object> copies)
		{
			for (Type t = copy.GetType (); t != typeof (Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (copy);
					Object o = value as Object;
					if (o != null && copies.ContainsKey (o)) {
						f.SetValue (copy, copies [o]);
					} else if (value is Object[]) {
						Object[] items = (Object[])((Object[])value).Clone ();
						for (int i = 0; i < items.Length; i++)
							if (items [i] != null && copies.ContainsKey (items [i]))
								items [i] = copies [items [i]];
						f.SetValue (copy, items);
					}
				}
		}

		internal static void QueueDestroy (Object o)
		{
			if (!ReferenceEquals (o, null))
				doomed.Add (o);
		}

		static void DestroyNow (Object o)
		{
			Component c = o as Component;
			if (c != null) {
				if (!(c is Transform) && !c.destroyed) {
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
						Call ((MonoBehaviour)c, "OnDestroy");
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				}
				return;
			}
			GameObject go = o as GameObject;
			if (go == null || go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyNow (child.gameObject);
			foreach (Component part in go.components.ToArray ()) {
				MonoBehaviour b = part as MonoBehaviour;
				if (b != null && b.awoken)
					Call (b, "OnDestroy");
			}
			go.destroyed = true;
			foreach (Component part in go.components)
				part.destroyed = true;
			world.Remove (go);
			go.inWorld = false;
			if (go.transform.parentTransform != null)
				go.transform.parentTransform.children.Remove (go.transform);
		}

		static void RunStarts ()
		{
			bool again = true;
			while (again) {
				again = false;
				foreach (GameObject go in ActiveObjects)
					foreach (Component c in go.components.ToArray ()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && b.awoken && !b.started && b.enabled && !b.destroyed) {
							b.started = true;
							again = true;
							Call (b, "Start");
						}
					}
			}
		}

		static void Send (string message, bool startedOnly, params object[] args)
		{
			foreach (GameObject go in ActiveObjects)
				SendTo (go, message, startedOnly, args);
		}

		internal static void SendTo (GameObject go, string message, params object[] args) { SendTo (go, message, false, args); }

		static void SendTo (GameObject go, string message, bool startedOnly, object[] args)
		{
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.enabled && !b.destroyed && go.activeInHierarchy && (b.started || !startedOnly))
					Call (b, message, args);
			}
		}

		static MethodInfo Find (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue (key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= 1)
						found = m;
			methods [key] = found;
			return found;
		}

		/// <summary>Calls a message method by name, private ones too; a method taking one parameter gets the first argument.</summary>
		static void Call (MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Find (b.GetType (), name);
			if (m == null)
				return;
			object[] passed = m.GetParameters ().Length == 0 ? null : new object[] { args.Length > 0 ? args [0] : null };
			object result = null;
			Guard (b.GetType ().Name + "." + name, () => result = m.Invoke (b, passed));
			if (result is IEnumerator)
				StartCoroutine (b, (IEnumerator)result);
		}

		static void Guard (string where, Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				string message = where + ": " + cause.GetType ().Name + ": " + cause.Message;
				Errors.Add (message + "\n" + cause.StackTrace);
				Debug.LogError (message);
			}
		}

		internal static void AddTimer (MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add (new Timer { owner = owner, method = method, due = now + delay, repeat = repeat });
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step (r))
				routines.Add (r);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Step (Routine r)
		{
			bool more = false;
			Guard (r.owner.GetType ().Name + " coroutine", () => more = r.steps.MoveNext ());
			if (!more)
				return false;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = now + (wait != null ? wait.seconds : 0);
			r.frame = frameCount;
			return true;
		}

		/// <summary>Due invokes and coroutines, by scaled time; those of destroyed behaviours drop.</summary>
		static void RunTimers ()
		{
			const double slack = 1e-6;
			foreach (Timer t in timers.ToArray ()) {
				if (t.owner.destroyed) {
					timers.Remove (t);
				} else if (now + slack >= t.due) {
					if (t.repeat < 0)
						timers.Remove (t);
					else
						t.due += t.repeat;
					Call (t.owner, t.method);
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
				} else if (now + slack >= r.due && frameCount > r.frame) {
					if (!Step (r))
						routines.Remove (r);
				}
			}
		}
	}
}
