// Test helper: a new install of the game, built with the example's scene builder and driven the
// way the start drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static readonly string pictures = Path.Combine(AppContext.BaseDirectory, "pictures");

	// The example's pictures, or else each given picture first in a list of its own, so none is locked.
	public static Scene start(params Texture2D[] own)
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		UnityPurchasing.forget_receipts();
		UnityPurchasing.approve_purchases = false;
		foreach (string name in new[] { "iStoreController", "iExtensionProvider" })
		{
			typeof(IapBase).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		return launch(own);
	}

	// The app started again on the same settings.
	public static Scene launch(params Texture2D[] own)
	{
		PreviewLabs.PlayerPrefs.forget();
		Scene scene = Scene.build(own.Length > 0 ? "no pictures" : pictures);
		int i = 0;
		foreach (FieldInfo field in typeof(SceneManagement).GetFields())
		{
			if (field.Name.StartsWith("DB_images_") && i < own.Length) { field.SetValue(scene.game, new List<Texture2D> { own[i++] }); }
		}
		scene.frames(1);
		return scene;
	}

	public static Texture2D picture(int width, int height, Func<int, int, Color> color, string name = "made")
	{
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		for (int x = 0; x < width; x++)
		{
			for (int y = 0; y < height; y++) { texture.SetPixel(x, y, color(x, y)); }
		}
		return texture;
	}

	// Chooses the picture in the slot of the chooser and starts it.
	public static void open(Scene scene, int slot, bool as_new = true)
	{
		scene.game.menu_START_clicked();
		scene.game.pic_chooser_clicked(slot);
		scene.game.start_game(as_new);
		scene.frames(60);
	}

	// The screen pixel at the centre of tile (x, y), through the camera.
	public static Vector3 pixel_of(Scene scene, int x, int y)
	{
		Camera camera = scene.game.TheCamera;
		float pixels_per_unit = Screen.height / (2f * camera.orthographicSize);
		return new Vector3(Screen.width / 2f + (x * 0.98f - camera.transform.position.x) * pixels_per_unit,
			Screen.height / 2f + (y * 0.98f - camera.transform.position.y) * pixels_per_unit, 0);
	}

	public static void tap_tile(Scene scene, int x, int y)
	{
		Vector3 pixel = pixel_of(scene, x, y);
		scene.tap(pixel.x, pixel.y);
	}

	public static string text(GameObject thing) { return thing.GetComponent<Text>().text; }
	public static Color color(GameObject thing) { return thing.GetComponent<Image>().color; }
	public static float slider(GameObject thing) { return thing.GetComponent<Slider>().value; }
	public static T field<T>(Scene scene, string name) { return (T)scene.field(name); }
}
