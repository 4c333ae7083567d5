using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; // so you can use "List", for infinite length, ordered, mutable lists
using SpriteTile;
using PreviewLabs; 

public partial class SceneManagement : ScriptsThatSaveLoad
{
	// for only this one: need to make it public, so the compiler knows it has to be available to our purchase-clicking button
	public void commence_IAP_restore()
	{
		// show wait panels
		WaitPanel_L.SetActive(true);
		WaitPanel_P.SetActive(true);
		MenuWaitPanel_L.SetActive(true);
		MenuWaitPanel_P.SetActive(true);

		waiting_to_hide_restore_overlay = true;
		// The wait overlay is hidden by this timer if the restore check never reports success.
		timer_to_unhide_restore_overlay = Time.time + 8.0f; // was enough for Sony device

		bool did_restore = false;
		did_restore = theIAPscript.check_restore_fullgame_purchase_android();

		Debug.Log("android check said: " + did_restore);
		if (did_restore) 
		{ 
			Debug.Log("purchase restored!"); 
			// Marks the game as owned and refreshes the buy screen only when the check reports a
			// restore. Otherwise the wait panels stay until the timer runs out.
			want_to_test_restore_after_purchase = false;
			theIAPscript.register_game_purchase(); // make aware that, indeed, I have purchased, when restoring
			purchased = true;

			hide_waitpanels_and_redraw_IAP(); 
		}
	}
	private void set_choicepanel()
	{
		ChooseTilePanel_P.SetActive(are_tilechoices_showing);
		ChooseTilePanel_L.SetActive(are_tilechoices_showing);
		
		ChooseTilePanelLeader_P.SetActive(are_tilechoices_showing);
		ChooseTilePanelLeader_L.SetActive(are_tilechoices_showing);
	}
	public void hide_tilechoices_panel()
	{
		are_tilechoices_showing = false;
		set_choicepanel();
	}
	public void show_tilechoices_panel()
	{
		are_tilechoices_showing = true;
		show_tiles_to_choose_from();
		set_choicepanel();
	}
	private void show_tiles_to_choose_from( )
	{
		int current_choice = 0;
		for(int i = 0; i < possible_tiles.Count; i++)
		{
			Int2 to_draw_as = possible_tiles[i] ;
			// If draw_type is not in possible_tiles, the tick falls back to index 0.
			if(to_draw_as.x == draw_type.x && possible_tiles[i].y == draw_type.y) // we found this tile in our list
			{ current_choice = i; }
		}

		for(int i = 0; i < ChosenTileTickedImage_P.Count; i++)
		{
			ChosenTileTickedImage_P[i].SetActive( (current_choice == i) );
		}
		for(int i = 0; i < ChosenTileTickedImage_L.Count; i++)
		{
			ChosenTileTickedImage_L[i].SetActive( (current_choice == i) );
		}
	}
	public void tile_chosen(int tilenumber)
	{
		// Any index outside possible_tiles, including negatives, falls back to the 1,55 tile
		// combination.
		if(possible_tiles.Count > tilenumber && tilenumber > -1) // okay, so in range
		{
			set_drawtile(possible_tiles[tilenumber].x, possible_tiles[tilenumber].y, true);
		} else // start with something that should always be there: number one
		{
			set_drawtile(1,55, true);
			Debug.LogWarning("unknown tile combo of index " + tilenumber);
		}
		update_view_after_tile_change();
		hide_tilechoices_panel();
	}
	public void next_tilechoice_set()
	{
		show_tiles_to_choose_from();
	}
	public void prev_tilechoice_set()
	{
		show_tiles_to_choose_from();
	}
	public void change_imagechoice_to(string type)
	{
		// Unknown type strings leave the hide flags unchanged but still refresh the filter.
		if(  type.Equals(  "done"  )  ) {
			hide_completed = false;
			hide_partial = true;
			hide_new = true;
 		}
		if(  type.Equals(  "partial"  )  ) {
			hide_completed = true;
			hide_partial = false;
			hide_new = true;
 		}
		if(  type.Equals(  "new"  )  ) {
			hide_completed = true;
			hide_partial = true;
			hide_new = false;
 		}
		if(  type.Equals(  "all"  )  ) {
			hide_completed = false;
			hide_partial = false;
			hide_new = false;
 		}
		update_due_to_filterchange();
	}
	private void display_imagestatus_filterbuttons()
	{
		JustDonePics_Btn.GetComponent<Image>().color = Color.white;
		JustPartialPics_Btn.GetComponent<Image>().color = Color.white;
		JustNewPics_Btn.GetComponent<Image>().color = Color.white;
		JustAllPics_Btn.GetComponent<Image>().color = Color.white;
		JustDonePics_Btn_P.GetComponent<Image>().color = Color.white;
		JustPartialPics_Btn_P.GetComponent<Image>().color = Color.white;
		JustNewPics_Btn_P.GetComponent<Image>().color = Color.white;
		JustAllPics_Btn_P.GetComponent<Image>().color = Color.white;
		// Each button is highlighted only for the exact hide combination that its filter sets.
		if( (! hide_completed) && hide_partial && hide_new ) {
			JustDonePics_Btn.GetComponent<Image>().color = selectorhighlightcolor;
			JustDonePics_Btn_P.GetComponent<Image>().color = selectorhighlightcolor;
		}
		if( hide_completed && (! hide_partial) && hide_new ) {
			JustPartialPics_Btn.GetComponent<Image>().color = selectorhighlightcolor;
			JustPartialPics_Btn_P.GetComponent<Image>().color = selectorhighlightcolor;
		}
		if( hide_completed && hide_partial && (! hide_new) ) {
			JustNewPics_Btn.GetComponent<Image>().color = selectorhighlightcolor;
			JustNewPics_Btn_P.GetComponent<Image>().color = selectorhighlightcolor;
		}
		if( (! hide_completed) && (! hide_partial) && (! hide_new) ) {
			JustAllPics_Btn.GetComponent<Image>().color = selectorhighlightcolor;
			JustAllPics_Btn_P.GetComponent<Image>().color = selectorhighlightcolor;
		}
	}
	public void go_from_painting_straight_to_IAPscreen()
	{
		// Progress is saved before the painting level is erased.
		save_progress(); // if we wanted to save it

		canvasmode = "choice";
		ProcessingOverlayPanel_L.SetActive(false);
		ProcessingOverlayPanel_P.SetActive(false);
		SavingOverlayPanel_L.SetActive(false);
		SavingOverlayPanel_P.SetActive(false);
		set_orientation(true);
		Tile.EraseLevel();
		
		// A 1x1 level is rebuilt so the background still covers the screen after the picture is
		// erased.
		Tile.NewLevel(new Int2(1, 1), 0,0.98f,0f, LayerLock.Static); // to cover all screen in background
		un_select_image();
		determine_images();
		display_images();
		
		show_IAP_overlay(); // and then to there
		
		DeleteWarningPanel_P.SetActive(false);
		DeleteWarningPanel_L.SetActive(false);
	}
	public void click_on_delete_progress()
	{
		bool all_is_true = true;
		// Without a purchase, the lock sign replaces the delete button.
		DeleteLockedSign_P.SetActive(  (! purchased) );
		DeleteLockedSign_L.SetActive(  (! purchased) );
		
		DeleteDoItBtn_P.SetActive( (purchased == all_is_true) );
		DeleteDoItBtn_L.SetActive( (purchased == all_is_true) );
		show_deletewarning();
	}
	private void show_deletewarning()
	{
		hide_tilechoices_panel();
		DeleteWarningPanel_P.SetActive(true);
		DeleteWarningPanel_L.SetActive(true);
	}
	public void hide_deletewarning()
	{
		DeleteWarningPanel_P.SetActive(false);
		DeleteWarningPanel_L.SetActive(false);
	}
	public void delete_progress() // reinitialize
	{ 
		rightcount = 0; // to start counting again
		int height = thepic.height;
        int width = thepic.width;
		// Grids are indexed [column][row]. A palette index of -1 marks a spot as not yet painted.
		therightones = new List<List<bool>>();
        user_colorID_as_paletteindexes = new List<List<int>>();

		for (int col = 0 ; col  < width ; col++)
			{
				user_colorID_as_paletteindexes.Add(new List<int>());
				therightones.Add(new List<bool>());
				for(int row = 0; row < height; row++)
				{
					user_colorID_as_paletteindexes[col].Add(-1);
					therightones[col].Add(false);
				}
			}
		// Per-colour counts are zeroed in place, so the palette length is kept.
		for(int color = 0; color < usecount_by_color.Count; color++)
		{
			usecount_by_color[color] = 0;
		}	
		hide_deletewarning();
        set_all_palette_numberpics();
        update_colorpalette();
        do_select_color(paint_color_index);
        update_completion_text();
		show_pic_as_painted();
	}
	// the stars =====================================================================
	private void start_success_stars()
	{
		// Each star is stretched to fill its parent and its scale is reset before the effect
		// restarts.
		starrect_start = StarCentre_P.GetComponent<RectTransform>();
		for(int i = 0 ; i < Stars_P.Count ; i++ ) 
		{
			starrect_start = Stars_P[i].GetComponent<RectTransform>();
			starrect_start.anchorMax = new Vector2(1, 1);
			starrect_start.anchorMin = new Vector2(0, 0);
			starrect_start.transform.localScale = new Vector3(1,1,1);
		}
		starrect_start = StarCentre_L.GetComponent<RectTransform>();
		for(int i = 0 ; i < Stars_L.Count ; i++ ) 
		{
			starrect_start = Stars_L[i].GetComponent<RectTransform>();
			starrect_start.anchorMax = new Vector2(1, 1);
			starrect_start.anchorMin = new Vector2(0, 0);
			starrect_start.transform.localScale = new Vector3(1,1,1);
		}
		stars_active = true;
		stars_step = 50;


		StarCentre_P.SetActive(true);
		StarCentre_L.SetActive(true);
		
	}
	public void PicChooser_done_drag(Vector2 thedirection)
	{
		// Ignored while a panel is still sliding or the drag cooldown has not expired.
		if(!any_picchoosepanel_to_move && wait_till_next_drag < 1)
		{
			if(thedirection.x > 0f) // drag going left, so yet UNSEEN IMAGES coming in from right. We need to move a panel on the right, to be on the left
			{	
				un_select_image();
				slotstart_index -= 9; // going towards smaller numbers - lowest must become highest
				// Wraps back to the start of the last page. With 20 images this is (19 / 9) * 9 =
				// 18. With an empty list, integer division truncates (-1 / 9) to 0, giving 0.
				if(slotstart_index < 0) { slotstart_index = ( ( (filtered_images.Count - 1) / 9) * 9); }
				picchooser_x_step = 1; // going left, until ready
				move_picchooserpanel(false); 
			} else
			{
				if(thedirection.x < 0f) // yet unseen images coming in from left, need to move panel on left to be on the right
				{
					un_select_image();
					slotstart_index += 9; // things going RIGHT are only allowed in steps of nine
					// Moving past the last image wraps to the first page.
					if(slotstart_index >  filtered_images.Count -1) { slotstart_index = 0; }
					picchooser_x_step = -1;
					move_picchooserpanel(false);
				}
			}	
		} // when the timer is all clear...
		
	}
	// the color palette ! =====================================================================
	public void palette_P0_done_drag(Vector2 thedirection)
	{
		if(!any_palette_to_move && wait_till_next_drag < 1)
		{
			// In portrait the palette pages horizontally. In landscape it pages vertically, with a
			// downward drag going to the previous set.
			if(! is_currently_landscape() && thedirection.x > 0f) // we will move to the PREVIOUS colourset, 
			{	prev_colorset(); } else if(! is_currently_landscape() && thedirection.x < 0f)
			{	next_colorset(); }
			else if(is_currently_landscape() && thedirection.y < 0f)
			{	prev_colorset(); } else if(is_currently_landscape() && thedirection.y > 0f)
			{	next_colorset(); }
		}	// no palette is moving right now, everything clear
	}
	// drag vs tap mode - now switchable
	public void switch_drag_mode()
	{
		drag_means_dragimage = !drag_means_dragimage; // switch
		show_drag_selection();
	}
	private void show_drag_selection()
	{
		DragImageTick.SetActive(drag_means_dragimage);
		DrawContinuousTick.SetActive(!drag_means_dragimage);
		DragImageTick_P.SetActive(drag_means_dragimage);
		DrawContinuousTick_P.SetActive(!drag_means_dragimage);
	}
	public void done_drag(Vector2 thedirection)
	{
		// or are we ignoring drags due to pinch? 
		if(! ignore_any_click_due_to_pinch)
		{
			// Set before the mode check, so the tap that ends a drag is not also treated as a
			// paint click.
			ignore_next_click_due_to_drag = true; // because we have already decided our matter with that (we clicked drag right now)
			// In preview mode a drag always pans, whatever the drag setting.
			if(drag_means_dragimage || paintmode.Equals("preview"))
			{
				// Pan distance scales with orthographicSize / 10, so a zoomed-out view moves
				// further for the same drag.
				camera_zoom = TheCamera.GetComponent<Camera>().orthographicSize / 10.0f;
				use_x = thedirection.x * drag_sensitivity * camera_zoom;
				use_y = thedirection.y * drag_sensitivity * camera_zoom;
				
				// Keeps the camera inside 0..max_x and 0..max_y so it can't be panned off the
				// picture.
				new_x = Mathf.Min(max_x, Mathf.Max(0f, (TheCamera.transform.position.x - use_x)));
				new_y = Mathf.Min(max_y, Mathf.Max(0f, (TheCamera.transform.position.y - use_y)));
				TheCamera.transform.position = new Vector3(new_x, new_y, TheCamera.transform.position.z);
			} else { 
				process_centreclick();
			}
		}
	}
	
