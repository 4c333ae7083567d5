// The engine's part of the game: builds the scene the way the inspector set it up, runs the
// frames, and passes input on to the game. The tests build their scene with it too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using StbImageSharp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the game's behaviours and drives them through reflection, standing in for the engine's own
/// scene loading, frame loop and input events.
/// </summary>
public class Scene
{
	public SceneManagement game;
	public Iap iap;
	public FlareUp flare_up;
	public MouseDragHandler mouse_drag_handler;
	/// <summary>
	/// The order here is the order of the Start and Update calls. owner searches it by class name.
	/// </summary>
	readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	/// <summary>
	/// Start is deferred to the first frames call rather than run in build.
	/// </summary>
	bool started;

	/// <summary>
	/// Resets the static engine state first, so each built scene starts from the same time, a
	/// 1280x720 screen, no input and no main camera. Every public instance field of SceneManagement
	/// whose type is handled below is then filled. Fields of any other type are left as they are.
	/// </summary>
	public static Scene build(string pictures)
	{
		Time.time = 0f;
		Screen.width = 1280;
		Screen.height = 720;
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.touches = new Touch[0];
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.quit_requested = false;
		Camera.main = null;

		Scene scene = new Scene();
		GameObject root = new GameObject("SceneMgr");
		scene.game = root.AddComponent<SceneManagement>();
		scene.iap = root.AddComponent<Iap>();
		foreach (FieldInfo field in typeof(SceneManagement).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(GameObject)) { field.SetValue(scene.game, ui_object(field.Name)); }
			else if (field.FieldType == typeof(Sprite)) { field.SetValue(scene.game, blank_sprite(field.Name)); }
			else if (field.FieldType == typeof(List<GameObject>))
			{
				List<GameObject> list = new List<GameObject>();
				// Lists whose name starts with "Stars_" get 12 objects. Every other GameObject
				// list gets 70.
				int count = field.Name.StartsWith("Stars_") ? 12 : 70;
				for (int i = 0; i < count; i++) { list.Add(ui_object(field.Name + "[" + i + "]")); }
				field.SetValue(scene.game, list);
			}
			else if (field.FieldType == typeof(List<Sprite>))
			{
				List<Sprite> list = new List<Sprite>();
				for (int i = 0; i < 70; i++) { list.Add(blank_sprite(field.Name + "[" + i + "]")); }
				field.SetValue(scene.game, list);
			}
			else if (field.FieldType == typeof(List<Texture2D>)) { field.SetValue(scene.game, load_pictures(Path.Combine(pictures, field.Name))); }
		}

		// Set after the reflection pass, because that pass fills no Camera field.
		scene.game.TheCamera = new GameObject("TheCamera").AddComponent<Camera>();
		scene.game.TheCamera.orthographicSize = 10;
		scene.game.TheCamera.transform.position = new Vector3(0, 0, -10);
		scene.game.drag_palette_speed = 10;
		scene.game.waitdelay_till_next_drag = 5;
		// done_drag pans by direction * drag_sensitivity * orthographicSize / 10. With size 10, a
		// 100-pixel drag moves 100 * 0.05 * 1 = 5 units.
		scene.game.drag_sensitivity = 0.05f;
		scene.game.orthoZoomSpeed = 0.05f;
		scene.game.version_string = "v1.0";
		scene.game.color_for_hole_in_pic = new Color(0.9f, 0.9f, 0.9f);
		scene.game.overlay_drawtypeimage_color = new Color(1f, 1f, 1f, 0.5f);
		scene.game.thechooserhighlightcolor = new Color(1f, 0.8f, 0f);
		scene.game.selectorhighlightcolor = new Color(0.5f, 0.8f, 1f);
		// The colour-depth sliders hold an exponent from 1 to 5. The game shows 2^value colours,
		// so the start value of 4 gives 16.
		foreach (GameObject slider in new[] { scene.game.Selected_ColourDepthSlider, scene.game.Selected_ColourDepthSlider_P })
		{
			slider.GetComponent<Slider>().maxValue = 5;
			slider.GetComponent<Slider>().minValue = 1;
			slider.GetComponent<Slider>().value = 4;
		}
		foreach (GameObject slider in new[] { scene.game.ZoomSlider_L, scene.game.ZoomSlider_P })
		{
			slider.GetComponent<Slider>().maxValue = 100;
			slider.GetComponent<Slider>().minValue = 2;
		}

