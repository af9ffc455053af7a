// The engine's part for a run from the console: builds the game's scenes in code, starts with the
// splash, then reads a player's commands from standard input, one a line (README lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Scenes.Register has to run before Host.Load, because Load calls the builder stored under that
// name and would throw KeyNotFoundException for a name that was never registered.
Scenes.Register ();
// Load only builds the scene. No script gets Awake, Start or Update until a "wait" command runs
// frames.
Host.Load ("splash");
string line;
// ReadLine returns null at the end of input, which ends the run. Every other line, blank ones
// included, goes to Command.
while ((line = Console.ReadLine ()) != null) {
	Scenes.Command (line);
}

/// <summary>
/// Builds each scene from the public fields of its scripts and turns typed lines into frames,
/// messages and reports.
/// </summary>
public static class Scenes {
	/// <summary>How many items each array field holds.</summary>
	static readonly Dictionary<string, int> sizes = new Dictionary<string, int> {
		{ "Levelbtn", 15 }, { "CarModle", 3 }, { "levels", 14 }, { "carmodel", 3 },
	};

	/// <summary>Each command and the number of words it takes.</summary>
	static readonly Dictionary<string, int[]> forms = new Dictionary<string, int[]> {
		{ "wait", new[] { 2 } }, { "click", new[] { 3, 4 } }, { "trigger", new[] { 3 } }, { "collide", new[] { 3 } }, { "look", new[] { 2 } },
	};

	public static void Register () {
		// Each builder runs inside Host.Load while Host.building is set, so the SetActive(false)
		// calls made by Hide print no "off" lines.
		Host.Register ("splash", () => Fill (new GameObject ("splash").AddComponent<load> ()));

		Host.Register ("gui", () => {
			var menu = new GameObject ("menu").AddComponent<jui_scrip> ();
			Fill (menu);
			// Fill has just made Levelbtn0 to Levelbtn14, each with an Image, and every one of
			// them starts locked.
			foreach (var button in menu.Levelbtn) {
				button.interactable = false;
			}
			// Every name here must already exist in the scene from an earlier Fill, because Hide
			// calls SetActive on whatever Find returns.
			Hide ("inst1 inst loading_panel Levelselection Levelselection_two carselection backcar CarModle1 CarModle2");
		});

		Host.Register ("gameplay", () => {
			var car = new GameObject ("car");
			// The four scripts share the object "car", so one "click car", "trigger car" or
			// "collide car" reaches all of them.
			var play = car.AddComponent<game_play> ();
			Fill (play);
			Fill (car.AddComponent<levelcomplete> ());
			Fill (car.AddComponent<ontrigggger> ());
			Fill (car.AddComponent<park> ());
			// This line must follow Fill(play), since droptext is only set by that call.
			play.droptext.AddComponent<dropsceip> ().texttte = play.droptext;
			Fill (new GameObject ("sound").AddComponent<sound> ());
			new GameObject ("water").AddComponent<Renderer> ().gameObject.AddComponent<WaterMovement> ();

			// The three waypoints become children of path in this order, which is the order the
			// follower test expects to visit them (1, 2, 0, 1).
			var path = new GameObject ("path").AddComponent<pathHolderScript> ();
			var places = new[] { new Vector3 (0, 0, 0), new Vector3 (10, 0, 0), new Vector3 (10, 0, 10) };
			for (var i = 0; i < places.Length; i++) {
				var point = new GameObject ("waypoint" + i);
				point.transform.position = places [i];
				point.transform.parent = path.transform;
			}
			new GameObject ("follower").AddComponent<pathtofollow> ().followPath = path;

			Hide ("droptext soundicoil can checkpint black_panel picking_view rccam Levelcomplete Levelcomplete_view failpanel Failpanel healthbar soundon");
			// levels0 to levels13 and carmodel0 to carmodel2 all start hidden.
			foreach (var o in play.levels.Concat (play.carmodel)) {
				o.SetActive (false);
			}
		});
	}

	/// <summary>
	/// Sets each public GameObject field to the object named after it, made if the scene has none
	/// yet; array items take their index, and a component field gets its own object.
	/// </summary>
	static void Fill (MonoBehaviour script) {
		foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			// IsSubclassOf excludes Component itself, so a field typed exactly Component is
			// skipped, along with every non-object field.
			if (type != typeof (GameObject) && !type.IsSubclassOf (typeof (Component))) continue;
			if (!field.FieldType.IsArray) {
				field.SetValue (script, Part (field.Name, type));
				continue;
			}
			// Every array field must have an entry in sizes, or this throws KeyNotFoundException.
			// For example, Levelbtn gets 15 items named Levelbtn0 to Levelbtn14.
			var items = Array.CreateInstance (type, sizes [field.Name]);
			for (var i = 0; i < items.Length; i++) {
				items.SetValue (Part (field.Name + i, type), i);
			}
			field.SetValue (script, items);
		}
	}

	static object Part (string name, Type type) {
		// Find is tried first, so fields of the same name in different scripts share one object.
		// Each call still adds a new component.
		var o = Host.Find (name) ?? new GameObject (name);
		if (type == typeof (GameObject)) return o;
		// A Button is given an Image first, so the button's colour can be read later through
		// GetComponent<Image>.
		if (type == typeof (Button)) o.AddComponent<Image> ();
		// The component type is only known at run time, so the generic AddComponent is called
		// through reflection.
		return typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (o, null);
	}

	static void Hide (string names) {
		foreach (var name in names.Split (' ')) {
			Host.Find (name).SetActive (false);
		}
	}

	public static void Command (string line) {
		// RemoveEmptyEntries lets repeated spaces through. A blank line gives no words and is
		// reported as unknown.
		var words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int[] counts;
		float seconds = 0;
		// && binds tighter than ||, so the float is parsed only for "wait", and only once its
		// count of two words guarantees words[1] exists. The invariant culture makes "0.1" parse
		// the same on every machine.
		if (words.Length == 0 || !forms.TryGetValue (words [0], out counts) || !counts.Contains (words.Length)
			|| words [0] == "wait" && !float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		if (words [0] == "wait") {
			// Run plays ceil(seconds × 32) frames. For example, wait 0.1 gives 3.2, which rounds
			// up to 4 frames.
			Host.Run (seconds);
			return;
		}
		var target = Host.Find (words [1]);
		if (target == null) {
			Console.WriteLine ("no object " + words [1] + " in this scene");
			return;
		}
		switch (words [0]) {
		case "click":
			// Host.Call converts the optional word to the method's parameter type. For example,
			// "click menu select 3" passes "3" as an int when select takes one.
			target.SendMessage (words [2], words.Length > 3 ? words [3] : null);
			break;
		case "trigger":
			// The contact object is added to the scene and stays there until the next Load.
			target.SendMessage ("OnTriggerEnter", Contact (words [2]).AddComponent<Collider> ());
			break;
		case "collide":
			target.SendMessage ("OnCollisionEnter", new Collision { gameObject = Contact (words [2]) });
			break;
		default:
			// Only "look" reaches this branch, since forms allows no other command.
			var renderer = target.GetComponent<Renderer> ();
			Console.WriteLine (target.name + (target.activeSelf ? " shown" : " hidden") + " at " + target.transform.position
				+ " turned " + target.transform.rotation + (renderer == null ? ""
				: " texture offset " + renderer.material.mainTextureOffset + " scale " + renderer.material.mainTextureScale));
			break;
		}
	}

	/// <summary>The other side of a contact: an object with that tag.</summary>
	static GameObject Contact (string tag) {
		return new GameObject (tag) { tag = tag };
	}
}
