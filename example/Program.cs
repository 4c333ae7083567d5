// The start: builds the scene from a folder of pictures and runs the game, one typed command a
// line on standard input (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using SpriteTile;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main's loop reads one command per line until end of input or until a command asks to quit.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Parsing and printing use the invariant culture, so "tap 1.5 2" parses and floats print
		// with a dot whatever the machine's locale is.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		string pictures = "example/pictures";
		// "--data DIR" sets Application.persistentDataPath, where the prefs store writes its file.
		// Any other argument becomes the pictures folder, and the last one wins. A trailing --data
		// with no value is itself taken as the folder.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) { Application.persistentDataPath = args[++i]; }
			else { pictures = args[i]; }
		}
		Scene scene = Scene.build(pictures);
		string line;
		// The loop ends at end of input, on the quit command, or once Application.Quit has set
		// quit_requested. The flag is checked before each read, so no line after the quitting
		// command runs.
		while (!Application.quit_requested && (line = Console.ReadLine()) != null)
		{
			// Only spaces separate words and empty entries are dropped, so "tap  3 4" works but a
			// tab stays inside a word. A blank line is skipped.
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) { continue; }
			try
			{
				if (!run(scene, words)) { break; }
			}
			catch (Exception error)
			{
				// A missing argument (IndexOutOfRangeException) or a bad number (FormatException)
				// is reported here, and the next line is then read. Where one exception wraps
				// another, the inner cause is named.
				Exception cause = error.InnerException ?? error;
				Console.WriteLine("failed: " + words[0] + ": " + cause.GetType().Name + ": " + cause.Message);
			}
		}
	}

	/// <summary>
	/// Runs one command and returns false only for quit, which ends Main's loop.
	/// </summary>
	static bool run(Scene scene, string[] words)
	{
		switch (words[0])
		{
			case "frames": scene.frames(int.Parse(words[1])); break;
			// The word after the press target is optional and is passed as null when absent.
			case "press": scene.press(words[1], words.Length > 2 ? words[2] : null); break;
			case "tap": scene.tap(float.Parse(words[1]), float.Parse(words[2])); break;
			case "drag": scene.drag(words[1], float.Parse(words[2]), float.Parse(words[3])); break;
			case "slide": scene.slide(words[1], float.Parse(words[2])); break;
			case "pinch": scene.pinch(float.Parse(words[1])); break;
			// Screen size feeds the pixel to tile conversion in Tile.ScreenToMapPosition, which
			// scales by Screen.height and centres on half the width and height.
			case "screen": Screen.width = int.Parse(words[1]); Screen.height = int.Parse(words[2]); break;
			case "show":
				for (int i = 1; i < words.Length; i++) { show(words[i], scene.field(words[i])); }
				break;
			case "map": show_map(); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return true;
	}

	/// <summary>
	/// A GameObject must carry Text, Image and Slider components, or the missing one throws and
	/// Main reports the failure. Lists print each element under name[i], recursing into nested
	/// lists, and other values print through ToString.
	/// </summary>
	static void show(string name, object value)
	{
		if (value is GameObject)
		{
			GameObject thing = (GameObject)value;
			Text text = thing.GetComponent<Text>();
			Image image = thing.GetComponent<Image>();
			Slider slider = thing.GetComponent<Slider>();
			Console.WriteLine(name + ": " + (thing.activeSelf ? "active" : "hidden")
				+ " text=\"" + text.text.Replace("\n", "\\n") + "\" textcolor=" + hex(text.color)
				+ " image=" + hex(image.color) + (image.sprite != null ? " sprite=" + image.sprite.name : "")
				+ " slider=" + slider.value);
		}
		else if (value is IList && !(value is string))
		{
			IList list = (IList)value;
			for (int i = 0; i < list.Count; i++) { show(name + "[" + i + "]", list[i]); }
		}
		else if (value is Camera)
		{
			Camera camera = (Camera)value;
			Console.WriteLine(name + ": position=(" + camera.transform.position.x + ", " + camera.transform.position.y + ") size=" + camera.orthographicSize);
		}
		else if (value is Color) { Console.WriteLine(name + " = " + hex((Color)value)); }
		else { Console.WriteLine(name + " = " + value); }
	}

	// #RRGGBB, with the alpha behind it where it is not opaque.
	static string hex(Color color)
	{
		// Example: Color(1, 0.5, 0, 0.5) gives 0.5 * 255 = 127.5, which Math.Round takes to the
		// even 128, so the result is "#FF8000" followed by the alpha "80".
		string result = "#" + channel(color.r) + channel(color.g) + channel(color.b);
		return color.a < 1f ? result + channel(color.a) : result;
	}

	static string channel(float value) { return ((int)Math.Round(value * 255)).ToString("X2"); }

	// Layer 0 of the tile map, top row first: each tile's set/number and colour.
	static void show_map()
	{
		if (Tile.layers.Count == 0) { Console.WriteLine("no map"); return; }
		TileLayer layer = Tile.layers[0];
		// y counts down from the top row so the printout keeps the map's upward y. Each cell reads
		// set/number followed by the colour, for example "2/5#FFFFFF".
		for (int y = layer.size.y - 1; y >= 0; y--)
		{
			string row = "";
			for (int x = 0; x < layer.size.x; x++)
			{
				row += (x > 0 ? " " : "") + layer.sets[x, y] + "/" + layer.numbers[x, y] + hex(layer.colors[x, y]);
			}
			Console.WriteLine(row);
		}
	}
}
