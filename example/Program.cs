// The start: plays Unity's part for the game, from the title scene. One command a line on
// standard input: frames N, click NAME, touch NAME [BY], show, gizmos.
using System;
using UnityEngine;
using UnityEngine.UI;

// Loads build index 0, then reads standard input until it ends, echoing each non-blank line before
// acting on it. Frames advances the engine, click and touch pass names to Host and print any error
// text it returns, show prints the active objects, and gizmos asks every behaviour to draw.
Host.Load (0);
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	Console.WriteLine ("> " + string.Join (" ", words));
	string error = null;
	switch (words[0]) {
	case "frames":
		// Negative or non-numeric counts give the usage error, while "frames 0" is accepted and
		// runs nothing.
		if (words.Length == 2 && int.TryParse (words[1], out int count) && count >= 0) {
			for (int i = 0; i < count; i++) {
				Engine.Frame ();
			}
		} else {
			error = "usage: frames N";
		}
		break;
	case "click":
		error = words.Length == 2 ? Host.Click (words[1]) : "usage: click NAME";
		break;
	case "touch":
		// Without a third word the toucher defaults to "Player", so "touch Goal" acts as "touch
		// Goal Player".
		error = words.Length == 2 || words.Length == 3 ? Host.Touch (words[1], words.Length == 3 ? words[2] : "Player") : "usage: touch NAME [BY]";
		break;
	case "show":
		Show ();
		break;
	case "gizmos":
		Engine.DrawGizmos ();
		break;
	default:
		error = "unknown command " + words[0] + " (frames N, click NAME, touch NAME [BY], show, gizmos)";
		break;
	}
	if (error != null) {
		Console.WriteLine ("error: " + error);
	}
}

// The screen as text: each active object and what it shows.
static void Show () {
	foreach (GameObject shown in Engine.objects) {
		if (!shown.activeInHierarchy) {
			continue;
		}
		string text = "  " + shown.name + " at " + shown.transform.position + " scale " + shown.transform.localScale;
		Text label = shown.GetComponent<Text> ();
		Graphic graphic = shown.GetComponent<Graphic> ();
		SpriteRenderer sprite = shown.GetComponent<SpriteRenderer> ();
		Button button = shown.GetComponent<Button> ();
		AudioSource audio = shown.GetComponent<AudioSource> ();
		if (label != null) {
			text += " text \"" + label.text + "\"";
		}
		// When both exist, the Graphic colour is printed rather than the SpriteRenderer's.
		if (graphic != null || sprite != null) {
			text += " colour " + (graphic != null ? graphic.color : sprite.color);
		}
		if (button != null) {
			text += " interactable " + button.interactable;
		}
		if (audio != null) {
			text += " volume " + audio.volume.ToString ("F2");
		}
		Console.WriteLine (text);
	}
}
