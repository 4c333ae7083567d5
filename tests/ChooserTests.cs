/*
 * xUnit tests of the picture chooser, driven through the Play helpers and the scene's
 * SceneManagement object rather than through typed commands. Each test starts a scene with
 * Play.start, either with no arguments, from which it expects five named pictures, or with plain
 * white pictures it makes itself. It then calls the chooser's menu, paging and filter methods,
 * taps tiles, or writes saved progress straight into PreviewLabs.PlayerPrefs. Checks read texts,
 * colours, active flags and slider values, and scene.frames runs frames between steps where a drag
 * or a return needs time, as the panel test shows at 3 and 13 frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChooserTests
{
	/// <summary>
	/// Every pixel is white, and all such pictures share the sprite name "made" unless another name
	/// is given.
	/// </summary>
	static Texture2D plain(int width, int height, string name = "made")
	{
		return Play.picture(width, height, (x, y) => Color.white, name);
	}

	// Paints every tile of the open single-coloured picture, or only the first count of them.
	static void paint(Scene scene, int width, int height, int count = int.MaxValue)
	{
		for (int x = 0; x < width; x++)
		{
			// count is only decremented when a tap follows, so it counts taps, and once it reaches
			// 0 every later column taps nothing. Example: paint(scene, 2, 2, 1) taps only (0, 0),
			// one tile of four, which the filter test later expects as 25% DONE.
			for (int y = 0; y < height && count-- > 0; y++) { Play.tap_tile(scene, x, y); }
		}
	}

	/// <summary>
	/// Leaves the open picture and runs ten frames, after which the filter test expects the painted
	/// progress in the chooser's completion texts.
	/// </summary>
	static void save_and_exit(Scene scene)
	{
		scene.game.return_from_game();
		scene.frames(10);
	}

	[Fact]
	public void chooser_lists_thumbnails_with_size_and_padlocks_and_pages_with_wrap_around()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		game.menu_START_clicked();
		// The two count texts differ: this one breaks lines, while the _P one below puts
		// everything on one line.
		Assert.Equal("IMAGES\n 1 - 5\nOF  5", Play.text(game.pic_chooser_counttext));
		Assert.Equal(new[] { "a_sun_small_painting_object_natural", "a_kitten_small_photo_animal_natural", "a_puppy_small_pixelart_animal_abstract", "b_moon_medium_painting_object_fantasy", "b_cat_medium_photo_animal_natural" },
			game.Pic_chooser_images.Take(5).Select(slot => slot.GetComponent<UnityEngine.UI.Image>().sprite.name));
		// The fourth slot holds the medium moon, reported as 32 x 32.
		Assert.Equal("32 x 32", Play.text(game.Pic_chooser_restext_P[3]));
		// Only the two b_ pictures carry an active padlock, and choosing one opens the parental
		// gate instead of the start button, as a later test checks.
		Assert.Equal(new[] { false, false, false, true, true }, game.Pic_chooser_locked_L.Take(5).Select(padlock => padlock.activeSelf));
		// Only five pictures exist, so the sixth slot is hidden.
		Assert.False(game.Pic_chooser_SLOT[5].activeSelf);

		// Twelve plain pictures of widths 1 to 12 and height 2. Nine fit a page, giving pages 1 -
		// 9 and 10 - 12, so slot 0 of the second page is the 10 x 2 picture.
		scene = Play.start(Enumerable.Range(1, 12).Select(i => plain(i, 2)).ToArray());
		game = scene.game;
		game.menu_START_clicked();
		Assert.Equal("IMAGES 1 - 9  OF  12", Play.text(game.pic_chooser_counttext_P));
		Assert.True(game.fake_right_Pic_chooser_SLOT_L[2].activeSelf);
		Assert.False(game.fake_right_Pic_chooser_SLOT_L[3].activeSelf);
		game.pic_chooser_nextpage();
		Assert.Equal("IMAGES\n 10 - 12\nOF  12", Play.text(game.pic_chooser_counttext));
		Assert.Equal("10 x 2", Play.text(game.Pic_chooser_restext[0]));
		// Paging wraps: next from the last page goes to the first, and previous from the first
		// goes back to the last.
		game.pic_chooser_nextpage();
		Assert.Equal("IMAGES\n 1 - 9\nOF  12", Play.text(game.pic_chooser_counttext));
		game.pic_chooser_prevpage();
		Assert.Equal("IMAGES\n 10 - 12\nOF  12", Play.text(game.pic_chooser_counttext));

		// A leftward drag of the done handle moves the panel: its anchorMin.x is -0.3 after 3
		// frames and back at 0 after 10 more, with the page turned from 10 - 12 to 1 - 9.
		scene.drag("PicChooser_done_drag", -30, 0);
		scene.frames(3);
		RectTransform panel = game.real_Pic_chooser_Panel_P.GetComponent<RectTransform>();
		Assert.Equal(-0.3f, panel.anchorMin.x, 3);
		scene.frames(10);
		Assert.Equal(0f, panel.anchorMin.x, 3);
		Assert.Equal(0.75f, game.real_Pic_chooser_Panel_L.GetComponent<RectTransform>().anchorMax.x, 3);
		Assert.Equal("IMAGES\n 1 - 9\nOF  12", Play.text(game.pic_chooser_counttext));
		scene.drag("PicChooser_done_drag", 30, 0);
		scene.frames(13);
		Assert.Equal("IMAGES\n 1 - 9\nOF  12", Play.text(game.pic_chooser_counttext));
		scene.drag("PicChooser_done_drag", 30, 0);
		scene.frames(13);
		Assert.Equal("IMAGES\n 10 - 12\nOF  12", Play.text(game.pic_chooser_counttext));
	}

	[Fact]
	public void a_status_filter_lists_only_done_begun_or_new_pictures_and_highlights_its_button()
	{
		// Three plain pictures: the first is painted fully (2 of 2 tiles, 100%), the second on one
		// tile of four (25%), and the third not at all, which shows an empty text.
		Scene scene = Play.start(plain(2, 1), plain(2, 2), plain(3, 3));
		SceneManagement game = scene.game;
		Play.open(scene, 0);
		paint(scene, 2, 1);
		save_and_exit(scene);
		Play.open(scene, 1);
		paint(scene, 2, 2, 1);
		save_and_exit(scene);
		Assert.Equal("100% DONE", Play.text(game.Pic_chooser_compltext[0]));
		Assert.Equal("25% DONE", Play.text(game.Pic_chooser_compltext_P[1]));
		Assert.Equal("", Play.text(game.Pic_chooser_compltext[2]));

		Dictionary<string, string> shown = new Dictionary<string, string> { { "done", "2 x 1" }, { "partial", "2 x 2" }, { "new", "3 x 3" } };
		// Each status filter should leave exactly one picture, recognised by its size text, and
		// highlight only its own button. HideCompl_ticked should be active for every filter except
		// done.
		foreach (KeyValuePair<string, string> filter in shown)
		{
			game.change_imagechoice_to(filter.Key);
			Assert.Equal("1 IMAGE FOR THIS CRITERIA", Play.text(game.pic_chooser_counttext));
			Assert.Equal(filter.Value, Play.text(game.Pic_chooser_restext[0]));
			Assert.Equal(filter.Key == "done", Play.color(game.JustDonePics_Btn) == game.selectorhighlightcolor);
			Assert.Equal(filter.Key == "new", Play.color(game.JustNewPics_Btn_P) == game.selectorhighlightcolor);
			Assert.Equal(filter.Key != "done", game.HideCompl_ticked.activeSelf);
			Assert.Equal(filter.Key == "done", game.HideCompl_unticked_P.activeSelf);
		}
		game.change_imagechoice_to("all");
		Assert.Equal("IMAGES\n 1 - 3\nOF  3", Play.text(game.pic_chooser_counttext));
		Assert.Equal(game.selectorhighlightcolor, Play.color(game.JustAllPics_Btn));
		Assert.Equal(Color.white, Play.color(game.JustPartialPics_Btn));
	}

	[Fact]
	public void tag_filters_list_only_the_tagged_pictures_and_apply_together()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		game.menu_START_clicked();
		// Tag filters match words in the picture names: small keeps the three a_ pictures, animal
		// then keeps the kitten and puppy, photo keeps only the kitten, and fantasy keeps none.
		game.change_filter_size("small");
		Assert.Equal("IMAGES\n 1 - 3\nOF  3", Play.text(game.pic_chooser_counttext));
		Assert.Equal(Color.black, game.TagBtns_size[0].GetComponent<UnityEngine.UI.Text>().color);
		Assert.True(game.TagBtnsWhite_size_P[0].activeSelf);
		Assert.False(game.TagBtnsWhite_size_P[3].activeSelf);
		game.change_filter_object("animal");
		Assert.Equal("IMAGES\n 1 - 2\nOF  2", Play.text(game.pic_chooser_counttext));
		game.change_filter_pixelation("photo");
		Assert.Equal("1 IMAGE FOR THIS CRITERIA", Play.text(game.pic_chooser_counttext));
		Assert.Equal("a_kitten_small_photo_animal_natural", game.Pic_chooser_images[0].GetComponent<UnityEngine.UI.Image>().sprite.name);
		game.change_filter_abstract("fantasy");
		Assert.Equal("NO IMAGE FOR THIS CRITERIA", Play.text(game.pic_chooser_counttext_P));
		Assert.False(game.Pic_chooser_SLOT[0].activeSelf);
		// With size, pixelation and object back to any, fantasy alone still keeps one picture, the
		// moon, and its white tag button stays active.
		game.change_filter_size("any");
		game.change_filter_pixelation("any");
		game.change_filter_object("any");
		Assert.Equal("1 IMAGE FOR THIS CRITERIA", Play.text(game.pic_chooser_counttext));
		Assert.True(game.TagBtnsWhite_abstract[2].activeSelf);
		game.change_filter_abstract("any");
		// No picture among the five is tagged large.
		game.change_filter_size("large");
		Assert.Equal("NO IMAGE FOR THIS CRITERIA", Play.text(game.pic_chooser_counttext));
		game.change_filter_size("any");
		Assert.Equal("IMAGES\n 1 - 5\nOF  5", Play.text(game.pic_chooser_counttext));
	}

	[Fact]
	public void the_tag_filters_apply_together_with_the_status_filter()
	{
		Scene scene = Play.start();
		scene.game.menu_START_clicked();
		// Progress is written straight into the prefs store before filtering. With size set to
		// small, the new filter then lists two of the three small pictures, and partial lists the
		// kitten.
		PreviewLabs.PlayerPrefs.SetString("image at 2*0", "TF|FF@1@4@0@4");
		scene.game.change_filter_size("small");
		scene.game.change_imagechoice_to("new");
		Assert.Equal("IMAGES\n 1 - 2\nOF  2", Play.text(scene.game.pic_chooser_counttext));
		scene.game.change_imagechoice_to("partial");
		Assert.Equal("a_kitten_small_photo_animal_natural", scene.game.Pic_chooser_images[0].GetComponent<UnityEngine.UI.Image>().sprite.name);
	}

	[Fact]
	public void choosing_a_picture_highlights_it_and_shows_start_with_the_colour_sliders_in_step()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		game.menu_START_clicked();
		// Clicking slot 1 highlights that slot only. The picture is new, so START shows rather
		// than CONTINUE, together with the colour slider.
		game.pic_chooser_clicked(1);
		Assert.Equal(game.thechooserhighlightcolor, Play.color(game.Pic_chooser_highlight_L[1]));
		Assert.Equal(Color.white, Play.color(game.Pic_chooser_highlight_P[0]));
		Assert.True(game.StartBtn.activeSelf);
		Assert.False(game.ContinueBtn_P.activeSelf);
		Assert.True(game.Selected_ColourDepthSlider.activeSelf);
		Assert.False(game.Selected_NoneTextBox.activeSelf);
		Assert.Equal("\nCHOSEN MAX COLOURS:\n\n16\n", Play.text(game.Selected_ColourDepthText));
		// The paired sliders stay in step: setting either by name moves the other and updates both
		// texts. Slider step n means 2^n colours, so 2 gives 4, 3 gives 8, the default 4 gives 16
		// and 5 gives 32.
		scene.slide("Selected_ColourDepthSlider_P", 2);
		Assert.Equal(2f, Play.slider(game.Selected_ColourDepthSlider));
		Assert.Equal("\nCHOSEN MAX COLOURS:\n\n4\n", Play.text(game.Selected_ColourDepthText));
		scene.slide("Selected_ColourDepthSlider", 5);
		Assert.Equal(5f, Play.slider(game.Selected_ColourDepthSlider_P));
		Assert.Equal("\nCHOSEN MAX COLOURS:\n\n32\n", Play.text(game.Selected_ColourDepthText_P));

		game.pic_chooser_clicked(3);
		Assert.True(game.ParentalGatePanel.activeSelf);
		Assert.False(game.StartBtn.activeSelf);
		Assert.False(game.IAPOverlayCanvas_Landscape.activeSelf);
	}

	[Fact]
	public void saved_progress_is_read_back_as_percentage_and_colour_depth()
	{
		Scene scene = Play.start(plain(2, 2), plain(2, 2), plain(2, 2), plain(2, 2), plain(2, 2));
		SceneManagement game = scene.game;
		PreviewLabs.PlayerPrefs.SetString("image at 0*0", "TT|FF@1@200@0@3");
		PreviewLabs.PlayerPrefs.SetString("image at 1*0", "TT|FF@2@4@0@9");
		PreviewLabs.PlayerPrefs.SetString("image at 2*0", "TT|FF@199@200@0@4");
		PreviewLabs.PlayerPrefs.SetString("image at 3*0", "TTT|FFF|FFF@3@9@0@2");
		PreviewLabs.PlayerPrefs.SetString("image at 4*0", "FF|FF@0@4@4@1");
		// The chooser reads the saved strings written above when it opens here, so no frame is
		// needed between writing and checking.
		game.menu_START_clicked();
		Assert.Equal("1% DONE", Play.text(game.Pic_chooser_compltext[0]));
		Assert.Equal("50% DONE", Play.text(game.Pic_chooser_compltext[1]));
		Assert.Equal("99% DONE", Play.text(game.Pic_chooser_compltext_P[2]));
		Assert.Equal("", Play.text(game.Pic_chooser_compltext[4]));
		// A begun picture shows CONTINUE and hides the colour slider, yet the slider still takes
		// the saved depth, 3, shown as 8 colours.
		game.pic_chooser_clicked(0);
		Assert.True(game.ContinueBtn.activeSelf);
		Assert.False(game.Selected_ColourDepthSlider_P.activeSelf);
		Assert.Equal(3f, Play.slider(game.Selected_ColourDepthSlider_P));
		Assert.Equal("\nCHOSEN MAX COLOURS:\n\n8\n", Play.text(game.Selected_ColourDepthText));
		game.pic_chooser_clicked(1);
		Assert.Equal(3f, Play.slider(game.Selected_ColourDepthSlider));

		// Each picture is opened with start_game(false) and given 60 frames before the in-game
		// completion text is read.
		game.pic_chooser_clicked(3);
		game.start_game(false);
		scene.frames(60);
		Assert.Equal("0% DONE", Play.text(game.ComplText_L));
		game.return_from_game();
		scene.frames(10);
		game.pic_chooser_clicked(0);
		game.start_game(false);
		scene.frames(60);
		Assert.Equal("50% DONE", Play.text(game.ComplText_L));
	}
}
