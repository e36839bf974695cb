/*
 * Runs the game headless. Main sets Scenes.Build as the scene builder, loads the menu, then
 * answers one typed command per line until input ends or Host.quit is set. Command acts through
 * SendMessage, the joystick, Host or PlayerPrefs; success returns an empty reply and a problem
 * returns a one-line message. Show and Text print the active objects for the show command.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game's scripts. It builds the loaded scene from Scenes and turns
/// each typed line into the host's input: presses, keys, joystick moves, hits and time.
/// </summary>
public static class Program {

	public static void Main() {
		Host.build = Scenes.Build;
		Application.LoadLevel("menu");
		string line;
		// Quit is checked before each read, so a command that sets it ends the loop once its reply
		// is written.
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			try {
				Console.Write(Command(line));
			}
			catch (Exception e) {
				// A missing argument or an unparsable number throws; the message is printed and
				// the loop goes on.
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}

	public static string Command(string line) {
		// At most three parts, so the last part keeps its spaces: "pref name Ann Lee" stores "Ann
		// Lee" under "name".
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		// stick always aims at the object named joystick, since its two words are the axis.
		string name = command == "stick" ? "joystick" : words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find(name);
		// Only these four commands need the object; the others use the second word as a key name,
		// seconds or a pref key.
		if (target == null && (command == "press" || command == "release" || command == "hit" || command == "stick")) return "no active object " + name + "\n";
		switch (command) {
			case "": return "";
			case "press":
			case "release":
				target.SendMessage("OnPress", command == "press");
				return "";
			case "keydown":
			case "keyup":
				Host.Key(words[1], command == "keydown");
				return "";
			case "stick":
				// Fewer than two numbers give (0, 0), which Move treats as letting go.
				target.GetComponent<EasyJoystick>().Move(words.Length > 2 ? new Vector2(float.Parse(words[1]), float.Parse(words[2])) : Vector2.zero);
				return "";
			case "hit":
				// Prefab arrows are kept out of Host.objects, so this picks the last copy listed
				// there.
				GameObject shot = Host.objects.LastOrDefault(g => g.GetComponent<arrow>());
				if (shot == null) return "no arrow\n";
				target.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());
				return "";
			case "wait":
				Host.Run(float.Parse(words[1]));
				return "";
			case "pref":
				string value = words.Length > 2 ? words[2] : "";
				int number;
				// "pref mute 1" stores an int, "pref language english" a string, and a missing
				// value the empty string.
				if (int.TryParse(value, out number)) PlayerPrefs.SetInt(words[1], number);
				else PlayerPrefs.SetString(words[1], value);
				return "";
			case "show":
				return "level " + Application.loadedLevelName + "\n" + string.Concat(Host.objects.Where(g => g.activeInHierarchy).Select(Show));
			default:
				return "unknown command: " + line + "\n";
		}
	}

	// The object's name, place and angles, then each component with its public fields.
	static string Show(GameObject g) {
		string text = g.name + " at " + g.transform.position + " angles " + g.transform.eulerAngles;
		// Skip(1) passes over the Transform, which GetComponents lists first and whose place and
		// angles are printed above.
		foreach (Component c in g.GetComponents<Component>().Skip(1)) {
			text += " | " + c.GetType().Name;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) text += " " + f.Name + "=" + Text(f.GetValue(c));
		}
		return text + "\n";
	}

	static string Text(object value) {
		UnityEngine.Object o = value as UnityEngine.Object;
		// A Unity object prints as its name, or as destroyed when its bool test fails; non-string
		// collections print their items this way in brackets, so {1, 0, 0} shows as [1,0,0]; null
		// prints none.
		if (o != null) return o ? o.name : "destroyed";
		if (value is IEnumerable && !(value is string)) return "[" + string.Join(",", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return value == null ? "none" : value.ToString();
	}
}
