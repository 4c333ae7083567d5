/*
 * Checks the state after the first frame of a new install: only the landscape main menu is shown,
 * the texts are in English, and the preferences hold their first values.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void first_frame_shows_the_main_menu_of_the_orientation_and_writes_the_unpaid_flag()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		Assert.True(game.MainMenu_Landscape.activeSelf);
		Assert.False(game.MainMenu_Portrait.activeSelf);
		Assert.False(game.PicChooseCanvas_Landscape.activeSelf);
		Assert.False(game.UI_Landscape.activeSelf);
		Assert.False(game.CreditsAndHelpCanvas.activeSelf);
		Assert.False(game.IAPOverlayCanvas_Landscape.activeSelf);
		Assert.Equal("v1.0", Play.text(game.VersionText));
		Assert.Equal("START", Play.text(game.StartBtn_Text));
		// The preferences file is already written at start, with app_id at this value.
		Assert.Contains("app_id\t28648173", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		Assert.Equal("animals", PreviewLabs.PlayerPrefs.GetString("frame"));
		Assert.Equal(55, PreviewLabs.PlayerPrefs.GetInt("drawtile_tile"));
		Assert.False(Play.field<bool>(scene, "purchased"));
		// All five example pictures pass the filter.
		Assert.Equal(5, Play.field<System.Collections.Generic.List<SpriteTile.Int2>>(scene, "filtered_images").Count);
	}
}
