/*
 * Drives the game from standard input. After Scenes.Start builds the GUI, each line becomes one
 * command: waiting, pressing a widget method, key or touch input, focus, or a trigger or collision
 * message. Each command is then followed by one engine frame, so commands act in order with frames
 * between them. Show reads the state back as text. It walks the active GUI screens through Widgets
 * and Widget, then, once a car exists, reports the camera, car, cargo points, trailers, beds and
 * garden plot. The wait command turns seconds into frames at FrameSeconds each.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Framework.CameraControllers;
using Framework.CarMechanics;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, runs frames and takes typed commands, one a line, for input,
/// button presses and physics contacts, running one frame after each.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds per frame as wait counts them: wait 1 is 1 / 0.02 = 50 frames.
	/// </summary>
	const float FrameSeconds = 0.02f;

	public static int Main()
	{
		Scenes.Start();
		Console.WriteLine("commands: wait S | press OBJECT METHOD [VALUE] | key NAME down|up | touch FINGER PHASE X Y | focus on|off | trigger enter|stay|exit OBJECT OTHER | collide OBJECT OTHER SPEED | show | quit");
		string line;
		// The loop also ends when the engine reports quitting or input runs out; quit itself is
		// never echoed.
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Console.WriteLine("> " + line);
			Run(line);
		}
		Console.WriteLine("bye");
		return 0;
	}

	/// <summary>One command, then one frame; a wrong command prints an error line.</summary>
	public static void Run(string line)
	{
		// Empty entries are dropped, so extra spaces between words are harmless, and a blank line
		// does nothing and runs no frame.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "wait":
					int frames = (int)Math.Round(Number(w[1]) / FrameSeconds);
					// The count starts at 1 because Run ends with one more frame: wait 1 runs 49
					// frames here plus that one, 50 in all, and wait 0 still runs the final single
					// frame.
					for (int i = 1; i < frames && !Application.isQuitting; i++) Engine.RunFrame();
					break;
				case "press":
					// Words after the method name are joined back with single spaces and sent as
					// one string argument; with none, the message gets null.
					Find(w[1]).SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
					break;
				case "key":
					// Any word other than down releases the key; an unknown key name fails in
					// Enum.Parse with an ArgumentException, which becomes an error line.
					Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w[2] == "down");
					break;
				case "touch":
					// The phase name is matched case-insensitively, unlike key names.
					Input.AddTouch(int.Parse(w[1]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2], true), new Vector2(Number(w[3]), Number(w[4])));
					break;
				case "focus":
					Engine.Focus(w[1] == "on" ? true : w[1] == "off" ? false : throw new ArgumentException("on or off"));
					break;
				case "trigger":
					string message = w[1] == "enter" ? "OnTriggerEnter" : w[1] == "stay" ? "OnTriggerStay" : w[1] == "exit" ? "OnTriggerExit" : throw new ArgumentException("enter, stay or exit");
					// The other object's Collider is the argument, as a trigger callback receives
					// it.
					Find(w[2]).SendMessage(message, Find(w[3]).GetComponent<Collider>());
					break;
				case "collide":
					// The speed becomes the contact's relative velocity along z only.
					Find(w[1]).SendMessage("OnCollisionEnter", new Collision(Find(w[2]).GetComponent<Collider>(), new Vector3(0, 0, Number(w[3]))));
					break;
				case "show":
					Console.Write(Show());
					// Returning here skips the trailing frame, so looking never advances the game.
					return;
				default:
					throw new ArgumentException("unknown command " + w[0]);
			}
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			// Only missing words, bad names or choices, and unparsable numbers land here; other
			// exceptions propagate. A failed command runs no frame.
			Console.WriteLine("error: " + e.Message);
			return;
		}
		Engine.RunFrame();
	}

	static float Number(string text)
	{
		// Invariant culture, so the decimal separator is a period whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		// Throwing ArgumentException lets Run report an unknown or inactive name as an error line.
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	/// <summary>The screen as text: the GUI's active screens and widgets, the sounds, and the field.</summary>
	public static string Show()
	{
		var text = new StringBuilder();
		GameObject gui = GameObject.Find("GUI");
		foreach (Transform screen in gui.transform)
		{
			// An inactive screen is skipped with everything under it.
			if (!screen.gameObject.activeSelf) continue;
			text.AppendLine("screen " + screen.name);
			foreach (Transform child in screen) Widgets(child, "  ", text);
		}
		// Only sources still playing are listed, by clip name.
		var sounds = gui.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name);
		text.AppendLine("sounds: " + string.Join(", ", sounds));
		// No car means the game scene has not been built yet, so the report stops after the GUI
		// and sounds.
		if (CarCotroller.Instance == null) return text.ToString();

		Transform camera = CameraController.instance.CurrentCamera.transform;
		// The (orbit) tag appears when the back camera's MouseOrbit is enabled.
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "level {0}, camera {1} at {2} heading {3:F0}{4}", LevelManager.instance.currentLevel.levelNumber,
			camera.name, camera.position, camera.eulerAngles.y, GameObject.Find("Camera_Back").GetComponent<MouseOrbit>().enabled ? " (orbit)" : ""));
		Transform car = CarCotroller.Instance.transform;
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "car at {0} heading {1:F0} speed {2:F1}, health {3:F0}, cargo {4}",
			car.position, car.eulerAngles.y, CarCotroller.Instance.Speed, CollisionDetector.instance.carHealth, CarCargoContainer.Instance.Cargo.activeSelf ? "loaded" : "none"));
		text.AppendLine("loading point cargo " + CarLoadingPoint.instance.cargosCount + ", unloading point cargo " + CarUnloadingPoint.instance.cargosCount);
		// Trailers are looked up by the names BuildGame gives them, state_0 to state_3; one not
		// found is left out.
		for (int i = 0; i < 4; i++)
		{
			GameObject trailer = GameObject.Find("state_" + i);
			if (trailer == null) continue;
			// A trailer counts as hitched when the car has become the root of its hierarchy.
			bool hitched = trailer.transform.root == car;
			text.AppendLine("state_" + i + (hitched ? " hitched to the car" : " at " + trailer.transform.position));
		}
		foreach (Transform bed in GameObject.Find("Beds").transform)
		{
			if (!bed.gameObject.activeSelf) continue;
			var models = new List<string>();
			foreach (Transform model in bed)
				if (model.gameObject.activeSelf)
					models.Add(model.name.Replace("(Clone)", "") + (model.GetComponent<BedStateAnimator>() != null ? " at " + model.position : ""));
			// Equal entries collapse into one with a count: three Seed models print as Seed x3, a
			// single one as Seed. The (Clone) suffix is stripped first, so copies group with each
			// other.
			text.AppendLine(bed.name + ": " + string.Join(", ", models.GroupBy(m => m).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
		}
		GameObject plot = GameObject.Find("Gardenbed");
		// Each active child of the plot is reported on its own line.
		foreach (Transform icon in plot.transform)
			if (icon.gameObject.activeSelf) text.AppendLine("Gardenbed: " + icon.name);
		return text.ToString();
	}

	/// <summary>Active and not scaled to nothing, as a tween at scale 0 leaves a widget.</summary>
	static bool Seen(Transform t)
	{
		return t.gameObject.activeSelf && t.localScale.magnitude > 0;
	}

	static void Widgets(Transform t, string indent, StringBuilder text)
	{
		// An unseen widget hides its whole subtree.
		if (!Seen(t)) return;
		var children = new List<Transform>();
		foreach (Transform child in t)
			if (Seen(child)) children.Add(child);
		// When every seen child is a leaf, the widget and its children share one line. The Count
		// check matters because All is true for no children, and without it a leaf widget would
		// print with a trailing colon.
		if (children.All(c => c.childCount == 0) && children.Count > 0)
		{
			text.AppendLine(indent + Widget(t) + ": " + string.Join(", ", children.Select(Widget)));
			return;
		}
		text.AppendLine(indent + Widget(t));
		foreach (Transform child in children) Widgets(child, indent + "  ", text);
	}

	static string Widget(Transform t)
	{
		// The first matching component decides: a label shows its text in quotes, a progress bar
		// its value to two decimals, a sprite its name in brackets, anything else only its name.
		if (t.GetComponent<UILabel>() != null) return t.name + " \"" + t.GetComponent<UILabel>().text + "\"";
		if (t.GetComponent<UIProgressBar>() != null) return t.name + " " + t.GetComponent<UIProgressBar>().value.ToString("F2", CultureInfo.InvariantCulture);
		if (t.GetComponent<UISprite>() != null && t.GetComponent<UISprite>().spriteName != null) return t.name + " [" + t.GetComponent<UISprite>().spriteName + "]";
		return t.name;
	}
}