		scene.flare_up = new GameObject("FlareUp").AddComponent<FlareUp>();
		scene.flare_up.TheText = ui_object("TheText");
		scene.mouse_drag_handler = new GameObject("MouseDragHandler").AddComponent<MouseDragHandler>();
		// Behaviours made before this line are never run by frames unless they appear in this
		// list.
		scene.behaviours.AddRange(new MonoBehaviour[] { scene.game, scene.iap, scene.flare_up, scene.mouse_drag_handler });
		return scene;
	}

	/// <summary>
	/// Each UI object carries a Text, an Image and a Slider, so any of those GetComponent calls the
	/// game makes finds one, whatever the object stands for.
	/// </summary>
	static GameObject ui_object(string name)
	{
		GameObject thing = new GameObject(name);
		thing.AddComponent<Text>();
		thing.AddComponent<Image>();
		thing.AddComponent<Slider>();
		return thing;
	}

	/// <summary>
	/// A 1x1 texture with a centred pivot at 100 pixels per unit. Its name carries the field name
	/// and index, so sprites can be told apart.
	/// </summary>
	static Sprite blank_sprite(string name)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100f);
	}

	// Every PNG of the folder, in name order; the texture is named after the file.
	static List<Texture2D> load_pictures(string folder)
	{
		List<Texture2D> pictures = new List<Texture2D>();
		if (!Directory.Exists(folder)) { return pictures; }
		List<string> files = new List<string>(Directory.GetFiles(folder, "*.png"));
		// Ordinal sorting keeps the order the same whatever the current culture.
		files.Sort(StringComparer.Ordinal);
		foreach (string file in files)
		{
			// Each pixel is decoded to four bytes, red, green, blue and alpha.
			ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
			Texture2D texture = new Texture2D(image.Width, image.Height);
			texture.name = Path.GetFileNameWithoutExtension(file);
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					// The decoded rows run top to bottom, while texture y counts from the bottom,
					// so rows are flipped. For width 2 and height 3, pixel x=1, y=0 reads byte
					// ((3-1-0)*2+1)*4 = 20.
					int at = ((image.Height - 1 - y) * image.Width + x) * 4;
					texture.SetPixel(x, y, new Color(image.Data[at] / 255f, image.Data[at + 1] / 255f, image.Data[at + 2] / 255f, image.Data[at + 3] / 255f));
				}
			}
			pictures.Add(texture);
		}
		return pictures;
	}

	// The engine's frames: Start() on every behaviour first, then Update() on each, every frame.
	public void frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			if (!started)
			{
				started = true;
				foreach (MonoBehaviour behaviour in behaviours) { call(behaviour, "Start"); }
			}
			foreach (MonoBehaviour behaviour in behaviours) { call(behaviour, "Update"); }
			// Time advances after each frame. With a frame rate of 30, thirty frames add one
			// second.
			Time.time += 1f / Application.targetFrameRate;
		}
	}

	// A button or an engine message: a method of SceneManagement, or Type.METHOD of another behaviour.
	public object press(string method, string argument = null)
	{
		// owner strips any "Type." prefix from method.
		object target = owner(ref method);
		MethodInfo info = find_method(target.GetType(), method);
		if (info == null) { throw new ArgumentException("no method " + method); }
		// Only the first parameter is filled, converted from the argument string; any further
		// slots stay null. press("tile_chosen", "3") passes the int 3.
		object[] arguments = new object[info.GetParameters().Length];
		if (arguments.Length > 0) { arguments[0] = Convert.ChangeType(argument, info.GetParameters()[0].ParameterType); }
		// Gives back the method's return value, or null for a void method.
		return info.Invoke(target, arguments);
	}

	// A tap at screen pixel x, y: the mouse is there, then the picture's click.
	public void tap(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		// Calls the click check directly, so no Update runs as part of a tap.
		game.consider_process_centreclick();
	}

	// A drag's direction raised into a drag callback where the pointer is, as the event system does.
	public void drag(string method, float dx, float dy)
	{
		// The pointer moves by the delta before the callback, so the callback sees it where the
		// drag ends.
		Input.mousePosition = new Vector3(Input.mousePosition.x + dx, Input.mousePosition.y + dy, 0);
		Events.Vector2 drag_event = new Events.Vector2();
		// The named game method must take one Vector2 and return void, such as done_drag.
		// Otherwise CreateDelegate throws.
		drag_event.AddListener((UnityEngine.Events.UnityAction<Vector2>)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<Vector2>), game, method));
		drag_event.Invoke(new Vector2(dx, dy));
	}

	// A slider moved to value, then the handler that the inspector wires to it.
	public void slide(string slider, float value)
	{
		// Maps slider field names to their handlers. slide("ZoomSlider_L", 50) sets 50 and then
		// presses zoom_slider_change_L.
		Dictionary<string, string> handlers = new Dictionary<string, string> {
			{ "Selected_ColourDepthSlider", "colors_slider_change_L" }, { "Selected_ColourDepthSlider_P", "colors_slider_change_P" },
			{ "ZoomSlider_L", "zoom_slider_change_L" }, { "ZoomSlider_P", "zoom_slider_change_P" } };
		if (!handlers.ContainsKey(slider)) { throw new ArgumentException("no slider " + slider); }
		((GameObject)field(slider)).GetComponent<Slider>().value = value;
		// The handler runs after the value is set, so it reads the new value. The colour handlers
		// copy it to the other orientation's slider.
		press(handlers[slider]);
	}

	// Two touches moving distance pixels apart during one frame.
	public void pinch(float distance)
	{
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		// For distance 40 at centre 640, the touches sit at 520 and 760 and moved -20 and +20 this
		// frame. A negative distance moves them together.
		Input.touches = new Touch[] {
			new Touch { position = centre - new Vector2(100 + distance / 2, 0), deltaPosition = new Vector2(-distance / 2, 0) },
			new Touch { position = centre + new Vector2(100 + distance / 2, 0), deltaPosition = new Vector2(distance / 2, 0) } };
		frames(1);
		// Cleared after the one frame, so later frames see no touches.
		Input.touches = new Touch[0];
	}

	// The behaviour that Type.NAME names, with name left as NAME; the game where there is no Type.
	MonoBehaviour owner(ref string name)
	{
		if (!name.Contains(".")) { return game; }
		string type_name = name.Substring(0, name.IndexOf('.'));
		name = name.Substring(name.IndexOf('.') + 1);
		// Matches the bare class name and takes the first behaviour found.
		MonoBehaviour target = behaviours.Find(b => b.GetType().Name == type_name);
		if (target == null) { throw new ArgumentException("no behaviour " + type_name); }
		return target;
	}

	static void call(object target, string method)
	{
		MethodInfo info = find_method(target.GetType(), method);
		// A missing Start or Update is skipped without error.
		if (info != null) { info.Invoke(target, null); }
	}

	static MethodInfo find_method(Type type, string method)
	{
		// Walks up the base types with DeclaredOnly, so private methods declared in a base class
		// are found too. The most derived declaration wins.
		for (; type != null; type = type.BaseType)
		{
			MethodInfo info = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (info != null) { return info; }
		}
		return null;
	}

	// A field of the game, public or not, or Type.FIELD of another behaviour.
	public object field(string name)
	{
		object target = owner(ref name);
		// Uses the same base-type walk as find_method, so private fields of base classes can be
		// read.
		for (Type type = target.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo info = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (info != null) { return info.GetValue(target); }
		}
		throw new ArgumentException("no field " + name);
	}
}
