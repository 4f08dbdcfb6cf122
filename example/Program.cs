// The start: plays Unity's part for the game's scripts on the stand-ins in stubs/. It registers the
// scenes in build order, loads MainMenu, runs frames and reads typed commands until the end of input
// or quit (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main(){
		// Scenes are registered first because LoadLevel looks the name up among the registered
		// scenes; an unknown name only prints that it couldn't be loaded.
		Scenes.Register ();
		Application.LoadLevel ("MainMenu");
		// LoadLevel only marks the scene as pending, and the scene is built at the start of the
		// next frame; Run(0) still runs one frame, so MainMenu exists before the first command.
		Host.Run (0);
		string line;
		while (!Host.hasQuit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Execute (line);
		}
	}

	// Runs one typed command; each but wait, show and pref is followed by one frame.
	public static void Execute(string line){
		// Repeated spaces give no empty words; a blank line has no words at all and falls to the
		// default case.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "click":
				// For "click Type.Method 3 4" the target is {Type, Method} and the arguments are
				// the ints 3 and 4; a word that isn't an integer throws, and the command is
				// reported as not run.
				Click (words [1].Split ('.'), words.Skip (2).Select (w => (object)int.Parse (w)).ToArray ());
				break;
			case "key":
				Host.PressKey (Enum.Parse<KeyCode> (words [1]));
				break;
			case "move":
				RectTransform rect = Find (words [1]).GetComponent<RectTransform> ();
				// Only x changes: "move Panel -400" subtracts 400 from Panel's anchored x and
				// keeps y.
				rect.anchoredPosition = new Vector2 (rect.anchoredPosition.x + Number (words [2]), rect.anchoredPosition.y);
				break;
			case "enter":
			case "exit":
				if (!Host.Touch (Find (words [1]), Find (words [2]), words [0] == "enter")) {
					Console.WriteLine ("no contact: a collider is missing or disabled, or an object is inactive");
				}
				break;
			case "wait":
				// Run turns seconds into frames at 60 a second, so "wait 0.5" runs 30 frames; no
				// extra frame follows.
				Host.Run (Number (words [1]));
				return;
			case "show":
				foreach (GameObject go in Host.Objects.Where (o => o.transform.parent == null && o.activeInHierarchy).ToList ()) {
					Show (go.transform, "");
				}
				return;
			case "pref":
				Console.WriteLine (words [1] + " = " + PlayerPrefs.GetInt (words [1]));
				return;
			default:
				Console.WriteLine ("unknown command: " + line);
				return;
			}
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
		} catch (Exception e) {
			// Missing words, bad numbers and unknown objects or types end here, and no frame runs.
			Console.WriteLine ("can't run \"" + line + "\": " + e.Message);
			return;
		}
		Host.Run (0);
	}

	// A UI button: calls a public method of the script in the scene.
	static void Click(string[] target, object[] args){
		Type type = Type.GetType (target [0] + ", Assembly-CSharp");
		UnityEngine.Object script = type == null ? null : UnityEngine.Object.FindObjectOfType (type);
		if (script == null) {
			throw new ArgumentException ("no active " + target [0]);
		}
		type.GetMethod (target [1]).Invoke (script, args);
	}

	static GameObject Find(string name){
		GameObject go = GameObject.Find (name);
		if (go == null) {
			throw new ArgumentException ("no active object " + name);
		}
		return go;
	}

	static float Number(string word){
		// Invariant culture, so "0.5" parses the same under any locale.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static void Show(Transform t, string indent){
		string line = indent + t.name;
		Text text = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		Rigidbody body = t.GetComponent<Rigidbody> ();
		RectTransform rect = t as RectTransform;
		Vector3 angles = t.eulerAngles;
		if (text != null) line += " \"" + text.text + "\"";
		if (image != null) line += " image sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " fill=" + image.fillAmount + " enabled=" + image.enabled;
		if (rect != null && rect.anchoredPosition.x != 0) line += " x=" + rect.anchoredPosition.x;
		if (angles.x != 0 || angles.y != 0 || angles.z != 0) line += " rotation=" + angles;
		if (body != null) line += " kinematic=" + body.isKinematic;
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++) {
			if (t.GetChild (i).gameObject.activeSelf) Show (t.GetChild (i), indent + "  ");
		}
	}
}
