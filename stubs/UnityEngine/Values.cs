// Plain stand-in for the Unity engine: values, time, input, layers and the screen, with the members
// that src/ calls.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 v, float f) {
			return new Vector2 (v.x * f, v.y * f);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {

		public static float Sin (float f) {
			return (float)System.Math.Sin (f);
		}
	}

	public static class Random {

		static readonly System.Random sorteio = new System.Random (0);

		// The upper bound is left out.
		public static int Range (int min, int max) {
			return sorteio.Next (min, max);
		}
	}

	public static class Time {

		// Game time runs in fixed frames of 1/60 s.
		public static float deltaTime {
			get { return 1f / 60; }
		}
	}

	public enum KeyCode { Space, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input {

		static readonly HashSet<KeyCode> seguras = new HashSet<KeyCode> (), descendo = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) {
			return descendo.Contains (key);
		}

		// -1, 0 or 1 from the held arrow keys.
		public static float GetAxis (string axisName) {
			if (axisName == "Horizontal") {
				return Eixo (KeyCode.RightArrow, KeyCode.LeftArrow);
			}
			if (axisName == "Vertical") {
				return Eixo (KeyCode.UpArrow, KeyCode.DownArrow);
			}
			return 0;
		}

		static float Eixo (KeyCode mais, KeyCode menos) {
			return (seguras.Contains (mais) ? 1 : 0) - (seguras.Contains (menos) ? 1 : 0);
		}

		// The host's part: the key goes down in the next frame and stays held until released.
		public static void Press (KeyCode key) {
			descendo.Add (key);
			seguras.Add (key);
		}

		public static void Release (KeyCode key) {
			seguras.Remove (key);
		}

		internal static void FimDoQuadro () {
			descendo.Clear ();
		}
	}

	public struct LayerMask {

		internal static readonly string[] nomes = new string[32];

		// -1 for a name that the host did not give a layer.
		public static int NameToLayer (string layerName) {
			return System.Array.IndexOf (nomes, layerName);
		}
	}

	public static class Screen {

		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class WaitForSeconds {

		internal readonly float segundos;

		public WaitForSeconds (float seconds) {
			segundos = seconds;
		}
	}
}
