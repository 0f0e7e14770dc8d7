// Stand-in for Unity's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D, Collision2D, Physics2D,
// LayerMask): not Unity's physics engine. Bodies move by their velocity; boxes that begin to
// overlap get OnTriggerEnter2D, or OnCollisionEnter2D when neither is a trigger. Nothing pushes back.
// As in Unity, a collider belongs to the Rigidbody2D on its object or its nearest parent that has one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector2 half { get { return Vector2.zero; } }
		internal virtual Vector2 center { get { return transform.position; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override Vector2 half { get { return size * 0.5f; } }
		internal override Vector2 center { get { return (Vector2)transform.position + offset; } }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct LayerMask
	{
		public int value { get; set; }
	}

	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Live()
		{
			return Engine.objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		/// <summary>The enabled colliders of active objects on the mask's layers whose box touches the circle.</summary>
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0).Where(c =>
			{
				Vector2 m = c.center, h = c.half;
				float dx = Math.Max(Math.Abs(point.x - m.x) - h.x, 0), dy = Math.Max(Math.Abs(point.y - m.y) - h.y, 0);
				return dx * dx + dy * dy <= radius * radius;
			}).ToArray();
		}

		internal static void Step()
		{
			foreach (var o in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
			{
				var body = o.GetComponent<Rigidbody2D>();
				if (body != null) o.transform.position = o.transform.position + (Vector3)(body.velocity * Time.deltaTime);
			}
			// Sweep along x: each box is paired only with the boxes that start before it ends.
			var boxes = Live().Select(c => (c, lo: c.center - c.half, hi: c.center + c.half, body: Body(c.transform)))
				.OrderBy(b => b.lo.x).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].lo.x < boxes[i].hi.x; j++)
				{
					var a = boxes[i]; var b = boxes[j];
					if (a.body == b.body || b.lo.y >= a.hi.y || a.lo.y >= b.hi.y) continue;
					var pair = a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c);
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			touching = now;
			foreach (var (a, b) in entered)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter2D", typeof(Collider2D), b);
					Send(b, "OnTriggerEnter2D", typeof(Collider2D), a);
				}
				else
				{
					Send(a, "OnCollisionEnter2D", typeof(Collision2D), new Collision2D { gameObject = b.gameObject });
					Send(b, "OnCollisionEnter2D", typeof(Collision2D), new Collision2D { gameObject = a.gameObject });
				}
			}
		}

		static Rigidbody2D Body(Transform t)
		{
			return t == null ? null : t.GetComponent<Rigidbody2D>() ?? Body(t.parent);
		}

		static void Send(Collider2D to, string message, Type argType, object arg)
		{
			foreach (var mb in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (to.gameObject.activeInHierarchy) Engine.Call(mb, message, argType, arg);
		}
	}
}
