// Stand-in for Unity's 2D/3D physics types (Unity is not on this machine): queries are answered over the colliders that exist.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }
	public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode2D { Discrete, Continuous }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f, mass = 1f;
		/// <summary>
		/// freezeRotation and constraints are independent fields in this stub. In Unity, setting
		/// freezeRotation sets or clears the FreezeRotation flag of constraints.
		/// </summary>
		public bool freezeRotation, isKinematic;
		public RigidbodyConstraints2D constraints;
		public RigidbodyInterpolation2D interpolation;
		public CollisionDetectionMode2D collisionDetectionMode;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger, usedByEffector;
		public Vector2 offset;
		internal Vector2 WorldCenter { get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); } }
		internal virtual Vector2 HalfSize => Vector2.zero;
		public Bounds bounds { get { Vector2 h = HalfSize; return new Bounds(WorldCenter, new Vector3(h.x * 2, h.y * 2, 0)); } }
		// Distance along the ray (origin, unit dir) to the box grown by 'grow' on each side, or -1.
		internal virtual float Cast(Vector2 o, Vector2 d, float max, Vector2 grow, out Vector2 normal)
		{
			Vector2 c = WorldCenter, h = HalfSize + grow;
			float tmin = 0, tmax = max; normal = Vector2.zero;
			for (int i = 0; i < 2; i++)
			{
				float oi = o[i], di = d[i], lo = c[i] - h[i], hi = c[i] + h[i];
				if (Math.Abs(di) < 1e-8f) { if (oi < lo || oi > hi) return -1; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di; float sgn = -1;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; sgn = 1; }
				if (t1 > tmin) { tmin = t1; normal = Vector2.zero; normal[i] = sgn; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return -1;
			}
			return tmin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		/// <summary>
		/// The box stays axis-aligned here: the transform's rotation is ignored and only lossyScale
		/// sizes it. Unity turns a BoxCollider2D with its transform.
		/// </summary>
		internal override Vector2 HalfSize { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override Vector2 HalfSize => new Vector2(WorldRadius, WorldRadius);
		internal override float Cast(Vector2 o, Vector2 d, float max, Vector2 grow, out Vector2 normal)
		{
			// A box cast (non-zero grow) meets the circle as its square bounds here. It can
			// therefore hit near the square's corners, where Unity, casting against the round
			// shape, would miss.
			if (grow != Vector2.zero) return base.Cast(o, d, max, grow, out normal);
			Vector2 c = WorldCenter, m = o - c; float r = WorldRadius; normal = Vector2.zero;
			float cc = Vector2.Dot(m, m) - r * r;
			if (cc <= 0) return 0;
			float b = Vector2.Dot(m, d), disc = b * b - cc;
			if (b > 0 || disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			if (t > max) return -1;
			normal = (o + d * t - c).normalized;
			return t;
		}
	}

	public class PlatformEffector2D : Behaviour { public int colliderMask = -1; }

	public struct ContactPoint2D { }

	public class Collision2D
	{
		public Collider2D collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point, normal;
		/// <summary>
		/// Internal in this stub, while Unity's RaycastHit2D exposes distance (and fraction)
		/// publicly.
		/// </summary>
		internal float distance;
		public Transform transform => collider != null ? collider.transform : null;
	}

	public struct LayerMask
	{
		// The project's layer names (its Tags and Layers settings), as the game's eLayerType names them.
		static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"BGGroundCol", "BGPlatformCol", "UnitPlatformCol", "UnitAliCol", "UnitAliJumpThr", "UnitAliAttack", "UnitAliThr",
			"UnitEnmCol", "UnitEnmJumpThr", "UnitEnmAttack", "UnitEnmThr", "Dead", "BGDraw0", "BGDraw1", "BGDraw2", "BGDraw3",
			"GuardianWall", "BGWall", "Prop", "Empty1", "NGUI", "UIPOP", "UiEffect", "pvpIcon" };
		public static int NameToLayer(string name) => string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(Names, name);
		public static int GetMask(params string[] names)
		{
			int m = 0;
			foreach (string n in names) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	public static class Physics2D
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector2 gravity = new Vector2(0, -9.81f);

		// Only contacts are ignored in Unity, not queries, and no contacts are simulated here.
		public static void IgnoreCollision(Collider2D a, Collider2D b) { }

		static IEnumerable<Collider2D> Colliders(int mask)
		{
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
				if (c != null && c.enabled && c.gameObject.activeInHierarchy && (mask & (1 << c.gameObject.layer)) != 0)
					yield return c;
		}

		// Every collider met by a box of half-size 'half' (zero for a ray) moved from origin along direction up to distance, nearest first.
		static List<RaycastHit2D> Cast(Vector2 origin, Vector2 half, Vector2 direction, float distance, int mask)
		{
			var hits = new List<RaycastHit2D>();
			Vector2 d = direction.normalized;
			if (float.IsInfinity(distance) || distance > 1e6f) distance = 1e6f;
			if (d == Vector2.zero) distance = 0;
			foreach (Collider2D c in Colliders(mask))
			{
				float t = c.Cast(origin, d, distance, half, out Vector2 n);
				if (t < 0) continue;
				Vector2 p = origin + d * t;
				hits.Add(new RaycastHit2D { collider = c, point = p, normal = n, distance = t });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			var h = Cast(origin, Vector2.zero, direction, distance, layerMask);
			return h.Count > 0 ? h[0] : default(RaycastHit2D);
		}
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> Cast(origin, Vector2.zero, direction, distance, layerMask).ToArray();
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
			=> Raycast(start, end - start, (end - start).magnitude, layerMask);
		/// <summary>
		/// angle is ignored here, so the cast box is always axis-aligned. Unity rotates the box by
		/// angle degrees.
		/// </summary>
		public static int BoxCastNonAlloc(Vector2 origin, Vector2 size, float angle, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			var h = Cast(origin, new Vector2(Math.Abs(size.x) / 2, Math.Abs(size.y) / 2), direction, distance, layerMask);
			int n = Math.Min(h.Count, results.Length);
			for (int i = 0; i < n; i++) results[i] = h[i];
			return n;
		}
		static List<RaycastHit2D> Area(Vector2 a, Vector2 b, int mask) => Cast((a + b) / 2, new Vector2(Math.Abs(a.x - b.x) / 2, Math.Abs(a.y - b.y) / 2), Vector2.zero, 0, mask);
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = DefaultRaycastLayers)
		{
			var h = Area(pointA, pointB, layerMask);
			return h.Count > 0 ? h[0].collider : null;
		}
		public static int OverlapAreaNonAlloc(Vector2 pointA, Vector2 pointB, Collider2D[] results, int layerMask = DefaultRaycastLayers)
		{
			var h = Area(pointA, pointB, layerMask);
			int n = Math.Min(h.Count, results.Length);
			for (int i = 0; i < n; i++) results[i] = h[i].collider;
			return n;
		}
	}

	// 3D physics: the game builds no 3D colliders, so queries meet nothing.
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { public Vector3 center, size = new Vector3(1, 1, 1); }
	public struct RaycastHit { public Collider collider; }
	public struct ContactPoint { }
	public class Collision { }
	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray) => new RaycastHit[0];
	}
}
