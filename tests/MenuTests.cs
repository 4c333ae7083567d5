/*
 * Checks the menus through the game's button handlers: moving between main menu, help, credits and
 * chooser, the switch to portrait canvases on a tall screen, language and frame style choices that
 * last into the next launch, the flare-up fade and the mouse drag log. Persistence is seen by
 * calling Play.launch, which builds the scene again on the same settings.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void menu_buttons_switch_between_menu_help_credits_and_chooser()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		game.menu_START_clicked();
		Assert.True(game.PicChooseCanvas_Landscape.activeSelf);
		Assert.False(game.MainMenu_Landscape.activeSelf);
		// On the wide default screen, help opens only its landscape panel.
		game.menu_HELP_clicked();
		Assert.True(game.CreditsAndHelpCanvas.activeSelf);
		Assert.True(game.HelpPanel_L.activeSelf);
		Assert.False(game.HelpPanel_P.activeSelf);
		Assert.False(game.CreditsPanel.activeSelf);
		game.menu_CREDITS_clicked();
		Assert.True(game.CreditsPanel.activeSelf);
		Assert.False(game.HelpPanel_L.activeSelf);
		game.return_to_mainmenu();
		Assert.True(game.MainMenu_Landscape.activeSelf);
		Assert.False(game.CreditsAndHelpCanvas.activeSelf);
		game.show_ChooseLanguagePanel();
		// Options, and later support, each close the language panel.
		game.menu_OPTIONS_clicked();
		Assert.False(game.ChooseLanguagePanel.activeSelf);
		game.show_ChooseLanguagePanel();
		game.support_clicked();
		Assert.False(game.ChooseLanguagePanel_P.activeSelf);
		game.quit_app();
		Assert.True(Application.quit_requested);
	}

	[Fact]
	public void a_tall_screen_switches_every_canvas_to_its_portrait_twin()
	{
		Scene scene = Play.start();
		// A screen taller than wide switches the canvases to portrait at the next frame.
		Screen.width = 720;
		Screen.height = 1280;
		scene.frames(1);
		Assert.True(scene.game.MainMenu_Portrait.activeSelf);
		Assert.False(scene.game.MainMenu_Landscape.activeSelf);
		scene.game.menu_HELP_clicked();
		Assert.True(scene.game.HelpPanel_P.activeSelf);
		Assert.False(scene.game.HelpPanel_L.activeSelf);
		scene.game.menu_START_clicked();
		// Widening again while in the chooser swaps back to the landscape chooser.
		Screen.width = 1280;
		Screen.height = 720;
		scene.frames(1);
		Assert.True(scene.game.PicChooseCanvas_Landscape.activeSelf);
		Assert.False(scene.game.PicChooseCanvas_Portrait.activeSelf);
	}

	[Fact]
	public void a_chosen_language_relabels_the_texts_and_comes_back_on_the_next_start()
	{
		Scene scene = Play.start();
		scene.game.show_ChooseLanguagePanel();
		scene.game.click_on_new_language(1);
		Assert.False(scene.game.ChooseLanguagePanel.activeSelf);
		Assert.Equal("HILFE", Play.text(scene.game.HelpBtn_Text));
		Assert.Equal("DEUTSCH", Play.text(scene.game.Languagename_Text_P));
		// The chooser counter is relabelled too, for the five example pictures.
		Assert.Equal("BILDER\n 1 - 5\nVON  5", Play.text(scene.game.pic_chooser_counttext));
		scene = Play.launch();
		Assert.Equal("HILFE", Play.text(scene.game.HelpBtn_Text));
	}

	[Fact]
	public void an_unknown_language_id_falls_back_to_english_and_is_saved_as_such()
	{
		Scene scene = Play.start();
		scene.game.click_on_new_language(4);
		// Id 9 leaves English labels and stores language 0.
		scene.game.click_on_new_language(9);
		Assert.Equal("HELP", Play.text(scene.game.HelpBtn_Text));
		Assert.Equal(0, PreviewLabs.PlayerPrefs.GetInt("language"));
	}

	[Fact]
	public void a_chosen_frame_style_is_set_on_every_chooser_frame_and_restored()
	{
		Scene scene = Play.start();
		scene.game.click_on_new_framestyle("robot");
		// Every chooser frame's sprite becomes chooseframe_robot, and it is set again after
		// launch.
		Assert.All(scene.game.all_choose_frames, frame => Assert.Equal("chooseframe_robot", frame.GetComponent<UnityEngine.UI.Image>().sprite.name));
		scene = Play.launch();
		Assert.All(scene.game.all_choose_frames, frame => Assert.Equal("chooseframe_robot", frame.GetComponent<UnityEngine.UI.Image>().sprite.name));
		scene.game.click_on_new_framestyle("gem");
		Assert.Equal("chooseframe_gem", scene.game.all_choose_frames[69].GetComponent<UnityEngine.UI.Image>().sprite.name);
	}

	[Fact]
	public void flare_up_turns_its_text_black_and_fades_it_back_to_white()
	{
		Scene scene = Play.start();
		scene.press("FlareUp.do_flareup");
		// One frame in, the text is black; by 50 frames red is back to 0.5, and 60 frames later it
		// is near white with the counter at 0.
		scene.frames(1);
		Assert.Equal(Color.black, scene.flare_up.TheText.GetComponent<UnityEngine.UI.Text>().color);
		scene.frames(50);
		Assert.Equal(0.5f, scene.flare_up.TheText.GetComponent<UnityEngine.UI.Text>().color.r, 2);
		scene.frames(60);
		Assert.Equal(0.99f, scene.flare_up.TheText.GetComponent<UnityEngine.UI.Text>().color.g, 3);
		Assert.Equal(0, scene.flare_up.flareupcounter);
	}

	[Fact]
	public void a_mouse_drag_over_the_handler_logs()
	{
		Scene scene = Play.start();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Console output is redirected only around the call and restored in finally, so the log
		// holds just the handler's line.
		Console.SetOut(log);
		try { scene.press("MouseDragHandler.OnMouseDrag"); }
		finally { Console.SetOut(console); }
		Assert.Equal("yep", log.ToString().Trim());
	}
}
