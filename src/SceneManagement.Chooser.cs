/*
 * Runs the picture chooser and keeps the other screens and the store buttons in step with
 * orientation and purchase state. When a filter changes, filtered_images is rebuilt from
 * all_DB_images using completion percentage and tag filters, and paging resets to the first
 * picture. Then nine visible slots are redrawn, plus nine slots on each side for the previous and
 * next pages, each in a landscape and a portrait copy. The current orientation together with the
 * canvasmode string decides which canvas is active. The purchased flag, refreshed in the store
 * redraw, decides which chooser slots show a lock, while slotstart_index and the four filter
 * strings carry state between these methods.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SpriteTile;


public partial class SceneManagement : ScriptsThatSaveLoad
{

	/// <summary>
	/// Fills the chooser from filtered_images starting at slotstart_index. It draws the visible
	/// page, then the page before it and the page after it, and gives every slot the same picture,
	/// resolution, completion and lock fields in both orientations.
	/// </summary>
	void display_images()
	{
		int j;
		Int2 current_pic_index;
		Texture2D current_texture;
		int percentage_complete = 0;
		int colourdepth = 0;
		// Both lists are rebuilt on every call and get exactly nine entries, one per visible slot,
		// so entry i always belongs to slot i; an empty slot gets 0.
		perc_compl_of_those_displayed = new List<int>();
		colourdepth_of_those_displayed = new List<int>();
		string what_to_call_no_images;
		string what_to_call_one_image;
		string what_to_call_images;
		string what_to_call_of;

		what_to_call_no_images = what_to_call_no_images_text();
		what_to_call_one_image = what_to_call_one_image_text();
		what_to_call_images = what_to_call_images_text();


		if (filtered_images.Count == 0) {
			pic_chooser_counttext.GetComponent<Text> ().text = "" + what_to_call_no_images;
			pic_chooser_counttext_P.GetComponent<Text>().text = "" + what_to_call_no_images;
		}else if (filtered_images.Count == 1) {
			pic_chooser_counttext.GetComponent<Text> ().text = "" + what_to_call_one_image;
			pic_chooser_counttext_P.GetComponent<Text>().text = "" + what_to_call_one_image;
		} else {
			what_to_call_of = what_to_call_of_text();
			// Min caps the end of the range at the count: with 20 pictures and slotstart_index 18
			// the text reads "19 - 20" over 20. The landscape text spreads over three lines, while
			// the portrait text keeps it on one.
			pic_chooser_counttext.GetComponent<Text> ().text = what_to_call_images + "\n "+
				(slotstart_index + 1) + " - " + Mathf.Min(slotstart_index + 9, filtered_images.Count)
					+ "\n" + what_to_call_of + "  "+
				filtered_images.Count;
			pic_chooser_counttext_P.GetComponent<Text>().text = what_to_call_images + " "+
				(slotstart_index + 1) + " - " + Mathf.Min(slotstart_index + 9, filtered_images.Count)
				+ "  " + what_to_call_of + "  "+
				filtered_images.Count;
		}

		//we need to make sure and store in the right order the images with percentage_complete correlated

		for (int i = 0; i < 9; i++) {
			// Slot i of the visible page shows picture slotstart_index + i; a slot past the end of
			// filtered_images is hidden in the else branch.
			j = i + slotstart_index;
			if (filtered_images.Count > j) {
				current_pic_index = filtered_images[j];
				// Int2.x picks the outer list of all_DB_images and Int2.y the picture inside it,
				// the same pair determine_images stored.
				current_texture = all_DB_images [current_pic_index.x] [current_pic_index.y];
				Pic_chooser_images[i].GetComponent<Image>().sprite = Sprite.Create ( //updates the image chooser page
				    current_texture, new Rect(0, 0, current_texture.width, current_texture.height), new Vector2(0.5f, 0.5f), 100f);
				Pic_chooser_images_P[i].GetComponent<Image>().sprite = Sprite.Create ( //updates the image chooser page
				    current_texture, new Rect(0, 0, current_texture.width, current_texture.height), new Vector2(0.5f, 0.5f), 100f);
				Pic_chooser_restext[i].GetComponent<Text>().text = ""+current_texture.width+" x "+current_texture.height;
				Pic_chooser_restext_P[i].GetComponent<Text>().text = ""+current_texture.width+" x "+current_texture.height;
				percentage_complete = check_for_percentage_complete (current_pic_index);
				perc_compl_of_those_displayed.Add (percentage_complete);
				colourdepth = check_for_colourdepths(current_pic_index);
				colourdepth_of_those_displayed.Add(colourdepth);
				// A picture at 0 percent shows no completion label; the text colour is set to
				// black only when there is a percentage to show.
				if (percentage_complete == 0) {
					Pic_chooser_compltext[i].GetComponent<Text> ().text = "";
					Pic_chooser_compltext_P[i].GetComponent<Text>().text = "";
				} else {
					Pic_chooser_compltext[i].GetComponent<Text> ().text = "" + percentage_complete + "% "+what_to_call_DONE();
					Pic_chooser_compltext_P[i].GetComponent<Text>().text = "" + percentage_complete + "% "+what_to_call_DONE();
					Pic_chooser_compltext[i].GetComponent<Text> ().color = Color.black;
					Pic_chooser_compltext_P[i].GetComponent<Text>().color = Color.black;
				}
				// A lock overlay appears only while purchased is false and y is above 0, so the
				// first picture (y = 0) of every outer list stays open.
				if (!purchased & current_pic_index.y > 0) {
					Pic_chooser_locked_L[i].SetActive (true);
					Pic_chooser_locked_P[i].SetActive (true);
				} else {
					Pic_chooser_locked_L[i].SetActive (false);
					Pic_chooser_locked_P[i].SetActive (false);
				}
				
				Pic_chooser_SLOT [i].SetActive (true);
				Pic_chooser_SLOT_P [i].SetActive (true);
			} else {
				perc_compl_of_those_displayed.Add (0);
				colourdepth_of_those_displayed.Add (0);
				Pic_chooser_SLOT [i].SetActive (false);
				Pic_chooser_SLOT_P [i].SetActive (false);
			}
		}
		for (int i = 0; i < 9; i++) {
			// The previous page starts nine places earlier. On the first page (slotstart_index 0),
			// j runs from -9 to -1, so the j > -1 check hides every one of these slots.
			j = i + slotstart_index - 9;
			if (filtered_images.Count > j & j > -1) {
				current_pic_index = filtered_images[j];
				current_texture = all_DB_images [current_pic_index.x] [current_pic_index.y];
				fake_left_Pic_chooser_images_L[i].GetComponent<Image>().sprite = Sprite.Create ( //updates the image chooser page
					current_texture, new Rect(0, 0, current_texture.width, current_texture.height), new Vector2(0.5f, 0.5f), 100f);
				fake_left_Pic_chooser_images_P[i].GetComponent<Image>().sprite = Sprite.Create ( //updates the image chooser page
					current_texture, new Rect(0, 0, current_texture.width, current_texture.height), new Vector2(0.5f, 0.5f), 100f);
				fake_left_Pic_chooser_restext_L[i].GetComponent<Text>().text = ""+current_texture.width+" x "+current_texture.height;
				fake_left_Pic_chooser_restext_P[i].GetComponent<Text>().text = ""+current_texture.width+" x "+current_texture.height;
				// The side pages do not add to perc_compl_of_those_displayed or
				// colourdepth_of_those_displayed, so those lists keep their nine entries for the
				// visible page only.
				percentage_complete = check_for_percentage_complete (current_pic_index);
				colourdepth = check_for_colourdepths(current_pic_index);
				if (percentage_complete == 0) {
					fake_left_Pic_chooser_compltext_L[i].GetComponent<Text> ().text = "";
					fake_left_Pic_chooser_compltext_P[i].GetComponent<Text>().text = "";
				} else {
					fake_left_Pic_chooser_compltext_L[i].GetComponent<Text> ().text = "" + percentage_complete + "% "+what_to_call_DONE();
					fake_left_Pic_chooser_compltext_P[i].GetComponent<Text>().text = "" + percentage_complete + "% "+what_to_call_DONE();

					fake_left_Pic_chooser_compltext_L[i].GetComponent<Text> ().color = Color.black;
					fake_left_Pic_chooser_compltext_P[i].GetComponent<Text>().color = Color.black;
				}
				if (!purchased & current_pic_index.y > 0) {
					fake_left_Pic_chooser_locked_L[i].SetActive (true);
					fake_left_Pic_chooser_locked_P[i].SetActive (true);
				} else {
					fake_left_Pic_chooser_locked_L[i].SetActive (false);
					fake_left_Pic_chooser_locked_P[i].SetActive (false);
				}
				fake_left_Pic_chooser_SLOT_L [i].SetActive (true);
				fake_left_Pic_chooser_SLOT_P [i].SetActive (true);
			} else {
				fake_left_Pic_chooser_SLOT_L [i].SetActive (false);
				fake_left_Pic_chooser_SLOT_P [i].SetActive (false);
			}
		}
		for (int i = 0; i < 9; i++) {
			// The next page starts nine places later: with 20 pictures and slotstart_index 9, j
			// runs 18 to 26 and only slots 0 and 1 are filled.
			j = i + slotstart_index + 9;
			if (filtered_images.Count > j & j > -1) {
				current_pic_index = filtered_images[j];
				current_texture = all_DB_images [current_pic_index.x] [current_pic_index.y];
				fake_right_Pic_chooser_images_L[i].GetComponent<Image>().sprite = Sprite.Create ( //updates the image chooser page
					current_texture, new Rect(0, 0, current_texture.width, current_texture.height), new Vector2(0.5f, 0.5f), 100f);
				fake_right_Pic_chooser_images_P[i].GetComponent<Image>().sprite = Sprite.Create ( //updates the image chooser page
					current_texture, new Rect(0, 0, current_texture.width, current_texture.height), new Vector2(0.5f, 0.5f), 100f);
				fake_right_Pic_chooser_restext_L[i].GetComponent<Text>().text = ""+current_texture.width+" x "+current_texture.height;
				fake_right_Pic_chooser_restext_P[i].GetComponent<Text>().text = ""+current_texture.width+" x "+current_texture.height;
				percentage_complete = check_for_percentage_complete (current_pic_index);
				colourdepth = check_for_colourdepths(current_pic_index);
				if (percentage_complete == 0) {
					fake_right_Pic_chooser_compltext_L[i].GetComponent<Text> ().text = "";
					fake_right_Pic_chooser_compltext_P[i].GetComponent<Text>().text = "";
				} else {
					fake_right_Pic_chooser_compltext_L[i].GetComponent<Text> ().text = "" + percentage_complete + "% "+what_to_call_DONE();
					fake_right_Pic_chooser_compltext_P[i].GetComponent<Text>().text = "" + percentage_complete + "% "+what_to_call_DONE();
					fake_right_Pic_chooser_compltext_L[i].GetComponent<Text> ().color = Color.black;
					fake_right_Pic_chooser_compltext_P[i].GetComponent<Text>().color = Color.black;
				}
				if (!purchased & current_pic_index.y > 0) {
					fake_right_Pic_chooser_locked_L[i].SetActive (true);
					fake_right_Pic_chooser_locked_P[i].SetActive (true);
				} else {
					fake_right_Pic_chooser_locked_L[i].SetActive (false);
					fake_right_Pic_chooser_locked_P[i].SetActive (false);
				}
				fake_right_Pic_chooser_SLOT_L [i].SetActive (true);
				fake_right_Pic_chooser_SLOT_P [i].SetActive (true);
			} else {
				fake_right_Pic_chooser_SLOT_L [i].SetActive (false);
				fake_right_Pic_chooser_SLOT_P [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Highlights the chosen button in each of the four tag groups, for both orientations, from the
	/// current filter strings.
	/// </summary>
	void display_filterbutton_selection()
	{

		List<string> sizelist = create_stringlist (new string[]{ "small", "medium", "large", "any" });
		List<string> pixelationlist = create_stringlist (new string[]{ "painting", "photo", "pixelart", "any" });
		List<string> objectlist = create_stringlist (new string[]{ "person", "animal", "object", "any" });
		List<string> abstractlist = create_stringlist (new string[]{ "natural", "abstract", "fantasy", "any" });
		int sel_index;

		// Every button is first reset to white text with its white background hidden, so only the
		// selection made below stays highlighted.
		for (int j = 0; j < 4; j++) {
			TagBtns_size[j].GetComponent<Text> ().color = Color.white;
			TagBtns_pixel[j].GetComponent<Text> ().color = Color.white;
			TagBtns_object[j].GetComponent<Text> ().color = Color.white;
			TagBtns_abstract[j].GetComponent<Text> ().color = Color.white;
			TagBtns_size_P[j].GetComponent<Text> ().color = Color.white;
			TagBtns_pixel_P[j].GetComponent<Text> ().color = Color.white;
			TagBtns_object_P[j].GetComponent<Text> ().color = Color.white;
			TagBtns_abstract_P[j].GetComponent<Text> ().color = Color.white;

			TagBtnsWhite_size[j].SetActive(false); 
			TagBtnsWhite_pixel[j].SetActive(false); 
			TagBtnsWhite_object[j].SetActive(false); 
			TagBtnsWhite_abstract[j].SetActive(false);

			TagBtnsWhite_size_P[j].SetActive(false);
			TagBtnsWhite_pixel_P[j].SetActive(false);
			TagBtnsWhite_object_P[j].SetActive(false);
			TagBtnsWhite_abstract_P[j].SetActive(false);
		}

		// The position of a value in its list is used directly as the button index ("medium" gives
		// 1). Each filter string therefore has to be one of the four values listed for its group.
		sel_index = sizelist.IndexOf (filter_size);
		TagBtns_size[sel_index].GetComponent<Text> ().color = Color.black;
		TagBtns_size_P[sel_index].GetComponent<Text> ().color = Color.black;

		TagBtnsWhite_size[sel_index].SetActive(true);
		TagBtnsWhite_size_P[sel_index].SetActive(true);

		sel_index = pixelationlist.IndexOf (filter_pixelation);
		TagBtns_pixel[sel_index].GetComponent<Text> ().color = Color.black;
		TagBtns_pixel_P[sel_index].GetComponent<Text> ().color = Color.black;

		TagBtnsWhite_pixel[sel_index].SetActive(true);
		TagBtnsWhite_pixel_P[sel_index].SetActive(true);

		sel_index = objectlist.IndexOf (filter_object);
		TagBtns_object[sel_index].GetComponent<Text> ().color = Color.black;
		TagBtns_object_P[sel_index].GetComponent<Text> ().color = Color.black;

		TagBtnsWhite_object[sel_index].SetActive(true);
		TagBtnsWhite_object_P[sel_index].SetActive(true);

		sel_index = abstractlist.IndexOf (filter_abstract);	
		TagBtns_abstract[sel_index].GetComponent<Text> ().color = Color.black;
		TagBtns_abstract_P[sel_index].GetComponent<Text> ().color = Color.black;

		TagBtnsWhite_abstract[sel_index].SetActive(true);
		TagBtnsWhite_abstract_P[sel_index].SetActive(true);
	}

	/// <summary>
	/// Rebuilds filtered_images as (outer, inner) index pairs for every picture that passes the
	/// completion filters and the tag filters.
	/// </summary>
	void determine_images()
	{
		filtered_images = new List<Int2> ();
		int numsizes = all_DB_images.Count;
		int maxnum = 0;
		bool passes_completed_filter = false;
		bool passes_partial_filter = false;
		bool passes_new_filter = false;
		for (int i = 0; i < numsizes; i++) {
			// maxnum is the length of the longest inner list, so the loops below reach every
			// picture even when the lists differ in length.
			maxnum = Mathf.Max (maxnum, all_DB_images [i].Count);
		}
		// Pictures are taken in interleaved order, inner index first. With outer lists of 3 and 1
		// pictures the order is (0,0), (1,0), (0,1), (0,2).
		for (int j = 0; j < maxnum; j++) {
			for (int i = 0; i < numsizes; i++) {
				if (all_DB_images [i].Count > j) {
					// hide_completed drops pictures at 100 percent, hide_partial drops those
					// strictly between 0 and 100, and hide_new drops those at 0. A filter that is
					// switched off lets everything through.
					passes_completed_filter = (check_for_percentage_complete (new Int2(i, j)) < 100) | !hide_completed;
					passes_partial_filter = (check_for_percentage_complete (new Int2(i, j)) == 100 | check_for_percentage_complete (new Int2(i, j)) == 0) | !hide_partial;
					passes_new_filter = (check_for_percentage_complete (new Int2(i, j)) > 0) | !hide_new;
					if (passes_completed_filter & passes_partial_filter & passes_new_filter & passes_tag_filters (i, j)) {
						filtered_images.Add (new Int2 (i, j));
					}
				}
			}
		}
	}

	void determine_hide_compl_buttons()
	{
		// Shows the ticked or unticked checkbox image for hide_completed in both orientations,
		// never both at once.
		HideCompl_ticked.SetActive (hide_completed);
		HideCompl_ticked_P.SetActive (hide_completed);
		HideCompl_unticked.SetActive (!hide_completed);
		HideCompl_unticked_P.SetActive (!hide_completed);
	}

	// A filter of "any" lets every picture through, any other value only the pictures with that tag.
	bool passes_tag_filters(int i, int j)
	{
		// all_DB_image_tags uses the same two indices as all_DB_images, so each picture's tag list
		// sits at the same position as its texture.
		List<string> tags = all_DB_image_tags [i] [j];
		return (filter_size.Equals ("any") | tags.Contains (filter_size)) & (filter_pixelation.Equals ("any") | tags.Contains (filter_pixelation))
			& (filter_object.Equals ("any") | tags.Contains (filter_object)) & (filter_abstract.Equals ("any") | tags.Contains (filter_abstract));
	}

	void update_due_to_filterchange()
	{
		// The filtered list is rebuilt before the page is drawn, because display_images reads
		// filtered_images and slotstart_index.
		determine_hide_compl_buttons();
		un_select_image ();
		determine_images ();
		// Paging returns to the first picture. A shorter new list could otherwise leave
		// slotstart_index past its end, hiding every slot and showing a wrong range.
		slotstart_index = 0;
		display_images ();
		display_imagestatus_filterbuttons ();
		display_filterbutton_selection ();
	}

	/// <summary>
	/// Each of the four setters stores one tag filter and runs the full refresh. The value must be
	/// one of the strings that display_filterbutton_selection lists for that group.
	/// </summary>
	public void change_filter_size(string newvalue)
	{
		filter_size = newvalue;
		update_due_to_filterchange ();
	}

	public void change_filter_pixelation(string newvalue)
	{
		filter_pixelation = newvalue;
		update_due_to_filterchange ();
	}

	public void change_filter_object(string newvalue)
	{
		filter_object = newvalue;
		update_due_to_filterchange ();
	}

	public void change_filter_abstract(string newvalue)
	{
		filter_abstract = newvalue;
		update_due_to_filterchange ();
	}


	void Start()
	{
	}

	bool is_currently_landscape()
	{
		// A square screen counts as portrait, because only a strictly wider screen returns true.
		return (Screen.width > Screen.height);
	}

	public void quit_app()
	{
		Application.Quit ();
	}

	/// <summary>
	/// With new_check false, the stored is_landscape is reused without reading the screen again.
	/// </summary>
	void set_orientation(bool new_check)
	{
		if (new_check) {
			is_landscape = is_currently_landscape ();
		}
		// Each landscape/portrait pair is active only for its own canvasmode and orientation.
		// Credits and help share one canvas, and the help panel picks its orientation while the
		// credits panel does not.
		UI_Landscape.SetActive (is_landscape & canvasmode.Equals("game"));
		UI_Portrait.SetActive (!is_landscape & canvasmode.Equals("game"));
		PicChooseCanvas_Landscape.SetActive (is_landscape & canvasmode.Equals("choice"));
		PicChooseCanvas_Portrait.SetActive (!is_landscape & canvasmode.Equals("choice"));
		MainMenu_Landscape.SetActive (is_landscape & canvasmode.Equals("menu"));
		MainMenu_Portrait.SetActive (!is_landscape & canvasmode.Equals("menu"));
		CreditsAndHelpCanvas.SetActive (canvasmode.Equals("credits") | canvasmode.Equals("help"));
		HelpPanel_P.SetActive (!is_landscape & canvasmode.Equals("help"));
		CreditsPanel.SetActive (canvasmode.Equals("credits"));
		HelpPanel_L.SetActive (is_landscape & canvasmode.Equals("help"));
		TheCamera.orthographicSize = TheCamera.orthographicSize + 0.01f; //do this not to see the results, but make sure to see the results after a screenchange
	}

	/// <summary>
	/// Records the anchorMax of the first star in each list as its maximum size, then resets the
	/// star progress and direction.
	/// </summary>
	void register_btn_star_dimensions()
	{
		// An empty list leaves that orientation's stored maximum unchanged.
		if (BtnStars_L.Count > 0) {
		starrect_new = BtnStars_L[0].GetComponent<RectTransform>();
		btn_star_max_x_size_L = starrect_new.anchorMax.x;
		btn_star_max_y_size_L = starrect_new.anchorMax.y;
		}
		if (BtnStars_P.Count > 0) {
			starrect_new = BtnStars_P[0].GetComponent<RectTransform>();
			btn_star_max_x_size_P = starrect_new.anchorMax.x;
			btn_star_max_y_size_P = starrect_new.anchorMax.y;
		}
		btn_star_progress_x = 0;
		btn_star_progress_y = 0;
		// Progress restarts at zero, with the direction set to (0, 1).
		btn_star_direction = new Int2 (0, 1);
	}


	/// <summary>
	/// Refreshes purchased from check_for_purchase and shows either the buy buttons or the bought
	/// text on the chooser and main menu, in both orientations.
	/// </summary>
	void redraw_IAP_buy_scenarios()
	{
		bool True = true;
		// purchased is also read by display_images for the lock overlays, so the locks follow the
		// value set here.
		purchased = check_for_purchase();
		IAP_HeaderText_L.GetComponent<Text> ().text = give_IAP_text ();
		IAP_HeaderText_P.GetComponent<Text> ().text = give_IAP_text ();
		IAP_HeaderText_MainMenu_L.GetComponent<Text> ().text = give_IAP_text ();
		IAP_HeaderText_MainMenu_P.GetComponent<Text> ().text = give_IAP_text ();
		BuyBtn_L.SetActive (!purchased);
		BuyBtn_P.SetActive (!purchased);
		BoughtText_L.SetActive (purchased == True);
		BoughtText_P.SetActive (purchased == True);
		BuyBtnMenu_L.SetActive (!purchased);
		BuyBtnMenu_P.SetActive (!purchased);
		BoughtTextMenu_L.SetActive (purchased == True);
		BoughtTextMenu_P.SetActive (purchased == True);
		// The restore buttons and the no-restore text are updated only while
		// want_to_test_restore_after_purchase is false; otherwise they keep their current state.
		if (!want_to_test_restore_after_purchase) {
			IAPMainMenuNoRestoreText_L.GetComponent<Text> ().text = "";
			IAPMainMenuNoRestoreText_P.GetComponent<Text> ().text = "";
			if (!purchased) {
				IAPRestoreBtn_L.SetActive (true);
				IAPRestoreBtn_P.SetActive (true);
				IAPMainMenuRestoreBtn_L.SetActive (true);
				IAPMainMenuRestoreBtn_P.SetActive (true);
			} else {
				IAPRestoreBtn_L.SetActive (false);
				IAPRestoreBtn_P.SetActive (false);
				IAPMainMenuRestoreBtn_L.SetActive (false);
				IAPMainMenuRestoreBtn_P.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Closes every store wait panel and clears the flags and timer tied to the store-check and
	/// restore overlays before redrawing the store buttons.
	/// </summary>
	void hide_waitpanels_and_redraw_IAP()
	{
		WaitPanel_L.SetActive (false);
		WaitPanel_P.SetActive (false);
		MenuWaitPanel_L.SetActive (false);
		MenuWaitPanel_P.SetActive (false);
		waiting_to_hide_storecheck_overlay = false;
		waiting_to_hide_restore_overlay = false;
		timer_to_unhide_restore_overlay = 0;
		redraw_IAP_buy_scenarios ();
	}
}
