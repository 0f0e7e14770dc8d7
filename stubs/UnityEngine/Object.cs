// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform): not
// Unity itself, only a plain engine that lets the game's scripts run, with no renderer behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		internal bool dontDestroy;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Unity's ToString adds the type in brackets after the name; this stub gives the name
		/// alone.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Copy(original, null, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Copy(original, position, rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.destroyQueue.Add((obj, Engine.clock + t)); }

		public static void DontDestroyOnLoad(Object obj) { obj.dontDestroy = true; }

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool active)
		{
			this.name = name;
			this.active = active;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, was);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.scripts.Add(mb);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && c is MonoBehaviour mb) Engine.Wake(mb);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(mb, methodName);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public void BroadcastMessage(string methodName)
		{
			if (!activeInHierarchy) return;
			// Unity's BroadcastMessage requires a receiver by default and logs an error when none
			// exists; this stub never reports a missing receiver.
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(mb, methodName);
			foreach (var child in transform.children.ToArray())
				child.gameObject.BroadcastMessage(methodName);
		}

		/// <summary>
		/// Any tag is accepted and an unknown one gives an empty array, whereas Unity throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	/// <summary>
	/// A child's world position is its parent's plus its localPosition; parents' rotation and scale
	/// are not applied.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Unity refuses a parent that is the object itself or one of its children.
				for (var t = value; t != null; t = t.parentTransform)
					if (t == this) return;
				bool was = gameObject.activeInHierarchy;
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				Engine.ActiveChanged(gameObject, was);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
