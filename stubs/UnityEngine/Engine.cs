// A stand-in for the Unity engine: time, input, screen, physics, GUI, saved settings and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public enum TouchPhase {
		Began,
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode {
		Escape,
	}

	public class Gyroscope {
		public bool enabled;
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];
		internal static bool back;
		public static Vector3 acceleration { get; internal set; }
		public static readonly Gyroscope gyro = new Gyroscope();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		/// <summary>Escape is the phone's back key.</summary>
		public static bool GetKeyDown (KeyCode key) {
			return key == KeyCode.Escape && back;
		}
	}

	public static class Screen {
		public static int width { get { return 578; } }
		public static int height { get { return 1024; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest active box collider that the ray enters within maxDistance.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = maxDistance };
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider))) {
				var entry = Enter(ray, box.transform.position);
				if (entry >= 0 && entry <= hit.distance) {
					hit.collider = box;
					hit.distance = entry;
				}
			}
			return hit.collider != null;
		}

		/// <summary>Where the ray enters the unit cube around centre, or -1 if it misses it.</summary>
		static float Enter (Ray ray, Vector3 centre) {
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z }, middle = { centre.x, centre.y, centre.z };
			float near = 0, far = float.MaxValue;
			for (var i = 0; i < 3; i++) {
				if (direction[i] == 0) {
					if (Math.Abs(origin[i] - middle[i]) > 0.5f) return -1;
					continue;
				}
				float a = (middle[i] - 0.5f - origin[i]) / direction[i], b = (middle[i] + 0.5f - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	/// <summary>Records what OnGUI draws in a frame, placed by the matrix, for the screen print.</summary>
	public static class GUI {
		public static Matrix4x4 matrix;
		internal static List<string> drawn = new List<string>();

		public static void Label (Rect position, string text) {
			drawn.Add("label \"" + text.Replace("\n", " / ") + "\" at " + Place(position));
		}

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add("drawn " + (image == null ? "nothing" : image.name) + " at " + Place(position));
		}

		static Rect Place (Rect r) {
			var from = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(r.x, r.y), matrix.numerics);
			var to = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(r.x + r.width, r.y + r.height), matrix.numerics);
			return new Rect(from.X, from.Y, to.X - from.X, to.Y - from.Y);
		}
	}

	/// <summary>Kept as key=value lines in a file in the working directory.</summary>
	public static class PlayerPrefs {
		const string Saved = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () {
			return !File.Exists(Saved) ? new Dictionary<string, string>()
				: File.ReadAllLines(Saved).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		}

		public static int GetInt (string key) {
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static void SetInt (string key, int value) {
			var all = Read();
			all[key] = value.ToString();
			File.WriteAllLines(Saved, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		internal static bool quit;
		internal static string level;

		/// <summary>The player stops after this frame.</summary>
		public static void Quit () {
			quit = true;
		}

		/// <summary>At the end of the frame every object goes and the scene is built again.</summary>
		public static void LoadLevel (string name) {
			level = name;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}
}
