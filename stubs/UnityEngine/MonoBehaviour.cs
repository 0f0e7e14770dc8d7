// Stand-in for Unity's MonoBehaviour and the engine's frame loop: not Unity itself. Messages are
// found by name, coroutines and Invokes run in game time, and a frame runs Start, FixedUpdate,
// physics, Update, the due Invokes and coroutines, then the due destroys, and saves PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal readonly List<Routine> routines = new List<Routine>();
		internal readonly List<Invocation> invokes = new List<Invocation>();

		internal class Routine { public IEnumerator body; public string name; public double resumeAt; public long resumeFrame; public bool stopped; }
		internal class Invocation { public string name; public double due; public float repeat; }

		public void StartCoroutine(string methodName)
		{
			var m = Engine.Find(GetType(), methodName, Type.EmptyTypes);
			Run(new Routine { body = (IEnumerator)m.Invoke(this, null), name = methodName });
		}

		public void StartCoroutine(IEnumerator routine) { Run(new Routine { body = routine }); }

		void Run(Routine r)
		{
			routines.Add(r);
			Engine.Step(this, r);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var r in routines.Where(r => r.name == methodName)) r.stopped = true;
			routines.RemoveAll(r => r.stopped);
		}

		public void StopAllCoroutines()
		{
			foreach (var r in routines) r.stopped = true;
			routines.Clear();
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { name = methodName, due = Engine.clock + time, repeat = repeatRate });
		}

		public void CancelInvoke() { invokes.Clear(); }

		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.name == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
		internal static double clock;
		internal static long frame;
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, Type[] args)
		{
			var key = (type, name, args.Length == 0 ? null : args[0]);
			if (methods.TryGetValue(key, out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
			return methods[key] = m;
		}

		/// <summary>Calls the named message on a script, if it has one; an exception is logged, as Unity does.</summary>
		internal static bool Call(MonoBehaviour mb, string name, Type argType = null, object arg = null)
		{
			var m = Find(mb.GetType(), name, argType == null ? Type.EmptyTypes : new[] { argType });
			if (m == null) return false;
			try { m.Invoke(mb, arg == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
			return true;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			// This stub has no enabled flag on scripts, so every script on an active object gets
			// OnEnable; Unity sends it only to enabled behaviours.
			if (mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		/// <summary>Runs Awake and OnEnable, or stops the coroutines, where the hierarchy's active state changed.</summary>
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				// When the hierarchy goes inactive Unity also sends OnDisable; this stub only
				// stops the coroutines and never sends OnDisable.
				if (now && go.activeInHierarchy) Wake(mb);
				else if (!now) mb.StopAllCoroutines();
			}
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, was);
		}

		internal static void Step(MonoBehaviour mb, MonoBehaviour.Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.Log(e); more = false; }
			if (!more) { r.stopped = true; mb.routines.Remove(r); return; }
			// Any yielded value other than WaitForSeconds resumes on the next frame here, while
			// Unity waits on its other yield instructions, such as WaitForFixedUpdate or a yielded
			// Coroutine.
			if (r.body.Current is WaitForSeconds w) r.resumeAt = clock + w.seconds;
			else r.resumeFrame = frame + 1;
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

		static void Begin(MonoBehaviour mb)
		{
			if (!mb.started) { mb.started = true; Call(mb, "Start"); }
		}

		internal static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var mb in scripts.ToArray()) if (Live(mb)) Begin(mb);
			// FixedUpdate runs once a frame here; Unity runs it on a fixed timestep, zero or more
			// times a frame.
			foreach (var mb in scripts.ToArray()) if (Live(mb) && mb.started) Call(mb, "FixedUpdate");
			Physics2D.Step();
			foreach (var mb in scripts.ToArray()) if (Live(mb)) { Begin(mb); if (Live(mb)) Call(mb, "Update"); }
			foreach (var mb in scripts.ToArray())
			{
				foreach (var i in mb.invokes.ToArray())
				{
					while (!mb.destroyed && mb.invokes.Contains(i) && i.due <= clock)
					{
						if (i.repeat > 0f) i.due += i.repeat; else mb.invokes.Remove(i);
						Call(mb, i.name);
					}
				}
				foreach (var r in mb.routines.ToArray())
					if (!r.stopped && (r.resumeFrame > 0 ? r.resumeFrame <= frame : r.resumeAt <= clock))
					{
						r.resumeFrame = 0;
						Step(mb, r);
					}
			}
			foreach (var d in destroyQueue.Where(d => d.due <= clock).ToArray())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.obj);
			}
			PlayerPrefs.Save();
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (var c in go.components.ToArray()) DestroyNow(c);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				// Unity sends OnDisable and OnDestroy to a destroyed script; this stub sends
				// neither.
				if (c is MonoBehaviour mb) { scripts.Remove(mb); mb.StopAllCoroutines(); mb.CancelInvoke(); }
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Instantiate: copies the object's tree and every component's fields; a field that points
		/// into the copied tree points at the copy.
		/// </summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			var root = CopyTree(source, null, map, pairs);
			foreach (var (from, to) in pairs)
			{
				for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
			}
			root.name = source.name + "(Clone)";
			if (position.HasValue) { root.transform.localPosition = position.Value; root.transform.rotation = rotation; }
			// The clone's root is always made active, while Unity keeps the original's activeSelf,
			// so an inactive original gives an active clone here.
			root.SetActive(true);
			return map[original];
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var to = new GameObject(from.name, parent != null && from.activeSelf) { tag = from.tag, layer = from.layer };
			map[from] = to;
			map[from.transform] = to.transform;
			if (parent != null) { to.transform.parent = parent; }
			to.transform.localPosition = parent == null ? from.transform.position : from.transform.localPosition;
			to.transform.rotation = from.transform.rotation;
			to.transform.localScale = from.transform.localScale;
			foreach (var c in from.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				to.Attach(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (var child in from.transform.children) CopyTree(child.gameObject, to.transform, map, pairs);
			return to;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			return value;
		}
	}
}
