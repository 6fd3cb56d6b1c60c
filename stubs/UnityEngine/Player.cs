// A stand-in for the Unity engine: the player, which runs a scene's frames on the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine {

	/// <summary>
	/// Loads a scene by name, runs its frames and prints the screen as text; driven by typed commands.
	/// </summary>
	public static class Player {
		/// <summary>The scenes the player can load, each built by its code.</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		const float FrameLength = 1f / 30;

		public static void Load (string scene) {
			GameObject.all.Clear();
			MonoBehaviour.routines.Clear();
			Application.quit = false;
			Scenes[scene]();
		}

		static List<MonoBehaviour> Behaviours () {
			return GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Each call is made only while the behaviour's object is active at that moment.</summary>
		public static void Frame () {
			Time.deltaTime = FrameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var behaviour in Behaviours()) {
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (var behaviour in Behaviours()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
			}
			var due = MonoBehaviour.routines.Where(r => r.Key <= Time.time).ToList();
			MonoBehaviour.routines.RemoveAll(due.Contains);
			due.ForEach(r => MonoBehaviour.Resume(r.Value));
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) {
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			GUI.drawn.Clear();
			foreach (var behaviour in Behaviours()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
					GUI.matrix = Matrix4x4.identity;
					behaviour.Call("OnGUI");
				}
			}
			if (Application.level != null) {
				var level = Application.level;
				Application.level = null;
				Load(level);
			}
		}

		/// <summary>One line for each thing on the screen.</summary>
		public static string Print () {
			var screen = new StringBuilder();
			foreach (GUITexture picture in Object.FindObjectsOfType(typeof(GUITexture))) {
				screen.AppendLine("picture " + (picture.texture == null ? "none" : picture.texture.name) + " [" + picture.tag + "] at " + picture.pixelInset);
			}
			foreach (GUIText text in Object.FindObjectsOfType(typeof(GUIText))) {
				screen.AppendLine("text " + text.name + ": " + text.text);
			}
			foreach (TextMesh text in Object.FindObjectsOfType(typeof(TextMesh))) {
				screen.AppendLine("text " + text.name + ": " + text.text);
			}
			foreach (Collider thing in Object.FindObjectsOfType(typeof(Collider))) {
				var at = Camera.main.WorldToScreenPoint(thing.transform.position);
				screen.AppendLine(string.Format("{0} at ({1:0}, {2:0})", thing.name, at.x, at.y));
			}
			GUI.drawn.ForEach(d => screen.AppendLine("GUI " + d));
			var music = ((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource))).Any(a => a.enabled);
			var layer = ((GUILayer[])Object.FindObjectsOfType(typeof(GUILayer))).Any(l => l.enabled);
			return screen.AppendLine("music " + (music ? "on" : "off") + ", GUI layer " + (layer ? "on" : "off")).ToString();
		}

		/// <summary>Runs one typed command; false when it is not one.</summary>
		public static bool Command (string line) {
			var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
			switch (words.Length == 0 ? "" : words[0]) {
			case "tap":
				Input.touches = new[] { new Touch { position = new Vector2(number(1), number(2)), phase = TouchPhase.Began } };
				break;
			case "back":
				Input.back = true;
				break;
			case "tilt":
				Input.acceleration = new Vector3(number(1), 0);
				return true;
			case "wait":
				for (var frames = Math.Round(number(1) / FrameLength); frames > 0 && !Application.quit; frames--) Frame();
				return true;
			default:
				return false;
			}
			// A touch or key lasts one frame; the next one shows what it did, as a person would see it.
			Frame();
			Input.touches = new Touch[0];
			Input.back = false;
			if (!Application.quit) Frame();
			return true;
		}

		/// <summary>Loads the scene, then prints the screen at start and after each command from standard input.</summary>
		public static void Run (string scene) {
			Load(scene);
			Frame();
			Console.Write(Print());
			string line;
			while (!Application.quit && (line = Console.ReadLine()) != null) {
				bool known;
				try {
					known = Command(line);
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
					known = false;
				}
				if (!known) Console.WriteLine("commands: tap X Y, back, tilt X, wait S");
				Console.WriteLine();
				Console.Write(Print());
			}
			Console.WriteLine(Application.quit ? "The game quit." : "End of input.");
		}
	}
}
