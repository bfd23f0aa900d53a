// Stands in for the Unity engine (UnityEngine): the objects, components and behaviours of a level.
// Only what the game's scripts use, and what a host needs to build a level; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal bool live;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			Transform t = c as Transform;
			if (t != null && transform != null)
			{
				Transform parent = transform.parent;
				transform.parent = null;
				t.parent = parent;
				t.localPosition = transform.localPosition;
				components.Remove(transform);
			}
			if (t != null)
				transform = t;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && Engine.awake)
				Engine.Wake(this);
			// Deactivating sends no OnDisable, unlike Unity; it only clears the live marks so a
			// later activation sends OnEnable again.
			if (!activeInHierarchy)
				foreach (GameObject o in Engine.Tree(this))
					o.live = false;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Adds parent positions only, leaving out the parent rotation and scale that Unity's
			// world position includes.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-(float)Math.Atan2(d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class RectTransform : Transform { }

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// Records that it plays; there is no picture.
	public class Animation : Component
	{
		public bool isPlaying;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// isPlaying stays true once set, while Unity's turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }

		public AnimationState this[string name]
		{
			get
			{
				// Any name gets a state here, while Unity gives null for a clip the animation
				// doesn't have.
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	// Records that it plays; there is no sound.
	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>
		/// Stays playing for good; Unity's isPlaying turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Sprite : Object { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
