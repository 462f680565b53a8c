// Stand-in for Unity's object model: GameObject, Component, Transform, Behaviour, MonoBehaviour and
// the plain components the scripts use. Messages and frames are run by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get => mName; set => mName = value; }

		/// <summary>Destroys a GameObject at the end of the frame.</summary>
		public static void Destroy (Object obj) { if (obj is GameObject go) Engine.doomed.Add(go); }

		/// <summary>Keeps a root object through scene loads.</summary>
		public static void DontDestroyOnLoad (Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool mActive = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => mActive;
		public bool activeInHierarchy => mActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Sends OnEnable (and a first Awake) or OnDisable to the scripts whose objects change state.</summary>
		public void SetActive (bool value)
		{
			if (value == mActive) return;
			bool was = activeInHierarchy;
			mActive = value;
			if (was != activeInHierarchy && !Engine.building) Engine.Activated(this, value);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default;
		}

		public T[] GetComponents<T> () => components.OfType<T>().ToArray();

		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy && !Engine.building) Engine.Wake(m);
			return c;
		}

		public static GameObject Find (string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	/// <summary>Position and rotation are local to the parent; the world values compose with the parent's (scale aside).</summary>
	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform () { }

		/// <summary>Setting the parent keeps the local values.</summary>
		public Transform parent
		{
			get => mParent;
			set { mParent?.children.Remove(this); mParent = value; value?.children.Add(this); }
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public Vector3 position
		{
			get => mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition;
			set => localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
		}

		public Quaternion rotation
		{
			get => mParent == null ? localRotation : mParent.rotation * localRotation;
			set => localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Translate (Vector3 translation) => position += rotation * translation;
		public void Rotate (Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public Vector3 InverseTransformDirection (Vector3 direction) => Quaternion.Inverse(rotation) * direction;
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		/// <summary>Sends OnEnable or OnDisable to a script on an active object.</summary>
		public bool enabled
		{
			get => mEnabled;
			set
			{
				if (value == mEnabled) return;
				mEnabled = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the named method after time seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, left = time });

		/// <summary>Calls the named method after time seconds, then every repeatRate seconds.</summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, left = time, rate = repeatRate });

		public static void print (object message) => Debug.Log(message);
	}

	/// <summary>Unless kinematic, each fixed step adds gravity and the given forces (unit mass) to velocity, and velocity to position.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		Vector3 mForce;

		public void AddForceAtPosition (Vector3 force, Vector3 position) => mForce += force;

		internal void Step (float dt)
		{
			if (!isKinematic)
			{
				velocity += (Physics.gravity + mForce) * dt;
				transform.position += velocity * dt;
			}
			mForce = Vector3.zero;
		}
	}

	/// <summary>No shape: contacts are sent by the host.</summary>
	public class Collider : Component { }

	public class Collision { }

	/// <summary>A perspective view through the transform: field of view 60 on a fixed 800 by 600 screen.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();

		public Ray ScreenPointToRay (Vector3 position)
		{
			float t = MathF.Tan(30f * Mathf.Deg2Rad);
			Vector3 d = new Vector3((position.x - 400f) / 300f * t, (position.y - 300f) / 300f * t, 1f);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	/// <summary>Remembers the clip last played; nothing moves.</summary>
	public class Animation : Behaviour
	{
		public string clip = "";
		public bool isPlaying;

		public bool Play () { isPlaying = true; return true; }
		public bool Play (string animation) { clip = animation; return Play(); }
	}

	public class AudioClip : Object { }

	/// <summary>There is no sound device: nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) { }
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent (Type requiredComponent) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
	public class HideInInspector : Attribute { }
}
