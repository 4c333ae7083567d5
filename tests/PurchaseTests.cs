/*
 * Exercises the purchase flow, with UnityPurchasing.approve_purchases deciding whether the store
 * approves: the parental gate riddle and its wrong-answer lock, the wait panels while buying, what
 * a bought game unlocks, and restoring a purchase on a new install. The riddle is solved by
 * reading the two shown numbers and turning three digit wheels to their sum.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
	// Turns the three wheels to the digits of the riddle's sum: the first two forwards, the last backwards.
	static void answer(SceneManagement game, int sum)
	{
		// Counting from wheels at 0, the hundreds and tens wheels turn forward and the units wheel
		// backward; for sum 347 that is 3 and 4 steps forward and (10 - 7) % 10 = 3 back, 0 to 9
		// to 8 to 7.
		for (int i = 0; i < sum / 100; i++) { game.next_riddlenum1(); }
		for (int i = 0; i < sum / 10 % 10; i++) { game.next_riddlenum2(); }
		for (int i = 0; i < (10 - sum % 10) % 10; i++) { game.prev_riddlenum3(); }
	}

	static int riddle_sum(SceneManagement game)
	{
		// The sum is asserted to lie between 100 and 999, so three wheels hold it.
		return int.Parse(Play.text(game.RiddleNum1Text)) + int.Parse(Play.text(game.RiddleNum2Text));
	}

	static void buy_full_game(Scene scene)
	{
		// Approval is on only for this purchase and one frame, then off again, so later purchases
		// wait.
		UnityPurchasing.approve_purchases = true;
		scene.game.try_buy_game();
		scene.frames(1);
		UnityPurchasing.approve_purchases = false;
	}

	[Fact]
	public void the_purchase_screen_opens_through_the_parental_gate_and_closes()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		game.show_IAP_overlay();
		Assert.True(game.ParentalGatePanel.activeSelf);
		Assert.False(game.IAPOverlayMainMenuCanvas_Landscape.activeSelf);
		int sum = riddle_sum(game);
		Assert.InRange(sum, 100, 999);
		answer(game, sum);
		Assert.Equal((sum % 10).ToString(), Play.text(game.SolutionNum3Text));
		game.try_riddle_clicked();
		Assert.False(game.ParentalGatePanel.activeSelf);
		Assert.True(game.IAPOverlayCanvas_Landscape.activeSelf);
		Assert.True(game.IAPOverlayMainMenuCanvas_Portrait.activeSelf);
		Assert.True(game.IAPRestoreBtn_L.activeSelf);
		Assert.True(game.IAPMainMenuRestoreBtn_P.activeSelf);
		Assert.True(game.BuyBtn_L.activeSelf);
		Assert.False(game.BoughtText_P.activeSelf);
		Assert.StartsWith("I HOPE YOU ARE ENJOYING THE DEMO PICTURES", Play.text(game.IAP_HeaderText_MainMenu_L));
		game.hide_IAP_overlay();
		Assert.False(game.IAPOverlayCanvas_Landscape.activeSelf);
		Assert.False(game.IAPOverlayMainMenuCanvas_Portrait.activeSelf);
	}

	[Fact]
	public void a_wrong_riddle_answer_locks_the_gate_for_a_countdown_even_when_reopened()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		game.show_IAP_overlay();
		// One more than the sum is always wrong, even when it carries into the tens.
		answer(game, riddle_sum(game) + 1);
		game.try_riddle_clicked();
		Assert.True(game.ParentalGatePanel.activeSelf);
		Assert.True(game.WrongAnswerLabel.activeSelf);
		// A wrong answer starts a countdown from 5, hides the try button, shows dots for the
		// riddle and sets the wheels back to 0.
		Assert.Equal("5", Play.text(game.WrongAnswerDigitText));
		Assert.False(game.TryBtn.activeSelf);
		Assert.Equal("...", Play.text(game.RiddleNum1Text));
		Assert.Equal("0", Play.text(game.SolutionNum1Text));
		Assert.False(game.IAPOverlayCanvas_Portrait.activeSelf);
		scene.frames(40);
		Assert.Equal("4", Play.text(game.WrongAnswerDigitText));

		// Leaving and reopening keeps the lock; 120 more frames end it, and the new riddle can be
		// answered.
		game.leave_parental_gate();
		Assert.False(game.ParentalGatePanel.activeSelf);
		game.show_IAP_overlay();
		Assert.True(game.WrongAnswerLabel.activeSelf);
		Assert.False(game.TryBtn.activeSelf);
		scene.frames(120);
		Assert.False(game.WrongAnswerLabel.activeSelf);
		Assert.True(game.TryBtn.activeSelf);
		answer(game, riddle_sum(game));
		game.try_riddle_clicked();
		Assert.True(game.IAPOverlayCanvas_Landscape.activeSelf);
	}

	[Fact]
	public void buying_the_game_shows_the_wait_panels_and_unlocks_only_when_the_store_approves()
	{
		Scene scene = Play.start();
		SceneManagement game = scene.game;
		// Without approval the wait panels show, then clear after one frame, leaving slot 3
		// locked.
		game.try_buy_game();
		Assert.True(game.WaitPanel_L.activeSelf);
		Assert.True(game.MenuWaitPanel_P.activeSelf);
		scene.frames(1);
		Assert.False(game.WaitPanel_L.activeSelf);
		Assert.False(game.MenuWaitPanel_P.activeSelf);
		game.menu_START_clicked();
		Assert.True(game.Pic_chooser_locked_L[3].activeSelf);
		Assert.True(game.BuyBtnMenu_L.activeSelf);

		// Once approved, the buy and restore buttons go, the bought texts show, the header
		// changes, and the locked slots and the delete button open.
		buy_full_game(scene);
		Assert.False(game.WaitPanel_P.activeSelf);
		Assert.True(game.BoughtText_L.activeSelf);
		Assert.True(game.BoughtTextMenu_P.activeSelf);
		Assert.False(game.BuyBtn_P.activeSelf);
		Assert.False(game.IAPRestoreBtn_L.activeSelf);
		Assert.StartsWith("I HOPE YOU ARE ENJOYING\n\n", Play.text(game.IAP_HeaderText_L));
		game.menu_START_clicked();
		Assert.False(game.Pic_chooser_locked_L[3].activeSelf);
		Assert.False(game.Pic_chooser_locked_P[4].activeSelf);
		game.pic_chooser_clicked(3);
		Assert.True(game.StartBtn.activeSelf);
		game.start_game(true);
		scene.frames(60);
		game.click_on_delete_progress();
		Assert.True(game.DeleteDoItBtn_L.activeSelf);
		Assert.False(game.DeleteLockedSign_L.activeSelf);

		// One approved coffee purchase raises the count from 0 to 1.
		Assert.Equal(0, scene.iap.state_coffeecount());
		UnityPurchasing.approve_purchases = true;
		game.try_buy_coffee();
		scene.frames(1);
		Assert.Equal(1, scene.iap.state_coffeecount());
		Assert.False(game.MenuWaitPanel_L.activeSelf);
	}

	[Fact]
	public void restoring_finds_the_full_game_at_the_store_or_gives_up_after_eight_seconds()
	{
		Scene scene = Play.start();
		Assert.False(scene.iap.check_restore_fullgame_purchase_apple());
		scene.game.commence_IAP_restore();
		Assert.True(scene.game.WaitPanel_L.activeSelf);
		// With nothing bought, a restore still waits at 275 frames and has given up by 285, eight
		// seconds at 35 frames each.
		scene.frames(8 * 35 - 5);
		Assert.True(scene.game.MenuWaitPanel_P.activeSelf);
		scene.frames(10);
		Assert.False(scene.game.MenuWaitPanel_P.activeSelf);
		Assert.False(scene.game.BoughtText_L.activeSelf);

		buy_full_game(scene);
		Assert.True(scene.iap.check_restore_fullgame_purchase_apple());
		// A launch in a fresh data path starts locked again until the restore finds the purchase
		// at once, without the wait panel.
		scene.iap.test_restore();
		Application.persistentDataPath = Path.Combine(Application.persistentDataPath, "new install");
		scene = Play.launch();
		scene.game.menu_START_clicked();
		Assert.True(scene.game.Pic_chooser_locked_P[4].activeSelf);
		scene.game.commence_IAP_restore();
		Assert.False(scene.game.WaitPanel_L.activeSelf);
		Assert.True(scene.game.BoughtText_L.activeSelf);
		// The restore also changes the stored app_id to this value.
		Assert.Equal(29640234, PreviewLabs.PlayerPrefs.GetInt("app_id"));
		scene.game.menu_START_clicked();
		Assert.False(scene.game.Pic_chooser_locked_P[4].activeSelf);
	}
}
