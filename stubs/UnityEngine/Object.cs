// Stand-in for the Unity engine, headless (no rendering, no sound): Object, GameObject, the
// component types and Transform, with Instantiate, Destroy and the scripts' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Headless;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		[NonSerialized] internal int id = ++nextId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return id; }

		// Unity's equality: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Instantiate(original, position, rotation, null);
		}

		/// <summary>
		/// Copies the whole hierarchy with its components' serialized fields; references inside the
		/// copy point at the copy. Awake runs before this returns.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Cloner.Clone(source, map);
			copy.name = source.name + "(Clone)";
			if (parent != null)
				copy.transform.SetParent(parent, false);
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			Player.Spawn(copy);
			return (T)map[original];
		}

		/// <summary>Takes effect at the end of the frame, children included.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Player.pendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool selfActive = true, live, keep;
		[NonSerialized] Transform trans;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.Attach(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return selfActive && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			selfActive = value;
			if (value && live)
				Player.AwakeAll(this);
		}

		/// <summary>Adds a component; on a live, active object its Awake runs at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.Attach(this);
			if (live)
			{
				Player.components.Add(c);
				if (activeInHierarchy)
					Player.Awake(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			var found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>Own components first, then the children's depth first; active objects only.</summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			if (!go.selfActive || go.destroyed)
				return;
			foreach (Component c in go.components)
				if (c is T t && !c.destroyed)
					found.Add(t);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.AllObjects())
				if (go.name == name)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Player.AllObjects())
				if (go.tag == tag)
					found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		[NonSerialized] internal bool awoken, started;

		internal void Attach(GameObject go)
		{
			owner = go;
			go.components.Add(this);
		}

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now; `yield return null` resumes it next frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine, frame = Time.frameCount };
			if (routine.MoveNext())
				Player.coroutines.Add(co);
			return co;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		[NonSerialized] Vector3 localPos;
		[NonSerialized] float localAngle;
		[NonSerialized] public Vector3 localScale = Vector3.one;

		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Keeps the local position, rotation and scale, so the child follows its new parent.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		float worldAngle { get { return localAngle + (parent == null ? 0 : parent.worldAngle); } }

		public Quaternion rotation
		{
			get { return new Quaternion(worldAngle); }
			set { localAngle = value.z - (parent == null ? 0 : parent.worldAngle); }
		}

		public Vector3 lossyScale
		{
			get
			{
				if (parent == null)
					return localScale;
				Vector3 p = parent.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPos : parent.TransformPoint(localPos); }
			set { localPos = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		Vector3 TransformPoint(Vector3 local)
		{
			Vector3 s = lossyScale;
			Vector3 turned = Turn(new Vector3(local.x * s.x, local.y * s.y, local.z * s.z), worldAngle);
			return position + turned;
		}

		Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 s = lossyScale;
			Vector3 d = Turn(world - position, -worldAngle);
			return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
			return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
		}

		/// <summary>Moves along the object's own axes, as Unity's Space.Self.</summary>
		public void Translate(float x, float y, float z)
		{
			position += Turn(new Vector3(x, y, z), worldAngle);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localAngle += zAngle;
		}

		internal void CopyFrom(Transform source)
		{
			localPos = source.localPos;
			localAngle = source.localAngle;
			localScale = source.localScale;
		}
	}

	/// <summary>Copies a hierarchy as Instantiate does.</summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var pairs = new List<(Component, Component)>();
			GameObject copy = CopyTree(source, null, map, pairs);
			foreach (var (from, to) in pairs)
				CopyFields(from, to, map);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.selfActive = source.selfActive;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.CopyFrom(source.transform);
			if (parent != null)
				go.transform.SetParent(parent, false);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(go);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static readonly Assembly engine = typeof(Object).Assembly;

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly)
						continue;
					// Unity serializes a script's public and [SerializeField] fields; the engine's own
					// components keep all their settings.
					if (t.Assembly != engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField)))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				if (a.Rank == 1 && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < a.Length; i++)
						copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