	// save progress, in every situation we call with
	private void save_progress()
	{
		// The colour depth is saved as the slider exponent, not the colour count.
		save_2dim_bool_and_donecounts_and_colourdepth(filtered_image_chosen_translated_to_DB, therightones, whitecount, (int)Selected_ColourDepthSlider.GetComponent<Slider>().value);
        PreviewLabs.PlayerPrefs.Flush();
	}
	private void rightcount_check_for_save()
	{
		// Saves once every N correct spots, where N is one hundredth of the non-white spots but
		// never below 15. For example, 5000 paintable spots give a save every 50 correct spots,
		// while 800 give 8, which is raised to 15. A rightcount of 0 also passes the check.
		if(rightcount % (Mathf.Max(15, Mathf.Min( (totalspots - whitecount) / 100 ))) == 0) // every time there are 100 more, but at least every 15, do a save - dependent on lowest AMOUNT LEFT, not highest!
		{
			save_progress();
		}
	}
	public void colors_slider_change_P()
	{
		// The two orientation sliders are kept in sync, so either one can be read later.
		Selected_ColourDepthSlider.GetComponent<Slider>().value = Selected_ColourDepthSlider_P.GetComponent<Slider>().value;
		string use_column_maxcolors_name = what_to_call_max_colors_text();
		// The slider holds an exponent, and the number of colours shown is 2^value. For example, 4
		// shows 16.
		Selected_ColourDepthText_P.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider_P.GetComponent<Slider>().value) + "\n" ;
		Selected_ColourDepthText.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider.GetComponent<Slider>().value) + "\n";
	}
	public void colors_slider_change_L()
	{
		Selected_ColourDepthSlider_P.GetComponent<Slider>().value = Selected_ColourDepthSlider.GetComponent<Slider>().value;
		string use_column_maxcolors_name = what_to_call_max_colors_text();
		Selected_ColourDepthText_P.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider_P.GetComponent<Slider>().value) + "\n" ;
		Selected_ColourDepthText.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider.GetComponent<Slider>().value) + "\n";
	}
	public void return_to_mainmenu()
	{
		canvasmode = "menu";
		set_orientation(true);
	}
	private void save_and_return_from_game()
	{    // our internal variables already are the up-to-date list of rights, which is what we save. Let's actually instantly do that ! Don't wait...
		save_progress();
		canvasmode = "choice";
		ProcessingOverlayPanel_L.SetActive(false);
		ProcessingOverlayPanel_P.SetActive(false);
		SavingOverlayPanel_L.SetActive(false);
		SavingOverlayPanel_P.SetActive(false);
		set_orientation(true);
		Tile.EraseLevel();
		
		Tile.NewLevel(new Int2(1, 1), 0,0.98f,0f, LayerLock.Static); // to cover all screen in background
		un_select_image();
		determine_images();
		display_images();
	}
	public void return_from_game()
	{
		// NOW WE WILL ONLY RETURN TO THE CHOICE SECTION PLACE
		// first: overlay, then wait some frames, then actually do it: the save_and_return_from_game() subprocedure
		hide_tilechoices_panel();
		SavingOverlayPanel_L.SetActive(true);
		SavingOverlayPanel_P.SetActive(true);
		
		// The frame countdown lets the saving overlay be drawn before the save runs.
		soon_save_wait_counter = 5; // wait 5 frames, then do it
		soon_save_and_return_from_game = true;
	}
	
	// the parental gate =============================
	public void leave_parental_gate()
	{
		waiting_for_parental_retry = false;
		ParentalGatePanel.SetActive(false);
	}
	private void new_riddle_timertext(int seconds)
	{
		// Capped at 9 so the countdown always shows as a single digit.
		WrongAnswerDigitText.GetComponent<Text>().text = string.Empty + Mathf.Min(9, seconds); // very defined for the 10 seconds that we introduced!
	}
	public void try_riddle_clicked()
	{
		// All three wheels must match. There is no partial credit.
		bool solved_riddle = (correct_number1 == chosen_number1 && correct_number2 == chosen_number2 && correct_number3 == chosen_number3) ;
		if(solved_riddle)
		{
			waiting_for_parental_retry = false;
			timer_for_parental_retry = 0.0f;
			leave_parental_gate();
			gate_passed_show_IAP_overlay();
		} else
		{
			
			// This sets the lockout after a wrong answer. reset_parental_riddle honours it while
			// it is under 10 seconds.
			timer_for_parental_retry = Time.time + 4.4f ;
			register_parentalgate_mistake();
		}
	}
	private void register_parentalgate_mistake()
	{
		waiting_for_parental_retry = true;
		// The wheels are reset to 0 after a mistake, so the previous guess can't just be
		// resubmitted.
		chosen_number1 = 0; // again from default number again, only in wrong-answer sector
		chosen_number2 = 0;
		chosen_number3 = 0;
		display_riddle_numbers();
		WrongAnswerLabel.SetActive(true);
		// Shows the remaining whole seconds rounded up. Just after a mistake, 4.4 seconds left
		// gives 1 + 4 = 5.
		new_riddle_timertext( 1 + (int)(timer_for_parental_retry - Time.time));
		RiddleNum1Text.GetComponent<Text>().text = "...";
		RiddleNum2Text.GetComponent<Text>().text = "...";
		TryRiddleText.SetActive(false);
		TryBtn.SetActive(false);
		
	}
	private void reset_parental_riddle()
	{
		waiting_for_parental_retry = false;
		RiddleNum1Text.GetComponent<Text>().text = "...";
		RiddleNum2Text.GetComponent<Text>().text = "...";
		// If a wrong answer was given less than 10 seconds ago, the gate stays locked, so closing
		// and reopening the gate does not skip the wait.
		if(timer_for_parental_retry - Time.time > 0.0f && timer_for_parental_retry - Time.time < 10.0f) // yes, we mucked that last try up somehow...
		{
			register_parentalgate_mistake();
		} else
		{
			WrongAnswerLabel.SetActive(false);
			WrongAnswerDigitText.GetComponent<Text>().text = string.Empty;
			TryRiddleText.SetActive(true);
			TryBtn.SetActive(true);
			
			
			// These digit ranges keep the sum to three digits, so it fits the three 0–9 answer
			// wheels. digit1 is 1..7 and digit2 is 1..(8 - digit1), because Random.Range excludes
			// its upper bound for ints. The hundreds digits therefore add up to at most 8, plus 1
			// for a carry.
			int digit1 = Random.Range(1,8);
			int digit2 = Random.Range(1, Mathf.Min(10-digit1 -1 ));
			int digit3 = Random.Range(2, 10);
			// digit4 is at least 10 - digit2, and digit3 is at least 2, so the tens column usually
			// carries. For example, digit2 = 4 gives digit4 from 6 to 9, capped at 9.
			int digit4 = Mathf.Min(9, Mathf.Max(1, 10 - digit2) +  Random.Range(0, 4));
			
			
			// Worked example: 357 + 482 = 839, so the wheels must read 8, 3, 9.
			int ask_num1 = 100 * digit1 + 10 * digit3 + Random.Range(0, 10);
			int ask_num2 = 100 * digit2 + 10 * digit4 + Random.Range(0, 10);
			int solution = ask_num1 + ask_num2; // now we have determined solution
			RiddleNum1Text.GetComponent<Text>().text = string.Empty + ask_num1;
			RiddleNum2Text.GetComponent<Text>().text = string.Empty + ask_num2;
			
			
			
			// These steps split the sum into hundreds, tens and units for comparison with the
			// three chosen wheel values.
			correct_number1 = solution / 100; // as int, floored the decimals
			solution -= 100 * correct_number1;
			correct_number2 = solution / 10; // as int, floored the decimals
			solution -= 10 * correct_number2;
			correct_number3 = solution;
			
			
			chosen_number1 = 0; // so we always start at zero
			chosen_number2 = 0;
			chosen_number3 = 0;
			display_riddle_numbers();	
		}	 // else, we can write a whole new one
	}
	public void prev_riddlenum1()
	{
		chosen_number1--;
		if(chosen_number1 < 0) { chosen_number1 = 9;}
		display_riddle_numbers();
	}
	public void prev_riddlenum2()
	{
		chosen_number2--;
		if(chosen_number2 < 0) { chosen_number2 = 9;}
		display_riddle_numbers();
	}
	public void prev_riddlenum3()
	{
		chosen_number3--;
		if(chosen_number3 < 0) { chosen_number3 = 9;}
		display_riddle_numbers();
	}
	public void next_riddlenum1()
	{
		chosen_number1++;
		if(chosen_number1 > 9) { chosen_number1 = 0;}
		display_riddle_numbers();
	}
	public void next_riddlenum2()
	{
		chosen_number2++;
		if(chosen_number2 > 9) { chosen_number2 = 0;}
		display_riddle_numbers();
	}
	public void next_riddlenum3()
	{
		chosen_number3++;
		if(chosen_number3 > 9) { chosen_number3 = 0;}
		display_riddle_numbers();
	}
	private void display_riddle_numbers()
	{
		SolutionNum1Text.GetComponent<Text>().text = string.Empty + chosen_number1;
		SolutionNum2Text.GetComponent<Text>().text = string.Empty + chosen_number2;
		SolutionNum3Text.GetComponent<Text>().text = string.Empty + chosen_number3;
	}
	
	
	
	
	private void show_parental_gate()
	{
		reset_parental_riddle();
		ParentalGatePanel.SetActive(true);
	}
	public void show_IAP_overlay()
	{
		show_parental_gate();
	}
	private void gate_passed_show_IAP_overlay()
	{
		redraw_IAP_buy_scenarios(); // ========================= if it didn't buy yet, the prices might not have been displayed. HERe is our second chance to show it for sure.
		Debug.Log("showing iap overlay...");
		IAPMainMenuNoRestoreText_L.GetComponent<Text>().text = string.Empty; // make sure they are hidden
		IAPMainMenuNoRestoreText_P.GetComponent<Text>().text = string.Empty;
		
		// The restore buttons are shown only while the game has not been bought.
		if(!purchased) // otherwise there is no use showing the restore button
		{
			IAPRestoreBtn_L.SetActive(true);
			IAPRestoreBtn_P.SetActive(true);
			IAPMainMenuRestoreBtn_L.SetActive(true);
			IAPMainMenuRestoreBtn_P.SetActive(true);
		} else
		{
			IAPRestoreBtn_L.SetActive(false);
			IAPRestoreBtn_P.SetActive(false);
			IAPMainMenuRestoreBtn_L.SetActive(false);
			IAPMainMenuRestoreBtn_P.SetActive(false);
		}
		
		IAPOverlayCanvas_Landscape.SetActive(true);
		IAPOverlayCanvas_Portrait.SetActive(true);
		IAPOverlayMainMenuCanvas_Landscape.SetActive(true);
		IAPOverlayMainMenuCanvas_Portrait.SetActive(true);
	}
	public void hide_IAP_overlay()
	{
		IAPOverlayCanvas_Landscape.SetActive(false);
		IAPOverlayCanvas_Portrait.SetActive(false);
		IAPOverlayMainMenuCanvas_Landscape.SetActive(false);
		IAPOverlayMainMenuCanvas_Portrait.SetActive(false);
		// In the choice screen, the images are redrawn after closing so their sizes match the
		// current orientation.
		if(canvasmode.Equals("choice")) { un_select_image(); display_images(); } // needed to refresh the aspectratio based sizes (after device was turned), to refresh resized images from non buying mode, when not bought yet
	}
	private void display_selected(int perc_complete_before, int colourdepth)
	{
		// Without a purchase, every picture with a second index above 0 is locked. Only index 0 in
		// each group is open.
		if(!purchased && filtered_image_chosen_translated_to_DB.y > 0) // show IAP overlay, this is locked ^_^ !
		{
			Debug.Log("content locked");
			show_IAP_overlay();
		} else
		{
			if(perc_complete_before > 0) 
			{ 
				// Accepts a saved depth from minValue to maxValue inclusive. Any other value
				// leaves the sliders unchanged and is only logged.
				if( colourdepth > Selected_ColourDepthSlider.GetComponent<Slider>().minValue - 1 && colourdepth < Selected_ColourDepthSlider.GetComponent<Slider>().maxValue +1)
				{
					Selected_ColourDepthSlider.GetComponent<Slider>().value =  colourdepth;
					Selected_ColourDepthSlider_P.GetComponent<Slider>().value = colourdepth;
				} else
				{
					Debug.LogWarning(  "not an allowed colour depth: " + colourdepth  );
				}
			}
			BtnStars_showing = true;
			// A new picture shows Start and the depth slider. Once progress exists, only Continue
			// is shown and the depth is fixed.
			StartBtn.SetActive(perc_complete_before == 0);
			ContinueBtn.SetActive(perc_complete_before > 0);
			Selected_ColourDepthSlider.SetActive(perc_complete_before == 0);
			Selected_ColourDepthTextBox.SetActive(true);
			string use_column_maxcolors_name = what_to_call_max_colors_text();
			
			if(perc_complete_before == 0) 
			{
				Selected_ColourDepthText.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider.GetComponent<Slider>().value) + "\n"; 
			} else
			{
				Selected_ColourDepthText.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider.GetComponent<Slider>().value) + "\n";
			}
			Selected_NoneTextBox.SetActive(false);
			StartBtn_P.SetActive(perc_complete_before == 0);
			ContinueBtn_P.SetActive(perc_complete_before > 0);
			Selected_ColourDepthSlider_P.SetActive(perc_complete_before == 0);
			Selected_ColourDepthTextBox_P.SetActive(true);
			if(perc_complete_before == 0) 
			{
				Selected_ColourDepthText_P.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider_P.GetComponent<Slider>().value) + "\n"; 
			} else
			{
				Selected_ColourDepthText_P.GetComponent<Text>().text = "\n" + use_column_maxcolors_name + "\n\n" + Mathf.Pow(2f, Selected_ColourDepthSlider_P.GetComponent<Slider>().value) + "\n";
			}
			Selected_NoneTextBox_P.SetActive(false);
		}
	}
	private void un_select_image()
	{
		for(int i = 0; i < Pic_chooser_highlight_L.Count; i++)
		{	
	        Pic_chooser_highlight_L[i].GetComponent<Image>().color = Color.white;	
		}	
		for(int i = 0; i < Pic_chooser_highlight_P.Count; i++)
		{	 
	        Pic_chooser_highlight_P[i].GetComponent<Image>().color = Color.white;
		}
		// (-1,-1) means no picture is selected.
		filtered_image_chosen_translated_to_DB = new Int2(-1,-1); // -1 -1 translated to DB
					
		BtnStars_showing = false;
		StartBtn.SetActive(false);
		ContinueBtn.SetActive(false);
		Selected_ColourDepthSlider.SetActive(false);
		Selected_ColourDepthTextBox.SetActive(false);
		Selected_NoneTextBox.SetActive(true);
		
		StartBtn_P.SetActive(false);
		ContinueBtn_P.SetActive(false);
		Selected_ColourDepthSlider_P.SetActive(false);
		Selected_ColourDepthTextBox_P.SetActive(false);
		Selected_NoneTextBox_P.SetActive(true);
	}
	public void pic_chooser_prevpage()
	{
		un_select_image();
		slotstart_index -= 9; // going towards smaller numbers - lowest must become highest
		// Same wrap to the last page start as in the drag handler, e.g. 20 images give 18.
		if(slotstart_index < 0) { slotstart_index = ( ( (filtered_images.Count - 1) / 9) * 9); } 
		display_images();
	}
	public void pic_chooser_nextpage()// or next
	{
		un_select_image();
		slotstart_index += 9; // things going RIGHT are only allowed in steps of nine
		// Same wrap to the first page as in the drag handler.
		if(slotstart_index >  filtered_images.Count -1) { slotstart_index = 0; }
		move_picchooserpanel(true);
	}
	public void start_game(bool as_blank_new) // button sets one of two ways, and picks an image
	{
		// Starting blank means saved progress for the picture is not carried over.
		take_over_data_from_previous_attempt = !as_blank_new;
		if(filtered_image_chosen_translated_to_DB.x < all_DB_images.Count && filtered_image_chosen_translated_to_DB.y < all_DB_images[filtered_image_chosen_translated_to_DB.x].Count) // or we made an error: we only set this variable at the end
		{
			// Rounding protects against float error in the power, e.g. 2^5 must give 32.
			force_colormax = (int)Mathf.Round(Mathf.Pow(2f, Selected_ColourDepthSlider.GetComponent<Slider>().value));
			thesourcepic = all_DB_images[filtered_image_chosen_translated_to_DB.x][filtered_image_chosen_translated_to_DB.y] ;
			canvasmode = "game";
			start_the_game_procedures();
		}
	}
	public void pic_chooser_clicked(int slotid)
	{
		// slotid is relative to the page, but the filtered list is indexed from slotstart_index.
		// The per-slot arrays below stay indexed by slotid.
		int use_slotid = slotid + slotstart_index;
		if(filtered_images.Count > use_slotid)
		{
			Int2 this_DB_position = filtered_images[use_slotid];
			if(this_DB_position.x < all_DB_images.Count)
			{
				if(this_DB_position.y < all_DB_images[this_DB_position.x].Count)
				{
					un_select_image();
					filtered_image_chosen_translated_to_DB = this_DB_position;
					display_selected(perc_compl_of_those_displayed[slotid], colourdepth_of_those_displayed[slotid]);
			        Pic_chooser_highlight_L[slotid].GetComponent<Image>().color = thechooserhighlightcolor;
			        Pic_chooser_highlight_P[slotid].GetComponent<Image>().color = thechooserhighlightcolor;
				} else
				{
						Debug.LogWarning("DB[" + this_DB_position.x + "] don't go to " + this_DB_position.y);
				}
			} else
			{
					Debug.LogWarning("DB don't go to " + this_DB_position.x);
			}
		} else
		{
				Debug.LogWarning("filtered images don't go to " + use_slotid);
		}
	}
}
