// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms,
// with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False for null and for destroyed objects, as in Unity.</summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		/// <summary>
		/// The copy keeps the original's name, unlike Unity, which appends "(Clone)" to the name of
		/// the instantiated object.
		/// </summary>
		public static Object Instantiate (Object original) { return Host.Clone (original, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone (original, position, rotation);
		}

		public static void Destroy (Object obj) { Host.QueueDestroy (obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// Any object marks its whole root as kept, unlike Unity, which only keeps root objects
			// or components on root objects and warns otherwise.
			go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Host.world)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !c.destroyed)
							return (T)(Object)c;
			return null;
		}

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }

		/// <summary>
		/// Gives the bare name, unlike Unity, which appends the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool selfActive = true, kept, inWorld;
		readonly Transform ownTransform;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }

		/// <summary>A new object joins the loaded scene, active, at the origin.</summary>
		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new Transform ();
			ownTransform.owner = this;
			components.Add (ownTransform);
			Host.Join (this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		[Obsolete ("use activeInHierarchy")]
		public bool active { get { return activeInHierarchy; } }

		public void SetActive (bool value)
		{
			selfActive = value;
			if (value)
				Host.Awaken (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add ((T)(object)c);
			return found.ToArray ();
		}

		/// <summary>This object's and its active descendants' components of type T.</summary>
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		/// <summary>The component joins at once; in a running scene an active object's behaviour gets Awake now.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.owner = this;
			components.Add (c);
			Host.Awaken (this);
			return c;
		}

		/// <summary>
		/// The name is matched whole, unlike Unity, where a '/' in the name makes it a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Host.world)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>Scripts' base class; the engine finds their message methods (Awake, Start, Update, ...) by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { Host.AddTimer (this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.AddTimer (this, methodName, time, repeatRate); }
		public void StartCoroutine (IEnumerator routine) { Host.StartCoroutine (this, routine); }

		public static void print (object message) { Debug.Log (message); }
	}

	/// <summary>World position is the parent's position plus the local position; parents do not rotate or scale children.</summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		Vector3 angles;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Kept between 0 and 360 degrees, as Unity reports them.</summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = angles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		static float Wrap (float degrees)
		{
			degrees %= 360f;
			return degrees < 0 ? degrees + 360f : degrees;
		}

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public void SetParent (Transform newParent) { parent = newParent; }

		/// <summary>
		/// Moves along world axes, unlike Unity, where this overload moves along the object's own
		/// axes.
		/// </summary>
		public void Translate (float x, float y, float z) { position += new Vector3 (x, y, z); }
		public void Rotate (Vector3 eulers) { eulerAngles = angles + eulers; }
		public void Rotate (float xAngle, float yAngle, float zAngle) { Rotate (new Vector3 (xAngle, yAngle, zAngle)); }
		/// <summary>
		/// relativeTo is ignored; like the overloads above, it adds to the Euler angles, unlike
		/// Unity, which composes rotations and treats Space.World differently from Space.Self.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate (new Vector3 (xAngle, yAngle, zAngle)); }
	}
}
