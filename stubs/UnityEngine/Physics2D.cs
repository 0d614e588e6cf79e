// A stand-in for the Unity engine, not Unity itself: box colliders, bodies, one physics step a
// frame, and the queries the scripts make.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force,
		Impulse
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public bool isKinematic;
		internal Vector2 force;

		// Force acts as force over mass per second in the next step; Impulse changes velocity at once.
		public void AddForce (Vector2 f, ForceMode2D mode = ForceMode2D.Force)
		{
			if (mode == ForceMode2D.Impulse) {
				velocity += f * (1 / mass);
			} else {
				force += f;
			}
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;

		/// <summary>
		/// Any Collider2D that is not a BoxCollider2D throws here, since min and max cast to it;
		/// Unity's Collider2D also covers circles, polygons and other shapes.
		/// </summary>
		internal Vector2 min { get { return (Vector2)transform.position - ((BoxCollider2D)this).size * 0.5f; } }

		internal Vector2 max { get { return (Vector2)transform.position + ((BoxCollider2D)this).size * 0.5f; } }
	}

	// A box centred on its transform.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;

		public static implicit operator bool (RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		// Boxes closer than this count as touching.
		const float Slack = 0.001f;
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		static Collider2D[] Colliders (int layerMask)
		{
			return Object.FindObjectsOfType<Collider2D> ().Where (c => (layerMask & 1 << c.gameObject.layer) != 0).ToArray ();
		}

		static float Depth (float minA, float maxA, float minB, float maxB)
		{
			return Math.Min (maxA, maxB) - Math.Max (minA, minB);
		}

		static bool Meets (Collider2D c, Vector2 a, Vector2 b)
		{
			return Depth (c.min.x, c.max.x, Math.Min (a.x, b.x), Math.Max (a.x, b.x)) >= -Slack && Depth (c.min.y, c.max.y, Math.Min (a.y, b.y), Math.Max (a.y, b.y)) >= -Slack;
		}

		public static Collider2D OverlapArea (Vector2 pointA, Vector2 pointB, int layerMask)
		{
			return OverlapAreaAll (pointA, pointB, layerMask).FirstOrDefault ();
		}

		public static Collider2D[] OverlapAreaAll (Vector2 pointA, Vector2 pointB, int layerMask)
		{
			return Colliders (layerMask).Where (c => Meets (c, pointA, pointB)).ToArray ();
		}

		public static Collider2D[] OverlapPointAll (Vector2 point, int layerMask)
		{
			return OverlapAreaAll (point, point, layerMask);
		}

		// The nearest box that the ray meets within distance, the one it starts in included.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			direction.Normalize ();
			RaycastHit2D hit = new RaycastHit2D { distance = float.MaxValue };
			foreach (Collider2D c in Colliders (layerMask)) {
				float enter = 0, exit = distance;
				if (Clip (origin.x, direction.x, c.min.x, c.max.x, ref enter, ref exit) && Clip (origin.y, direction.y, c.min.y, c.max.y, ref enter, ref exit) && enter < hit.distance) {
					hit.collider = c;
					hit.distance = enter;
				}
			}
			return hit;
		}

		static bool Clip (float origin, float direction, float low, float high, ref float enter, ref float exit)
		{
			if (direction == 0) {
				return origin >= low && origin <= high;
			}
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			enter = Math.Max (enter, Math.Min (t1, t2));
			exit = Math.Min (exit, Math.Max (t1, t2));
			return enter <= exit;
		}

		// Moves the bodies, pushes solid dynamic boxes out of solid boxes and sends the contact messages.
		internal static void Step (float dt)
		{
			foreach (GameObject g in GameObject.scene.ToArray ()) {
				Rigidbody2D body = g.rigidbody2D;
				if (body == null) {
					continue;
				}
				if (!body.isKinematic) {
					// Every non-kinematic body gets the full gravity here; Unity also scales it by
					// each body's gravityScale, which this stub lacks.
					body.velocity += (gravity + body.force * (1 / body.mass)) * dt;
				}
				body.force = new Vector2 ();
				g.transform.position += (Vector3)(body.velocity * dt);
			}
			Collider2D[] all = Colliders (~0);
			foreach (Collider2D c in all) {
				Rigidbody2D body = c.rigidbody2D;
				if (body == null || body.isKinematic || c.isTrigger) {
					continue;
				}
				foreach (Collider2D o in all) {
					float dx = Depth (c.min.x, c.max.x, o.min.x, o.max.x), dy = Depth (c.min.y, c.max.y, o.min.y, o.max.y);
					if (o.gameObject == c.gameObject || o.isTrigger || dx <= 0 || dy <= 0) {
						continue;
					}
					if (dx < dy) {
						float side = c.transform.position.x < o.transform.position.x ? -1 : 1;
						c.transform.position += new Vector3 (side * dx, 0);
						body.velocity.x = body.velocity.x * side < 0 ? 0 : body.velocity.x;
					} else {
						float side = c.transform.position.y < o.transform.position.y ? -1 : 1;
						c.transform.position += new Vector3 (0, side * dy);
						body.velocity.y = body.velocity.y * side < 0 ? 0 : body.velocity.y;
					}
				}
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			foreach (Collider2D a in all) {
				foreach (Collider2D b in all) {
					if (a.gameObject == b.gameObject || a.rigidbody2D == null && b.rigidbody2D == null || !Meets (a, b.min, b.max)) {
						continue;
					}
					now.Add ((a, b));
					bool first = !contacts.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage (first ? "OnTriggerEnter2D" : "OnTriggerStay2D", b);
					} else if (first) {
						a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in contacts) {
				if (!now.Contains ((a, b)) && a.gameObject && b.gameObject && (a.isTrigger || b.isTrigger)) {
					a.gameObject.SendMessage ("OnTriggerExit2D", b);
				}
			}
			contacts = now;
		}
	}
}
