// Stand-in for the Unity engine: the value types and settings the game's scripts call, no more.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public Vector3 normalized {
			get {
				float length = magnitude;
				return length > 1E-05f ? this * (1 / length) : new Vector3 (0, 0, 0);
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		// Unity's equality: nearly the same point.
		public static bool operator == (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}

		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return (x, y, z).GetHashCode (); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		// The target itself once it is within maxDistanceDelta.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float distance = d.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			return current + d * (maxDistanceDelta / distance);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) : this (r, g, b, 1) {
		}

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color cyan { get { return new Color (0, 1, 1); } }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
	}

	public static class Mathf {
		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	// A second is 60 frames; FixedUpdate runs once a frame.
	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Always timeScale / 60 here; Unity measures each real frame's time and scales that.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
		/// <summary>
		/// Fixed at 1/60 and read-only here; in Unity it defaults to 0.02 and can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 1 / 60f; } }
	}

	public static class Application {
		// PERSISTENT_DATA_PATH points the saved data at another folder.
		public static string persistentDataPath {
			get {
				return Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH")
					?? System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "platformer");
			}
		}
	}

	// No renderer: each gizmo is printed.
	public static class Gizmos {
		public static Color color = Color.white;

		public static void DrawWireCube (Vector3 center, Vector3 size) {
			Console.WriteLine ("gizmo: wire cube at {0} size {1} colour {2}", center, size, color);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
