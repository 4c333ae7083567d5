/*
 * Drives the colouring game from a built scene through xunit facts: each fact starts a new install
 * with its own small pictures, opens one from the chooser, then taps, drags, pinches or calls the
 * game's button handlers and reads back tiles, texts and saved preferences. The helpers here build
 * the pictures and read layer 0 of the tile map, where each cell holds a set, a number and a
 * colour. Steps that run over time, such as preparing an image, saving or sliding the palette, are
 * advanced with scene.frames, so the number of frames waited decides what a fact can see.
 */
using System.Collections.Generic;
using System.Linq;
using SpriteTile;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Pure red and blue; right tiles are compared against reduced(red) or reduced(blue), while a
	/// wrong tap shows pure Color.red.
	/// </summary>
	static readonly Color red = new Color(1, 0, 0);
	static readonly Color blue = new Color(0, 0, 1);
	// A colour as the game reduces it: each channel to a multiple of 8 of 256.
	static Color reduced(Color color) { return new Color((int)Mathf.Min(255, 256 * color.r) / 8 * 8 / 256f, (int)Mathf.Min(255, 256 * color.g) / 8 * 8 / 256f, (int)Mathf.Min(255, 256 * color.b) / 8 * 8 / 256f); }

	// Three red tiles and a blue one at (1, 0): red is colour 1, blue colour 2.
	static Scene red_and_blue()
	{
		// Play.start puts this picture first in a list of its own, so slot 0 of the chooser opens
		// it.
		Scene scene = Play.start(Play.picture(2, 2, (x, y) => x == 1 && y == 0 ? blue : red));
		// Play.open starts the picture as new and waits 60 frames, so the image is prepared before
		// the first tap.
		Play.open(scene, 0);
		return scene;
	}

	/// <summary>
	/// Reads a cell of layer 0 as set/number: in these facts an unpainted tile reads 0 and its
	/// colour's number (red 0/1, blue 0/2), a hole reads 0/0, and a rightly painted tile reads 1
	/// and the draw tile, 55 unless another is chosen.
	/// </summary>
	static string tile(int x, int y)
	{
		TileLayer layer = Tile.layers[0];
		return layer.sets[x, y] + "/" + layer.numbers[x, y];
	}

	/// <summary>
	/// Unpainted tiles read white, a wrong tap leaves pure red, and a right tap leaves the reduced
	/// colour.
	/// </summary>
	static Color tile_color(int x, int y) { return Tile.layers[0].colors[x, y]; }

	// Pixels in rows from the bottom, each colour as many times as its count; the last pixel a hole.
	static Texture2D counted(int width, int height, params (Color color, int count)[] colours)
	{
		// Each (colour, count) pair expands in order, so the list holds the pixels row by row from
		// y = 0 upwards.
		List<Color> pixels = colours.SelectMany(c => Enumerable.Repeat(c.color, c.count)).ToList();
		// The transparent pixel comes last, so when the counts fill all but one cell the top-right
		// cell becomes a hole.
		pixels.Add(new Color(0, 0, 0, 0));
		// Index y * width + x reads row y from the left; with width 9, pixel (8, 5) is index 53.
		return Play.picture(width, height, (x, y) => pixels[y * width + x]);
	}

	/// <summary>
	/// The counts sum to 53, so with the hole they fill a 9 by 6 picture of 54 pixels; black, with
	/// 11, is the most used.
	/// </summary>
	static readonly (Color, int)[] eight_colours = {
		(new Color(0, 0, 0), 11), (new Color(0, 1, 0), 3), (new Color(0, 0, 1), 4), (new Color(0, 1, 1), 5),
		(new Color(1, 0, 0), 9), (new Color(1, 1, 0), 8), (new Color(1, 0, 1), 7), (new Color(1, 1, 1), 6) };

	/// <summary>
	/// Sets use_switcher before the game starts, picks slot 0 and moves the colour depth slider,
	/// then starts a new game without running any frames, so the caller can watch the preparation.
	/// </summary>
	static Scene start_with_depth(Texture2D picture, int depth, bool use_switcher = false)
	{
		Scene scene = Play.start(picture);
		scene.game.use_switcher = use_switcher;
		scene.game.menu_START_clicked();
		scene.game.pic_chooser_clicked(0);
		scene.slide("Selected_ColourDepthSlider", depth);
		scene.game.start_game(true);
		return scene;
	}

	[Fact]
	public void starting_a_picture_reduces_it_to_its_most_used_colours_over_the_frames()
	{
		// Depth 4 over eight distinct colours keeps all eight, as the counter shows.
		Scene scene = start_with_depth(counted(9, 6, eight_colours), 4);
		SceneManagement game = scene.game;
		List<string> shown = new List<string>();
		// The overlay text is read before each frame advances, so shown gets one entry for each
		// frame the processing panel was up.
		for (int i = 0; i < 60; i++)
		{
			if (game.ProcessingOverlayPanel_L.activeSelf) { shown.Add(Play.text(game.ProcessingText_L)); }
			scene.frames(1);
		}
		// The first text read is 10%.
		Assert.Equal("PREPARING IMAGE...\n\n10%", shown[0]);
		Assert.Contains("PREPARING IMAGE...\n\n50%", shown);
		Assert.False(game.ProcessingOverlayPanel_L.activeSelf);
		Assert.True(game.UI_Landscape.activeSelf);
		Assert.False(game.PicChooseCanvas_Landscape.activeSelf);
		Assert.Equal("COLORS\n 1 - 8  OF 8", Play.text(game.palette_counterText_L));
		Assert.Equal(Color.black, Play.color(game.palette_images_L[0]));
		// Both sides are sorted by their text form, so only the set of the first eight palette
		// colours is checked, not their order.
		Assert.Equal(eight_colours.Select(c => reduced(c.Item1)).OrderBy(c => c.ToString()), game.palette_images_P.Take(8).Select(Play.color).OrderBy(c => c.ToString()));
		Assert.False(game.palette_images_L[8].activeSelf);
		// Black, the colour with the highest count, is the one selected for painting.
		Assert.Equal(Color.black, Play.color(game.paint_color_Picture_L));
		// The hole at index 53 has set 0 and number 0 and takes the game's hole colour.
		Assert.Equal("0/0", tile(8, 5));
		Assert.Equal(game.color_for_hole_in_pic, tile_color(8, 5));
		Assert.Equal(6f, Play.slider(game.ZoomSlider_L));
		Assert.Equal(17f, game.ZoomSlider_P.GetComponent<UnityEngine.UI.Slider>().maxValue);
		Assert.Equal(6f, game.TheCamera.orthographicSize, 0);

		// Depth 2 on the same picture keeps four colours, black still first.
		scene = start_with_depth(counted(9, 6, eight_colours), 2);
		scene.frames(60);
		Assert.Equal("COLORS\n 1 - 4  OF 4", Play.text(scene.game.palette_counterText_L));
		Assert.Equal(Color.black, Play.color(scene.game.palette_images_L[0]));
	}

	[Fact]
	public void the_switcher_alternates_between_dropping_and_adding_colours()
	{
		// With the switcher on, depth 4 ends with five colours instead of eight.
		Scene scene = start_with_depth(counted(9, 6, eight_colours), 4, true);
		scene.frames(60);
		Assert.Equal("COLORS\n 1 - 5  OF 5", Play.text(scene.game.palette_counterText_L));
		Assert.Equal(Color.black, Play.color(scene.game.palette_images_L[0]));
	}

	[Fact]
	public void taps_paint_tiles_right_or_red_and_complete_colours_and_the_picture()
	{
		Scene scene = red_and_blue();
		SceneManagement game = scene.game;
		Assert.Equal("0/1", tile(0, 0));
		Assert.Equal("0/2", tile(1, 0));
		// Red is selected at the start, so this tap on a red tile is right and turns it into draw
		// tile 55 in set 1.
		Play.tap_tile(scene, 0, 0);
		Assert.Equal("1/55", tile(0, 0));
		// reduced(red) traced: 256 * 1 = 256, capped to 255, then 255 / 8 * 8 = 248, and 248 / 256
		// = 0.96875 for the red channel.
		Assert.Equal(reduced(red), tile_color(0, 0));
		// One right tile of four gives 25%.
		Assert.Equal("25% DONE", Play.text(game.ComplText_L));
		// Red on the blue tile is wrong: the tile keeps its number, turns pure red, and the
		// percentage stays.
		Play.tap_tile(scene, 1, 0);
		Assert.Equal("0/2", tile(1, 0));
		Assert.Equal(Color.red, tile_color(1, 0));
		Assert.Equal("25% DONE", Play.text(game.ComplText_P));
		Play.tap_tile(scene, 0, 1);
		Assert.False(game.PaintColor_StarCentre_L.activeSelf);
		// This tap completes all three red tiles, which shows the star and swaps red's palette
		// number to the done overlay.
		Play.tap_tile(scene, 1, 1);
		Assert.True(game.PaintColor_StarCentre_L.activeSelf);
		Assert.Equal("DONE_overlay_pic", game.palette_darknumber_images_L[0].GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal("75% DONE", Play.text(game.ComplText_L));
		Assert.False(PreviewLabs.PlayerPrefs.HasKey("image at 0*0"));
		// Index 1 is the second colour, blue.
		game.select_color(1);
		Assert.Equal(reduced(blue), Play.color(game.paint_color_Picture_P));
		// The right colour over the wrong red tile makes it right and finishes the picture.
		Play.tap_tile(scene, 1, 0);
		Assert.Equal(reduced(blue), tile_color(1, 0));
		Assert.Equal("100% DONE", Play.text(game.ComplText_L));
		Assert.True(game.StarCentre_L.activeSelf);
		// Finishing saves under the key for slot 0; with all four tiles right the numbers read
		// @4@4.
		Assert.Equal("TT|TT@4@4@0@4", PreviewLabs.PlayerPrefs.GetString("image at 0*0"));
		// The star shown on completion is hidden again after 60 frames.
		scene.frames(60);
		Assert.False(game.StarCentre_P.activeSelf);
	}

	[Fact]
	public void progress_is_saved_every_fifteen_right_tiles_on_a_small_picture()
	{
		Scene scene = Play.start(Play.picture(5, 4, (x, y) => red));
		Play.open(scene, 0);
		// Taps at (i % 5, i / 5) cover rows 0 and 1 and (0..3, 2), fourteen right tiles, still
		// with no save.
		for (int i = 0; i < 14; i++) { Play.tap_tile(scene, i % 5, i / 5); }
		Assert.False(PreviewLabs.PlayerPrefs.HasKey("image at 0*0"));
		// The fifteenth right tile triggers the save, whose numbers read 15 of 20.
		Play.tap_tile(scene, 4, 2);
		Assert.EndsWith("@15@20@0@4", PreviewLabs.PlayerPrefs.GetString("image at 0*0"));
	}

	[Fact]
	public void a_tap_outside_the_picture_or_on_a_hole_changes_nothing()
	{
		// The third pixel is transparent, so the picture has two paintable tiles.
		Scene scene = Play.start(Play.picture(3, 1, (x, y) => x == 2 ? new Color(0, 0, 0, 0) : red));
		Play.open(scene, 0);
		// Taps on the hole, past the right edge, below row 0 and at screen pixel (1, 1) are all
		// expected to change nothing.
		Play.tap_tile(scene, 2, 0);
		Play.tap_tile(scene, 3, 0);
		Play.tap_tile(scene, 0, -1);
		scene.tap(1, 1);
		Assert.Equal("0% DONE", Play.text(scene.game.ComplText_L));
		Assert.Equal("0/0", tile(2, 0));
		// One right tile of the two paintable ones gives 50%, since the hole is not counted.
		Play.tap_tile(scene, 1, 0);
		Assert.Equal("50% DONE", Play.text(scene.game.ComplText_L));
	}

	[Fact]
	public void forbid_late_error_keeps_a_right_tile_from_being_painted_over()
	{
		Scene scene = red_and_blue();
		Play.tap_tile(scene, 0, 0);
		// With blue now selected, the next tap on the right red tile is wrong.
		scene.game.select_color(1);
		scene.game.forbid_late_error = true;
		// With forbid_late_error on, the right tile and the percentage stay.
		Play.tap_tile(scene, 0, 0);
		Assert.Equal("1/55", tile(0, 0));
		Assert.Equal("25% DONE", Play.text(scene.game.ComplText_L));
		scene.game.forbid_late_error = false;
		// With it off, the wrong colour undoes the right tile, back to 0/1 and 0%.
		Play.tap_tile(scene, 0, 0);
		Assert.Equal("0/1", tile(0, 0));
		Assert.Equal("0% DONE", Play.text(scene.game.ComplText_L));
	}

	[Fact]
	public void drags_pan_inside_the_picture_or_paint_and_pinch_and_sliders_zoom()
	{
		// 20 by 20 tiles give a picture larger than the view, so the camera can pan.
		Scene scene = Play.start(Play.picture(20, 20, (x, y) => red));
		Play.open(scene, 0);
		SceneManagement game = scene.game;
		Camera camera = game.TheCamera;
		Assert.Equal(9.9f, camera.transform.position.x, 3);
		float size = camera.orthographicSize;
		scene.drag("done_drag", 20, -10);
		// A pan of (20, -10) pixels moves the camera against the drag by 0.05 * size / 10 units a
		// pixel; at size 10 that is 1 unit left and 0.5 up.
		Assert.Equal(9.9f - 20 * 0.05f * size / 10, camera.transform.position.x, 3);
		Assert.Equal(9.9f + 10 * 0.05f * size / 10, camera.transform.position.y, 3);
		// The first tap after a pan leaves the tile unpainted; the second paints it.
		Play.tap_tile(scene, 5, 5);
		Assert.Equal("0/1", tile(5, 5));
		Play.tap_tile(scene, 5, 5);
		Assert.Equal("1/55", tile(5, 5));
		// An oversized drag is clamped at the picture's edge, x 0 and y 20.
		scene.drag("done_drag", 10000, -10000);
		Assert.Equal(0f, camera.transform.position.x);
		Assert.Equal(20f, camera.transform.position.y);
		Play.tap_tile(scene, 0, 19);
		Assert.Equal("0/1", tile(0, 19));
		game.centre_view();
		Assert.Equal(9.9f, camera.transform.position.y, 3);

		// In continuous drawing mode a drag paints instead of panning.
		game.switch_drag_mode();
		Assert.False(game.DragImageTick.activeSelf);
		Assert.True(game.DrawContinuousTick_P.activeSelf);
		Play.tap_tile(scene, 6, 6);
		Assert.Equal("1/55", tile(6, 6));
		Vector3 from = Play.pixel_of(scene, 6, 6), to = Play.pixel_of(scene, 7, 6);
		// A drag by the screen distance between the centres of tiles 6 and 7 paints (7, 6) and
		// leaves the camera at 9.9.
		scene.drag("done_drag", to.x - from.x, to.y - from.y);
		Assert.Equal("1/55", tile(7, 6));
		Assert.Equal(9.9f, camera.transform.position.x, 3);

		// A pinch of 100 shrinks the size by 100 * 0.05 = 5, and the portrait slider follows.
		scene.pinch(100);
		Assert.Equal(size - 100 * 0.05f, camera.orthographicSize, 3);
		Assert.Equal(camera.orthographicSize, Play.slider(game.ZoomSlider_P));
		// The size is clamped at 2.
		scene.pinch(1000);
		Assert.Equal(2f, camera.orthographicSize);
		scene.pinch(-150);
		// From size 2, a pinch of -150 grows it by 150 * 0.05 / 2 = 3.75, to 5.75.
		Assert.Equal(2f + 150 * 0.05f / 2, Play.slider(game.ZoomSlider_L), 3);
		scene.slide("ZoomSlider_L", 4);
		Assert.Equal(4f, camera.orthographicSize);
		Assert.Equal(4f, Play.slider(game.ZoomSlider_P));
		game.ZoomSlider_P.GetComponent<UnityEngine.UI.Slider>().value = 7;
		game.zoom_slider_change_P();
		Assert.Equal(7f, Play.slider(game.ZoomSlider_L));
		// zoom_out leaves the size 4 below the slider's maximum.
		game.zoom_out();
		Assert.Equal(game.ZoomSlider_L.GetComponent<UnityEngine.UI.Slider>().maxValue - 4, camera.orthographicSize);
	}

	[Fact]
	public void palette_pages_wrap_and_slide_with_the_counter_in_the_chosen_language()
	{
		float[] levels = { 0f, 0.5f, 1f };
		// Pixel k = y * 4 + x gets red levels[k % 3], green k / 3 % 2 and blue k / 6, so all 12
		// pixels differ; k = 7 at (3, 1) is (0.5, 0, 1).
		Scene scene = Play.start(Play.picture(4, 3, (x, y) => new Color(levels[(y * 4 + x) % 3], (y * 4 + x) / 3 % 2, (y * 4 + x) / 6)));
		SceneManagement game = scene.game;
		Play.open(scene, 0);
		// Ten colours to a page: 1 to 10, then 11 to 12.
		Assert.Equal("COLORS\n 1 -10 OF 12", Play.text(game.palette_counterText_L));
		game.next_colorset();
		Assert.Equal("COLORS\n11-12 OF 12", Play.text(game.palette_counterText_L));
		Assert.Equal("COLORS 11-12 OF 12", Play.text(game.palette_counterText_P));
		scene.frames(12);
		Assert.Equal(-0.5f, game.PalettePanel_P.GetComponent<RectTransform>().anchorMin.x, 3);
		Assert.Equal(-3.025f, game.PalettePanel_L.GetComponent<RectTransform>().anchorMin.y, 3);
		Assert.Equal(1.374f, game.PalettePanel_L.GetComponent<RectTransform>().anchorMax.y, 3);
		// Next from the last page wraps to the first, and prev from the first back to the last.
		game.next_colorset();
		Assert.Equal("COLORS\n 1 -10 OF 12", Play.text(game.palette_counterText_L));
		game.prev_colorset();
		Assert.Equal("COLORS\n11-12 OF 12", Play.text(game.palette_counterText_L));
		scene.frames(20);
		// Each palette drag turns a page, but one made straight after another, before the next 20
		// frames, leaves the page as it is.
		scene.drag("palette_P0_done_drag", 0, 10);
		Assert.Equal("COLORS\n 1 -10 OF 12", Play.text(game.palette_counterText_L));
		scene.drag("palette_P0_done_drag", 0, -10);
		Assert.Equal("COLORS\n 1 -10 OF 12", Play.text(game.palette_counterText_L));
		scene.frames(20);
		scene.drag("palette_P0_done_drag", 0, -10);
		Assert.Equal("COLORS\n11-12 OF 12", Play.text(game.palette_counterText_L));

		game.return_from_game();
		scene.frames(10);
		// Language 1 is German, and the counter is rebuilt in it when the next game starts.
		game.click_on_new_language(1);
		game.pic_chooser_clicked(0);
		game.start_game(true);
		scene.frames(60);
		Assert.Equal("FARBEN\n 1 -10 VON 12", Play.text(game.palette_counterText_L));
	}

	[Fact]
	public void views_show_numbers_preview_or_paint_and_the_chosen_tile_is_saved_and_drawn()
	{
		Scene scene = red_and_blue();
		SceneManagement game = scene.game;
		Play.tap_tile(scene, 0, 0);
		// The numbers view hides progress: the painted tile reads 0/1 and white.
		game.show_pic_as_numbers();
		Assert.True(game.PreviewLabel_L.activeSelf);
		Assert.Equal("0/1", tile(0, 0));
		Assert.Equal(Color.white, tile_color(0, 0));
		// The tilemap view shows every tile as right, even the untouched blue one.
		game.show_pic_as_tilemap();
		Assert.Equal("1/55", tile(1, 0));
		Assert.Equal(reduced(blue), tile_color(1, 0));
		game.show_pic_as_painted();
		Assert.False(game.PreviewLabel_P.activeSelf);
		Assert.Equal("0/2", tile(1, 0));
		Assert.Equal("1/55", tile(0, 0));

		game.show_tilechoices_panel();
		Assert.True(game.ChooseTilePanel_L.activeSelf);
		Assert.True(game.ChosenTileTickedImage_L[0].activeSelf);
		// Choice 2 is tile 59; it redraws the painted tile, closes the panel and is saved.
		game.tile_chosen(2);
		Assert.False(game.ChooseTilePanelLeader_P.activeSelf);
		Assert.Equal("1/59", tile(0, 0));
		Assert.Equal(59, PreviewLabs.PlayerPrefs.GetInt("drawtile_tile"));
		game.show_tilechoices_panel();
		game.next_tilechoice_set();
		Assert.True(game.ChosenTileTickedImage_P[2].activeSelf);
		Assert.False(game.ChosenTileTickedImage_P[0].activeSelf);
		game.prev_tilechoice_set();
		Assert.True(game.ChosenTileTickedImage_L[2].activeSelf);
		game.hide_tilechoices_panel();
		Assert.False(game.ChooseTilePanel_P.activeSelf);
		// A choice out of range falls back to tile 55 and saves that.
		game.tile_chosen(99);
		Assert.Equal("1/55", tile(0, 0));
		Assert.Equal(55, PreviewLabs.PlayerPrefs.GetInt("drawtile_tile"));
	}

	[Fact]
	public void clear_misclicks_resets_only_the_wrong_tiles()
	{
		Scene scene = red_and_blue();
		Play.tap_tile(scene, 0, 0);
		Play.tap_tile(scene, 1, 0);
		Assert.Equal(Color.red, tile_color(1, 0));
		// Only the wrong tile goes back to white; the right tile and the percentage stay.
		scene.game.clear_any_reds();
		Assert.Equal(Color.white, tile_color(1, 0));
		Assert.Equal("1/55", tile(0, 0));
		Assert.Equal("25% DONE", Play.text(scene.game.ComplText_L));
	}

	[Fact]
	public void delete_progress_warns_locks_while_unpaid_and_clears_the_picture()
	{
		Scene scene = red_and_blue();
		SceneManagement game = scene.game;
		Play.tap_tile(scene, 0, 0);
		// Without the purchase the warning shows a locked sign and no delete button.
		game.click_on_delete_progress();
		Assert.True(game.DeleteWarningPanel_L.activeSelf);
		Assert.True(game.DeleteLockedSign_P.activeSelf);
		Assert.False(game.DeleteDoItBtn_L.activeSelf);
		game.hide_deletewarning();
		Assert.False(game.DeleteWarningPanel_P.activeSelf);
		// Called directly, delete_progress clears the painted tile and the percentage.
		game.delete_progress();
		Assert.Equal("0/1", tile(0, 0));
		Assert.Equal("0% DONE", Play.text(game.ComplText_L));
	}

	[Fact]
	public void save_and_exit_returns_to_the_chooser_and_continue_brings_the_tiles_back()
	{
		Scene scene = Play.start(Play.picture(2, 2, (x, y) => x == 1 && y == 0 ? blue : red));
		SceneManagement game = scene.game;
		game.menu_START_clicked();
		game.pic_chooser_clicked(0);
		game.Selected_ColourDepthSlider.GetComponent<UnityEngine.UI.Slider>().value = 2;
		game.colors_slider_change_L();
		game.start_game(true);
		scene.frames(60);
		Play.tap_tile(scene, 0, 0);
		// Saving runs over frames: after 3 the game UI is still up, after 8 the chooser is back
		// and the overlay hidden.
		game.return_from_game();
		Assert.True(game.SavingOverlayPanel_L.activeSelf);
		scene.frames(3);
		Assert.True(game.UI_Landscape.activeSelf);
		scene.frames(5);
		Assert.True(game.PicChooseCanvas_Landscape.activeSelf);
		Assert.False(game.SavingOverlayPanel_P.activeSelf);
		Assert.Equal("25% DONE", Play.text(game.Pic_chooser_compltext[0]));

		// Opening a saved picture sets the slider back to the saved depth 2 and offers continue,
		// not start.
		game.Selected_ColourDepthSlider.GetComponent<UnityEngine.UI.Slider>().value = 4;
		game.pic_chooser_clicked(0);
		Assert.True(game.ContinueBtn.activeSelf);
		Assert.False(game.StartBtn_P.activeSelf);
		Assert.Equal(2f, Play.slider(game.Selected_ColourDepthSlider));
		game.start_game(false);
		scene.frames(60);
		Assert.Equal("1/55", tile(0, 0));
		Assert.Equal("25% DONE", Play.text(game.ComplText_L));
		game.return_from_game();
		scene.frames(10);
		game.pic_chooser_clicked(0);
		// start_game(true) on the same picture starts over.
		game.start_game(true);
		scene.frames(60);
		Assert.Equal("0/1", tile(0, 0));
		Assert.Equal("0% DONE", Play.text(game.ComplText_L));
	}

	[Fact]
	public void going_from_painting_straight_to_the_purchase_screen_saves_first()
	{
		Scene scene = red_and_blue();
		Play.tap_tile(scene, 0, 0);
		// Progress is saved before the chooser opens with the parental gate; one right tile reads
		// @1@4.
		scene.game.go_from_painting_straight_to_IAPscreen();
		Assert.Equal("TF|FF@1@4@0@4", PreviewLabs.PlayerPrefs.GetString("image at 0*0"));
		Assert.True(scene.game.PicChooseCanvas_Landscape.activeSelf);
		Assert.Equal("25% DONE", Play.text(scene.game.Pic_chooser_compltext[0]));
		Assert.True(scene.game.ParentalGatePanel.activeSelf);
	}

	[Fact]
	public void cheat_paints_the_top_left_half_with_the_solution()
	{
		Scene scene = Play.start(Play.picture(4, 4, (x, y) => red));
		Play.open(scene, 0);
		// On 4 by 4, (0, 0) and (3, 0) are painted right while (3, 1) and (2, 2) stay unpainted.
		scene.game.cheat();
		Assert.Equal("1/55", tile(0, 0));
		Assert.Equal("1/55", tile(3, 0));
		Assert.Equal("0/1", tile(3, 1));
		Assert.Equal("0/1", tile(2, 2));
	}
}
