// Stand-in for the Unity engine: the static services that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key, string defaultValue = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteKey (string key) { values.Remove (key); }
		public static void DeleteAll () { values.Clear (); }
		public static void Save () { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame; the last request of a frame wins.</summary>
		public static void LoadLevel (string name) { Host.pendingLoad = name; }
		public static void LoadLevel (int index) { Host.pendingLoad = Host.SceneName (index); }
		public static void Quit () { Debug.Log ("quit"); Host.HasQuit = true; }
		public static void OpenURL (string url) { Debug.Log ("open url " + url); }
	}

	/// <summary>The host taps objects and presses keys; see Host.Tap and Host.Key.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool mouseDown;
		internal static KeyCode keyDown, keyUp;

		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && keyDown == key; }
		public static bool GetKeyUp (KeyCode key) { return key != KeyCode.None && keyUp == key; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
	}

	public static class Time
	{
		public const float frameTime = 1f / 60f;
		public static float timeScale = 1;
		/// <summary>One frame (1/60 s) times the time scale.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>
	/// Rays are not traced: a raycast hits the collider of the object the host last tapped while that
	/// object is active. Rigidbodies fall and collide in Step.
	/// </summary>
	public static class Physics
	{
		public static readonly Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			GameObject tapped = Host.tapped;
			if (!tapped || !tapped.activeInHierarchy || !tapped.GetComponent<Collider> ())
				return false;
			hitInfo.collider = tapped.GetComponent<Collider> ();
			hitInfo.point = tapped.transform.position;
			return true;
		}

		internal static void Step (float dt)
		{
			GameObject[] all = Host.world.ToArray ();
			List<GameObject> movers = new List<GameObject> ();
			foreach (GameObject go in all)
				if (go.activeInHierarchy && go.GetComponent<Rigidbody> ())
					movers.Add (go);
			foreach (GameObject go in movers) {
				Rigidbody rb = go.GetComponent<Rigidbody> ();
				rb.velocity += (gravity + rb.force / rb.mass) * dt;
				rb.force = Vector3.zero;
				go.transform.position += rb.velocity * dt;
			}
			foreach (GameObject go in movers) {
				Rigidbody rb = go.GetComponent<Rigidbody> ();
				foreach (GameObject other in all) {
					Collider col = other.GetComponent<Collider> ();
					if (other == go || !col || !other.activeInHierarchy || !go.activeInHierarchy)
						continue;
					bool inside = col.Contains (go.transform.position);
					if (inside && !rb.touching.Contains (col)) {
						rb.touching.Add (col);
						Host.SendTo (go, "OnCollisionEnter", new Collision (other));
						Host.SendTo (other, "OnCollisionEnter", new Collision (go));
					} else if (!inside) {
						rb.touching.Remove (col);
					}
				}
			}
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>The upper bound is excluded, as in Unity's int overload.</summary>
		public static int Range (int min, int max) { return max > min ? generator.Next (min, max) : min; }
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("error: " + message); }
		public static void DrawLine (Vector3 start, Vector3 end) { }
	}

	public static class Resources
	{
		/// <summary>A blank placeholder clip of that name: the game's sounds are not shipped.</summary>
		public static Object Load (string path) { return new AudioClip { name = path }; }
	}
}
