// Stand-in for the Unity engine: objects, components, transforms, messages and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's null: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Identity only here; Unity's Equals, like ==, also treats a destroyed object as equal to
		/// null.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Copies the whole hierarchy of the original with its components and field values;
		// references inside the copy point into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneTree(source, null, map, pairs);
			foreach (var pair in pairs)
				CopyFields(pair.Key, pair.Value, map);
			foreach (var pair in pairs)
				pair.Value.Cloned();
			copy.name = source.name + "(Clone)";
			// A copy of an object under a prefab root is made active even when the source is
			// inactive, whereas Unity gives the copy the source's own active state.
			copy.active = source.Root.prefab || source.active;
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			copy.Wake();
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag };
			copy.active = source.active;
			copy.transform.SetParentLocal(parent);
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component n = copy.transform;
				if (!(c is Transform))
				{
					n = (Component)Activator.CreateInstance(c.GetType());
					n.go = copy;
					copy.components.Add(n);
				}
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		// Scripts keep their public fields; the engine's own components keep all but [NonSerialized].
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || (!engine && !f.IsPublic))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			if (array == null)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Host.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.Root.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = new Transform { go = this };
			components.Add(transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }
		// In the frame loop: active, not destroyed, and not part of a prefab.
		internal bool live { get { return !destroyed && activeInHierarchy && !Root.prefab; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// This only sets the flag and runs any pending Awake; Unity also calls OnEnable or
		/// OnDisable on the scripts, which never happens here.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		/// <summary>
		/// A name containing '/' is matched as one whole name here, where Unity reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in all)
				if (go.live && go.name == name)
					return go;
			return null;
		}

		// Awake runs once, when a component's object is in the frame loop.
		internal void Wake()
		{
			if (!live)
				return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken && !mb.destroyed)
				{
					mb.awoken = true;
					mb.Run("Awake", null);
				}
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Wake();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName, object value)
		{
			bool found = Deliver(methodName, value);
			foreach (Transform child in transform.children.ToArray())
				found |= child.gameObject.Broadcast(methodName, value);
			return found;
		}

		// Calls the method on every MonoBehaviour of a live object, enabled or not.
		internal bool Deliver(string methodName, object value)
		{
			if (!live)
				return false;
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || MonoBehaviour.Find(mb.GetType(), methodName) == null)
					continue;
				found = true;
				IEnumerator routine = mb.Call(methodName, value) as IEnumerator;
				if (routine != null)
					mb.StartCoroutine(routine);
			}
			return found;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Camera camera { get { return go.camera; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value) { go.BroadcastMessage(methodName, value); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }

		// Lets a copy made by Instantiate take its own share of state.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Start(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Call(methodName, null));
		}

		// The script's method of that name, of any access, declared on the script or a base.
		internal static MethodInfo Find(Type type, string methodName)
		{
			string key = type.FullName + ":" + methodName;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == methodName && candidate.GetParameters().Length <= 1 && (m == null || candidate.GetParameters().Length == 1))
						m = candidate;
			return methods[key] = m;
		}

		internal object Call(string methodName, object value)
		{
			MethodInfo m = Find(GetType(), methodName);
			if (m == null)
				return null;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new[] { value == null && p.IsValueType ? Activator.CreateInstance(p) : value };
			}
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// An engine callback: an exception is logged, as the engine does, and the frame goes on.
		internal void Run(string methodName, object value)
		{
			try
			{
				IEnumerator routine = Call(methodName, value) as IEnumerator;
				if (routine != null)
					StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
			}
		}
	}

	public sealed class Transform : Component
	{
		Vector3 local, localEuler, scale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		// Parent rotation and scale are not applied: a position is the parent's plus the local one.
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = Wrap(value); } }
		public Vector3 eulerAngles
		{
			// World angles are the parent's and the local Euler angles added axis by axis, whereas
			// Unity composes the two rotations; the results agree only in simple cases, such as
			// turns about one shared axis.
			get { return parentTransform == null ? localEuler : Wrap(parentTransform.eulerAngles + localEuler); }
			set { localEuler = Wrap(parentTransform == null ? value : value - parentTransform.eulerAngles); }
		}
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		// Keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// World scale is not kept: localScale stays as it was, whereas Unity rescales the
				// child so its world scale is unchanged.
				Vector3 p = position, e = eulerAngles;
				SetParentLocal(value);
				position = p;
				eulerAngles = e;
				go.Wake();
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		/// <summary>
		/// This adds to the local Euler angles axis by axis, whereas Unity turns about the object's
		/// own axes with quaternions, so results can differ once more than one axis turns.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { localEulerAngles = localEuler + new Vector3(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEuler + eulerAngles; }

		// src/ moves only in world space.
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }

		static float Wrap(float a)
		{
			a %= 360f;
			if (a < 0)
				a += 360f;
			return a >= 360f ? 0 : a;
		}
		static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
	}
}
