using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for one command line: clicks, touches, collisions, triggers, waits and
/// looks. Main and the tests both drive the game through it.
/// </summary>
public class Host {
	public bool Quit { get; private set; }

	/// <summary>
	/// A new engine with the world menu loaded.
	/// </summary>
	public Host() {
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame();
	}

	/// <summary>
	/// Acts on the line, then gives the labels of the last frame and what happened since the last
	/// command; an empty line only gives those.
	/// </summary>
	public string Run(string line) {
		var output = new List<string>();
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault()) {
			case null:
				break;
			case "click" when words.Length == 2:
				GameObject button = Named(words[1]);
				button.SendMessage("OnMouseDown");
				Engine.Frame();
				button.SendMessage("OnMouseUp");
				break;
			case "touch" when words.Length == 3 || words.Length == 4:
				Input.Press(new Vector3(Number(words[1]), Number(words[2]), 0));
				Frames(words.Length == 4 ? Number(words[3]) : 0);
				Input.Release();
				break;
			case "hit" when words.Length == 3:
				output.AddRange(Contact(Named(words[1]), Named(words[2]), true));
				break;
			case "trigger" when words.Length == 3:
				output.AddRange(Contact(Named(words[1]), Named(words[2]), false));
				break;
			case "wait" when words.Length == 2:
				Frames(Number(words[1]));
				break;
			case "look" when words.Length == 1:
				output.AddRange(Engine.Objects.Select(Describe));
				break;
			default:
				throw new ArgumentException("can't read '" + line + "'");
			}
		} catch (ArgumentException e) {
			return "error: " + e.Message;
		}
		output.AddRange(Engine.Labels.Select(label => "label: " + label));
		output.AddRange(Engine.Events);
		Quit |= Engine.Events.Contains("quit");
		Engine.Events.Clear();
		return string.Join("\n", output);
	}

	static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no live object is named " + name);

	static float Number(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : throw new ArgumentException("not a number: " + word);

	/// <summary>
	/// Frames for that many seconds, at least one.
	/// </summary>
	static void Frames(float seconds) {
		for (int i = Math.Max(1, (int)Math.Round(seconds / 0.02f)); i > 0; i--)
			Engine.Frame();
	}

	/// <summary>
	/// A collision or trigger on each of the two with the other, handed in only while both have an
	/// enabled collider; then one frame.
	/// </summary>
	static IEnumerable<string> Contact(GameObject a, GameObject b, bool collision) {
		Collider2D ca = a.collider2D, cb = b.collider2D;
		bool touching = ca != null && ca.enabled && cb != null && cb.enabled;
		if (touching && collision) {
			a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
			b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
		} else if (touching) {
			a.SendMessage("OnTriggerEnter2D", cb);
			b.SendMessage("OnTriggerEnter2D", ca);
		}
		Engine.Frame();
		return touching ? new string[0] : new[] { "no contact: both need an enabled collider" };
	}

	static string Describe(GameObject go) => go.name + " [" + go.tag + "] at " + go.transform.position
		+ " sprite " + (go.GetComponent<SpriteRenderer>()?.sprite?.name ?? "-")
		+ " colour " + (go.renderer?.material.color.ToString() ?? "-");
}
