// A stand-in for the Unity engine, not Unity itself: vectors, colours and layer masks.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public void Set (float newX, float newY)
		{
			x = newX;
			y = newY;
		}

		// A zero vector stays zero.
		public void Normalize ()
		{
			// Any positive length normalizes here; Unity's Normalize sets a vector shorter than
			// its small epsilon to zero.
			float length = (float)Math.Sqrt (x * x + y * y);
			if (length > 0) {
				x /= length;
				y /= length;
			}
		}

		// Returns the target itself once it is within maxDistanceDelta.
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			Vector2 diff = target - current;
			float length = (float)Math.Sqrt (diff.x * diff.x + diff.y * diff.y);
			if (length <= maxDistanceDelta) {
				return target;
			}
			return current + diff * (maxDistanceDelta / length);
		}

		public static Vector2 operator + (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator * (Vector2 a, float d)
		{
			return new Vector2 (a.x * d, a.y * d);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Prints each channel as it stands, such as RGBA(0, 0, 1, 1); Unity's Color.ToString
		/// prints three decimals, RGBA(0.000, 0.000, 1.000, 1.000).
		/// </summary>
		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}
	}
}
