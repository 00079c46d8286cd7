// Stand-in for the Unity engine: the built-in components that the game's scripts use. Nothing here
// draws or plays sound; each keeps the values that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A 2D image placed in viewport units by its transform's position, sized by pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>The camera tagged "MainCamera" is Camera.main. Rays are not traced: see Physics.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject go in Host.world)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera> ())
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position) { return new Ray (transform.position, Vector3.forward); }
	}

	/// <summary>A box centred on its object's position, as large as the object's scale.</summary>
	public class Collider : Component
	{
		internal bool Contains (Vector3 point)
		{
			Vector3 c = transform.position, half = transform.localScale / 2;
			return System.Math.Abs (point.x - c.x) <= half.x && System.Math.Abs (point.y - c.y) <= half.y && System.Math.Abs (point.z - c.z) <= half.z;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision (GameObject other) { gameObject = other; }
	}

	/// <summary>Falls under gravity and takes AddForce each physics step (see Physics).</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		internal Vector3 force;
		internal List<Collider> touching = new List<Collider> ();

		public void AddForce (Vector3 f) { force += f; }
	}

	/// <summary>
	/// Plays states of a controller that the host gives it: a list of states (the first is the starting
	/// one), a trigger to state table and one length in seconds for every state.
	/// </summary>
	public class Animator : Behaviour
	{
		string[] states = new string[0];
		Dictionary<string, string> triggers = new Dictionary<string, string> ();
		float stateLength = 1;
		string current;
		internal float normalizedTime;

		public void SetController (string[] stateNames, Dictionary<string, string> triggerToState, float lengthSeconds)
		{
			states = stateNames;
			triggers = triggerToState;
			stateLength = lengthSeconds;
			current = states.Length > 0 ? states [0] : null;
			normalizedTime = 0;
		}

		public void SetTrigger (string name)
		{
			if (triggers.ContainsKey (name)) {
				current = triggers [name];
				normalizedTime = 0;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (current, normalizedTime); }

		internal void Advance (float deltaTime) { normalizedTime += deltaTime / stateLength; }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public readonly float normalizedTime;

		public AnimatorStateInfo (string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }
		public bool IsName (string name) { return state == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		/// <summary>Prints "sound &lt;clip name&gt;" while the listener's volume is above zero.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0 && clip)
				Debug.Log ("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
