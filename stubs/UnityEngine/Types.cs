// Stand-in of the Unity engine (UnityEngine): the value types the game's scripts use.
// Not Unity's code.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>Holds Euler angles: the stand-in turns transforms by their angles alone.</summary>
	public struct Quaternion {
		internal Vector3 eulerAngles;

		/// <summary>
		/// Here the default struct means no turn, as it holds angles; Unity's default Quaternion
		/// has four zero components and is not its identity.
		/// </summary>
		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color (1, 0, 0, 1); }
		}

		public static Color blue {
			get { return new Color (0, 0, 1, 1); }
		}

		public static Color Lerp (Color a, Color b, float t) {
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}
}
