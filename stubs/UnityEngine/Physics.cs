// Stand-in for the Unity engine, headless: 2D colliders with box and circle shapes, the ray and
// circle casts the scripts make, and the contacts that become OnCollisionEnter2D.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal Vector2 center { get { return (Vector2)transform.position + offset; } }

		internal bool inPlay
		{
			get { return enabled && !destroyed && gameObject.live && gameObject.activeInHierarchy; }
		}

		internal bool Contains(Vector2 p) { return DistanceTo(p, 0) <= 0; }

		/// <summary>How far a point lies outside the shape grown by radius; 0 or less is inside.</summary>
		internal virtual float DistanceTo(Vector2 p, float radius) { return float.MaxValue; }

		/// <summary>How far a circle moves along dir before it meets the shape; -1 when it never does.</summary>
		internal virtual float Sweep(Vector2 origin, float radius, Vector2 dir) { return -1; }

		internal virtual bool Overlaps(Collider2D other) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Vector2 half
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			}
		}

		internal override float DistanceTo(Vector2 p, float radius)
		{
			Vector2 c = center, h = half;
			float dx = Math.Max(Math.Abs(p.x - c.x) - h.x, 0), dy = Math.Max(Math.Abs(p.y - c.y) - h.y, 0);
			if (dx == 0 && dy == 0)
				return -1;
			return (float)Math.Sqrt(dx * dx + dy * dy) - radius;
		}

		internal override float Sweep(Vector2 origin, float radius, Vector2 dir)
		{
			// The box grown by the radius, against a ray: close enough for the casts the scripts make.
			Vector2 c = center, h = half;
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x - c.x, origin.y - c.y }, d = { dir.x, dir.y }, e = { h.x + radius, h.y + radius };
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (Math.Abs(o[i]) > e[i])
						return -1;
					continue;
				}
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}

		internal override bool Overlaps(Collider2D other)
		{
			if (other is CircleCollider2D circle)
				return DistanceTo(circle.center, circle.worldRadius) < 0;
			var box = (BoxCollider2D)other;
			Vector2 a = center, b = box.center, ha = half, hb = box.half;
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
		}

		internal override float DistanceTo(Vector2 p, float r) { return Vector2.Distance(p, center) - worldRadius - r; }

		internal override float Sweep(Vector2 origin, float r, Vector2 dir)
		{
			Vector2 m = origin - center;
			float rr = worldRadius + r, b = m.x * dir.x + m.y * dir.y, c = m.x * m.x + m.y * m.y - rr * rr;
			if (c <= 0)
				return 0;
			float disc = b * b - c;
			if (b > 0 || disc < 0)
				return -1;
			return -b - (float)Math.Sqrt(disc);
		}

		internal override bool Overlaps(Collider2D other)
		{
			if (other is BoxCollider2D)
				return other.Overlaps(this);
			return other.DistanceTo(center, worldRadius) < 0;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> InLayers(int layerMask)
		{
			foreach (Component c in Player.components.ToArray())
				if (c is Collider2D col && col.inPlay && (layerMask & (1 << col.gameObject.layer)) != 0)
					yield return col;
		}

		/// <summary>A ray with no 2D direction, as a camera ray into the screen gives, reports the
		/// collider that holds the origin point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			if (direction.magnitude < 1e-6f)
			{
				foreach (Collider2D col in InLayers(layerMask))
					if (col.Contains(origin))
						return new RaycastHit2D { collider = col };
				return new RaycastHit2D();
			}
			return CircleCast(origin, 0, direction, distance, layerMask);
		}

		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
		{
			Vector2 dir = direction * (1 / direction.magnitude);
			var best = new RaycastHit2D { distance = float.MaxValue };
			foreach (Collider2D col in InLayers(layerMask))
			{
				float d = col.Sweep(origin, radius, dir);
				if (d >= 0 && d <= distance && d < best.distance)
					best = new RaycastHit2D { collider = col, distance = d };
			}
			return best.collider == null ? new RaycastHit2D() : best;
		}
	}
}
