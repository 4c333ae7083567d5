/*
 * Runs the scene's per-frame work and its startup. Update handles several independent timed tasks
 * in a fixed order: the deferred save, the parental riddle countdown, the IAP wait overlays, star
 * and panel animations, and pinch zoom. It then either runs one-time initialisation on the first
 * frame or, after that, re-applies orientation and advances the image-preparation sequence.
 * start_the_game_procedures builds a new SpriteTile level and sets sequence_index to 11. Each
 * later frame whose time has reached sequence_next_step runs one stage and counts down through
 * set_sequence_to, ending with finish_the_game_procedures and then hiding the processing overlay.
 * All of these methods share state through fields of the partial class.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;
using System.Linq;
using PreviewLabs;
using System;

public partial class SceneManagement : ScriptsThatSaveLoad  {



	/// <summary>
	/// While either IAP wait flag is set, the IAP block returns early. That pauses the animations,
	/// pinch zoom, first-frame initialisation and the preparation sequence until the overlay is
	/// hidden.
	/// </summary>
	void Update(){ // called once per frame



		// A frame countdown: with soon_save_wait_counter at 2, the counter reads 1, 0, then -1, so
		// the save runs on the third frame. The flag is cleared before the call so the save fires
		// only once.
		if(soon_save_and_return_from_game){
			soon_save_wait_counter--;
			if(soon_save_wait_counter<0){
				soon_save_and_return_from_game = false;
				save_and_return_from_game();
			}
		}

		// timer_for_parental_retry is an absolute time, so the difference is the seconds
		// remaining. Once it goes negative, the riddle is reset.
		if(waiting_for_parental_retry){
			if((timer_for_parental_retry-Time.time) < 0){
				reset_parental_riddle();
			}else if((timer_for_parental_retry-Time.time) < 10.1){
				// Shows whole seconds rounded up, e.g. 3.4 s left gives 1+3 = 4.
				new_riddle_timertext(1+((int)(timer_for_parental_retry-Time.time)));
			}else{
				Debug.LogWarning("unexpected riddle delay: "+((timer_for_parental_retry-Time.time)));
				// A remaining time above 10.1 s is out of the expected range, so the countdown is
				// clamped to 5 s from now.
				timer_for_parental_retry = Time.time+5;
			}
		}

		// The store-check overlay waits only for the IAP script. The restore overlay also gives up
		// once Time.time passes timer_to_unhide_restore_overlay.
		if(waiting_to_hide_storecheck_overlay | waiting_to_hide_restore_overlay){
			if(theIAPscript.can_I_stop_waiting()){
				hide_waitpanels_and_redraw_IAP();
			}else if(waiting_to_hide_restore_overlay & (Time.time>timer_to_unhide_restore_overlay)){
				hide_waitpanels_and_redraw_IAP();
			}
			return;
		}


		// The button stars trace the edge of a square, going up, then right, then down, then left,
		// with progress held in percent of the anchor range 0..100. The equality tests depend on
		// progress landing exactly on 0 and 100: x moves by 2 and y by 5 per frame, and both steps
		// divide 100.
		if(BtnStars_showing){
			if(btn_star_direction.x ==0 & btn_star_direction.y ==1 & btn_star_progress_y == 100){
				btn_star_direction = new SpriteTile.Int2(1,0);
			}
			if(btn_star_direction.x ==0 & btn_star_direction.y ==-1 & btn_star_progress_y == 0){
				btn_star_direction = new SpriteTile.Int2(-1,0);
			}
			if(btn_star_direction.x ==1 & btn_star_direction.y ==0 & btn_star_progress_x == 100){
				btn_star_direction = new SpriteTile.Int2(0,-1);
			}
			if(btn_star_direction.x ==-1 & btn_star_direction.y ==0 & btn_star_progress_x == 0){
				btn_star_direction = new SpriteTile.Int2(0,1);
			}
			// One vertical edge therefore takes 20 frames and one horizontal edge takes 50.
			btn_star_progress_x = btn_star_progress_x+2*btn_star_direction.x;
			btn_star_progress_y = btn_star_progress_y+5*btn_star_direction.y;

			// Each star gets an anchor box centred on progress/100 with half-size
			// btn_star_max_*_size_L, e.g. progress_x 50 puts the centre at 0.5. It also spins 11.3
			// degrees clockwise each frame.
			for(int i=0; i<BtnStars_L.Count; i++){
				starrect = BtnStars_L[i].GetComponent<RectTransform>();
				starrect.transform.Rotate(new Vector3(0.0f,0.0f,-11.3f));
				starrect.anchorMax = new Vector2(((float)btn_star_progress_x)/100+btn_star_max_x_size_L, ((float)btn_star_progress_y)/100+btn_star_max_y_size_L);
				starrect.anchorMin = new Vector2(((float)btn_star_progress_x)/100-btn_star_max_x_size_L, ((float)btn_star_progress_y)/100-btn_star_max_y_size_L);
			}
			for(int i=0; i<BtnStars_P.Count; i++){
				starrect = BtnStars_P[i].GetComponent<RectTransform>();
				starrect.transform.Rotate(new Vector3(0.0f,0.0f,-11.3f));
				starrect.anchorMax = new Vector2(((float)btn_star_progress_x)/100+btn_star_max_x_size_P, ((float)btn_star_progress_y)/100+btn_star_max_y_size_P);
				starrect.anchorMin = new Vector2(((float)btn_star_progress_x)/100-btn_star_max_x_size_P, ((float)btn_star_progress_y)/100-btn_star_max_y_size_P);
			}

		}

		// The paint-colour star burst runs for pc_star_step frames. Each frame both orientation
		// copies rotate 12.5 degrees and scale by 1.07, all axes taken from the x scale; 10 steps
		// gives about 1.97 times the starting size. At zero, both copies are hidden.
		if(pc_star_active){
			if(pc_star_step>0){
				pc_starrect = PaintColor_StarCentre_P.GetComponent<RectTransform>();
				pc_starrect.transform.Rotate(new Vector3(0.0f,0.0f,12.5f));
				pc_starrect.transform.localScale = new Vector3(pc_starrect.transform.localScale.x*1.07f, pc_starrect.transform.localScale.x*1.07f, pc_starrect.transform.localScale.x*1.07f);
				pc_starrect = PaintColor_StarCentre_L.GetComponent<RectTransform>();
				pc_starrect.transform.Rotate(new Vector3(0.0f,0.0f,12.5f));
				pc_starrect.transform.localScale = new Vector3(pc_starrect.transform.localScale.x*1.07f, pc_starrect.transform.localScale.x*1.07f, pc_starrect.transform.localScale.x*1.07f);
				pc_star_step = pc_star_step-1;
			}else{
				pc_star_active = false;
				PaintColor_StarCentre_P.SetActive(false);
				PaintColor_StarCentre_L.SetActive(false);
			}
		}


		// Star i flies along thedirections[i], so each star list must have no more entries than
		// thedirections (16 from init_vectors). anchorMax moves by 0.245 and anchorMin by 0.24, so
		// the box drifts while its width changes by 0.005 times the direction component per frame.
		// Scale also grows by 3%.
		if(stars_active){
			if(stars_step>0){
				starrect = StarCentre_P.GetComponent<RectTransform>();
				starrect.transform.Rotate(new Vector3(0.0f,0.0f,4.5f));
				for(int i=0; i<Stars_P.Count; i++){
					starrect = Stars_P[i].GetComponent<RectTransform>();
					starrect.anchorMax = new Vector2(starrect.anchorMax.x+0.245f*thedirections[i].x, starrect.anchorMax.y+0.245f*thedirections[i].y);
					starrect.anchorMin = new Vector2(starrect.anchorMin.x+0.24f*thedirections[i].x, starrect.anchorMin.y+0.24f*thedirections[i].y);
					// Spin speed differs per star: star 0 turns 5 degrees per frame and star 3
					// turns 8.
					starrect.transform.Rotate(new Vector3(0.0f,0.0f,5.0f+1.0f*i));
					starrect.transform.localScale = new Vector3(starrect.transform.localScale.x*1.03f, starrect.transform.localScale.x*1.03f, starrect.transform.localScale.x*1.03f);
				}
				starrect = StarCentre_L.GetComponent<RectTransform>();
				starrect.transform.Rotate(new Vector3(0.0f,0.0f,4.0f));
				for(int i=0; i<Stars_L.Count; i++){
					starrect = Stars_L[i].GetComponent<RectTransform>();
					starrect.anchorMax = new Vector2(starrect.anchorMax.x+0.245f*thedirections[i].x, starrect.anchorMax.y+0.245f*thedirections[i].y);
					starrect.anchorMin = new Vector2(starrect.anchorMin.x+0.24f*thedirections[i].x, starrect.anchorMin.y+0.24f*thedirections[i].y);
					starrect.transform.Rotate(new Vector3(0.0f,0.0f,5.0f+1.0f*i));
					starrect.transform.localScale = new Vector3(starrect.transform.localScale.x*1.03f, starrect.transform.localScale.x*1.03f, starrect.transform.localScale.x*1.03f);
				}
				stars_step = stars_step-1;
			}else{
				stars_active = false;
				StarCentre_P.SetActive(false);
				StarCentre_L.SetActive(false);
			}
		}


		// Counts a cooldown of frames down to zero. It is set to waitdelay_till_next_drag when a
		// panel slide finishes.
		if(wait_till_next_drag>0){
			wait_till_next_drag = wait_till_next_drag-1;
		}


		// The picture-chooser slide shares move_progress and drag_palette_speed with the palette
		// slide below. Offsets are kept in thousandths of an anchor unit.
		if(any_picchoosepanel_to_move){

			RectTransform panelsize_P = real_Pic_chooser_Panel_P.GetComponent<RectTransform>();
			RectTransform panelsize_L = real_Pic_chooser_Panel_L.GetComponent<RectTransform>();
			if(move_progress == 0){
				// The step is computed only when move_progress is 0, so a slide starts from 0. For
				// example, with picchooser_x_step 1 and speed 10, the slide takes 100/10 = 10
				// frames and moveit_P = 100, i.e. 0.1 anchor per frame; landscape uses 750, i.e.
				// 0.075.
				moveit_P = 1000 * picchooser_x_step/(100/drag_palette_speed);
				moveit_L = 750 * picchooser_x_step/(100/drag_palette_speed);
			}
			// With speed 10, progress goes 0, 10 … 90, giving 9 incremental moves. The frame that
			// would reach 100 finishes the slide and calls move_picchooserpanel(true) instead of
			// moving.
			if(move_progress<100-drag_palette_speed){
				move_progress = move_progress+drag_palette_speed;
			}else{
				move_progress = 100;
				any_picchoosepanel_to_move = false;
				wait_till_next_drag = waitdelay_till_next_drag;
			}
			if(any_picchoosepanel_to_move){
				panelsize_P.anchorMax = new Vector2(panelsize_P.anchorMax.x+moveit_P/1000.0f, panelsize_P.anchorMax.y);
				panelsize_P.anchorMin = new Vector2(panelsize_P.anchorMin.x+moveit_P/1000.0f, panelsize_P.anchorMin.y);
				panelsize_L.anchorMax = new Vector2(panelsize_L.anchorMax.x+moveit_L/1000.0f, panelsize_L.anchorMax.y);
				panelsize_L.anchorMin = new Vector2(panelsize_L.anchorMin.x+moveit_L/1000.0f, panelsize_L.anchorMin.y);
			}else{
				move_picchooserpanel(true);
			}

		}



		// does the palette need to slide in from side/bottom?
		if(any_palette_to_move){
			RectTransform panelsize_P = PalettePanel_P.GetComponent<RectTransform>();
			RectTransform panelsize_L = PalettePanel_L.GetComponent<RectTransform>();
			if(move_progress == 0){
				// The per-frame step is computed once from the current anchor toward the goal,
				// which is given in thousandths of the anchor. For example, with goal 800,
				// anchorMin 0.3 and speed 10, each frame moves (800-300)/10 = 50, so 0.05 in
				// anchor units. Integer truncation can leave the panel short of the goal, so the
				// final frame calls move_colorpalette(true).
				moveit_P = (int)((PalettePanels_P_goalposX.x-1000.0f*panelsize_P.anchorMin.x) / (100/drag_palette_speed));
				// The landscape palette slides vertically: its goal is compared with anchorMin.y,
				// and the step is applied to the y anchors.
				moveit_L = (int)((PalettePanels_L_goalposY.x-1000.0f*panelsize_L.anchorMin.y) / (100/drag_palette_speed));
			}
			if(move_progress<100-drag_palette_speed){
				move_progress = move_progress+drag_palette_speed;
			}else{
				move_progress = 100;
				any_palette_to_move = false;
				wait_till_next_drag = waitdelay_till_next_drag;
			}
			// As with the chooser, the finishing frame skips the incremental move and calls
			// move_colorpalette(true).
			if(any_palette_to_move){
				panelsize_P.anchorMax = new Vector2(panelsize_P.anchorMax.x+moveit_P/1000.0f, panelsize_P.anchorMax.y);
				panelsize_P.anchorMin = new Vector2(panelsize_P.anchorMin.x+moveit_P/1000.0f, panelsize_P.anchorMin.y);
				panelsize_L.anchorMax = new Vector2(panelsize_L.anchorMax.x, panelsize_L.anchorMax.y+moveit_L/1000.0f);
				panelsize_L.anchorMin = new Vector2(panelsize_L.anchorMin.x, panelsize_L.anchorMin.y+moveit_L/1000.0f);
			}else{
				move_colorpalette(true);
			}
		}





		// zoom/pan with two fingers touch
		if(Input.touchCount == 2){
			// The flag is cleared only when no touches remain, so lifting one finger still keeps
			// clicks ignored until both are up.
			ignore_any_click_due_to_pinch = true;

			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);

			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			// A positive difference means the fingers moved together, which raises
			// orthographicSize and zooms out. For example, 300 px apart before and 280 now gives
			// 20; with orthoZoomSpeed 0.05 the size rises by 1, or by 0.5 below size 10 for finer
			// control.
			float difference =  prevTouchDeltaMag - touchDeltaMag;

			if(TheCamera.orthographicSize>10){
				TheCamera.orthographicSize = TheCamera.orthographicSize+difference*orthoZoomSpeed;
			}else{
				TheCamera.orthographicSize = TheCamera.orthographicSize+difference*orthoZoomSpeed/2;
			}
			// The zoom is clamped to the landscape slider's range, and both sliders are then
			// synced to the camera.
			TheCamera.orthographicSize = Mathf.Min(ZoomSlider_L.GetComponent<Slider>().maxValue, Mathf.Max(TheCamera.orthographicSize, ZoomSlider_L.GetComponent<Slider>().minValue));
			// move slider here too
			ZoomSlider_P.GetComponent<Slider>().value = TheCamera.GetComponent<Camera>().orthographicSize;
			ZoomSlider_L.GetComponent<Slider>().value = TheCamera.GetComponent<Camera>().orthographicSize;

		}else if(Input.touchCount == 0){
			ignore_any_click_due_to_pinch = false;
		}




		// First frame only. Startup runs here rather than in a separate method, and everything in
		// this branch still runs in the same frame after initiated becomes true.
		if (initiated==false) { // do this when started



			// Listed as set/tile number pairs; the first pair matches the default passed to
			// set_drawtile below.
			possible_tiles = create_Int2list(new int[] {
				1, 55,
				1, 56,
				1, 59,
				1, 0,
				1, 60,
				1, 61,
				1, 62,
				1, 67,
				1, 53});

			hide_ChooseLanguagePanel();
			hide_tilechoices_panel();

			waiting_for_parental_retry = false;
			ParentalGatePanel.SetActive(false);

			// Each stored preference is applied with the flag false; when the key is missing, a
			// default is applied with the flag true.
			if (PreviewLabs.PlayerPrefs.HasKey("language")){ // language
				set_language(PreviewLabs.PlayerPrefs.GetInt("language"), false);
			}else{
				set_language(0, true);
			}

			if (PreviewLabs.PlayerPrefs.HasKey("frame")){
				set_frame(PreviewLabs.PlayerPrefs.GetString("frame"), false);
			}else{
				set_frame("animals", true);
			}

			if (PreviewLabs.PlayerPrefs.HasKey("drawtile_set") & PreviewLabs.PlayerPrefs.HasKey("drawtile_tile")){
				set_drawtile(PreviewLabs.PlayerPrefs.GetInt("drawtile_set"), PreviewLabs.PlayerPrefs.GetInt("drawtile_tile"), false);
			}else{
				set_drawtile(1, 55, true);
			}

			ExitAppBtn_P.SetActive(false);
			ExitAppBtn_L.SetActive(false);


			ExitAppBtn_P.SetActive(true);
			ExitAppBtn_L.SetActive(true);

			drag_means_dragimage = true;
			show_drag_selection();

			// init_vectors must run before any star burst reads thedirections. init_imageframes
			// sizes frames from the screen size at startup.
			init_prefs();
			init_vectors();
			init_imageframes();

			VersionText.GetComponent<Text>().text = ""+version_string;
			VersionText_P.GetComponent<Text>().text = ""+version_string;

			// The IAP wait flags are cleared right after this, so the IAP check at the top of
			// Update only runs once theIAPscript is set.
			theIAPscript = GetComponent<Iap>();

			waiting_to_hide_storecheck_overlay = false;
			waiting_to_hide_restore_overlay = false;
			timer_to_unhide_restore_overlay = 0.0f;

			waiting_for_parental_retry = false;
			timer_for_parental_retry = 0.0f;

			IAPOverlayCanvas_Landscape.SetActive(false);
			IAPOverlayCanvas_Portrait.SetActive(false);

			IAPOverlayMainMenuCanvas_Landscape.SetActive(false);
			IAPOverlayMainMenuCanvas_Portrait.SetActive(false);


			hide_deletewarning();


			soon_save_and_return_from_game = false;

			// Button star sizes are registered before any button stars are shown. The purchase
			// state is read before determine_hide_compl_buttons uses it.
			register_btn_star_dimensions();
			purchased = check_for_purchase();
			hide_completed = false;
			hide_partial = false;
			hide_new = false;
			determine_hide_compl_buttons();


			BtnStars_showing = false;
			any_palette_to_move = false;
			any_picchoosepanel_to_move = false;
			un_select_image();

			initiated = true;

			canvasmode = "menu";
			Application.targetFrameRate = 35; // seems to be better than default 30, but unsure on inconsistent reactions

			set_orientation(true);



			ProcessingOverlayPanel_L.SetActive(false);
			ProcessingOverlayPanel_P.SetActive(false);
			SavingOverlayPanel_L.SetActive(false);
			SavingOverlayPanel_P.SetActive(false);


			// register vertices counts, etc
			all_DB_images = new List<List<Texture2D>>();
			// The position of each list here is the category index used by all_DB_image_tags, so
			// record_image_tags must run after the list is complete.
			all_DB_images.Add(DB_images_special1);
			all_DB_images.Add(DB_images_special2);
			all_DB_images.Add(DB_images_cats);
			all_DB_images.Add(DB_images_coins);
			all_DB_images.Add(DB_images_dogs);
			all_DB_images.Add(DB_images_coli);
			all_DB_images.Add(DB_images_steaf);
			all_DB_images.Add(DB_images_tom);
			all_DB_images.Add(DB_images_marbles);
			all_DB_images.Add(DB_images_other1);
			all_DB_images.Add(DB_images_other2);
			all_DB_images.Add(DB_images_rounds1);
			all_DB_images.Add(DB_images_rounds2);
			all_DB_images.Add(DB_images_cuteanimals);
			all_DB_images.Add(DB_images_flowers);
			all_DB_images.Add(DB_images_other3);
			all_DB_images.Add(DB_images_Feb20_animals);
			all_DB_images.Add(DB_images_Feb20_pics);
			all_DB_images.Add(DB_images_Feb20_other);

			record_image_tags();

			// All filters are reset to "any" before selecting the "all" category and drawing the
			// image list.
			filter_size="any";
			filter_pixelation="any";
			filter_abstract="any";
			filter_object="any";

			change_imagechoice_to("all");

			display_images();







		}else{ // after initiation, each frame!





			// detect orientation
			if(is_landscape != is_currently_landscape()){
				// Orientation is re-applied whenever the device orientation differs from the
				// stored is_landscape.
				set_orientation(true);
			}


			// One stage runs per due frame, counting down. Stage 11 is primary_prep_work, 10 is
			// process_the_image, 9 down to 3 rasterise with 2 to 8, 2 is
			// finish_the_game_procedures, and 1 hides the overlay. Each stage's text is set before
			// its work, so it is drawn at the end of that frame.
			string sequence_textitem = what_to_call_preparing_image_text();


			// execute progressive image building
			if(sequence_index>0 && sequence_next_step<Time.time){

				// Setting the index to 0 stops the sequence, because the guard requires an index
				// above 0.
				if(sequence_index==1){ // last item


					ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n90%";
					ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n90%";
					set_orientation(true);

					ProcessingOverlayPanel_L.SetActive(false);
					ProcessingOverlayPanel_P.SetActive(false);

					sequence_index = 0;


				}else{

					if(sequence_index==2){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n85%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n85%";
						finish_the_game_procedures();

					}else if(sequence_index==3){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n80%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n80%";
						raster_image_and_set_colors(8);

					}else if(sequence_index==4){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n70%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n70%";
						raster_image_and_set_colors(7);

					}else if(sequence_index==5){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n60%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n60%";
						raster_image_and_set_colors(6);

					}else if(sequence_index==6){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n50%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n50%";
						raster_image_and_set_colors(5);

					}else if(sequence_index==7){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n40%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n40%";
						raster_image_and_set_colors(4);

					}else if(sequence_index==8){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n30%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n30%";
						raster_image_and_set_colors(3);

					}else if(sequence_index==9){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n25%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n25%";
						raster_image_and_set_colors(2);

					}else if(sequence_index==10){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n20%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n20%";
						process_the_image();

					}else if(sequence_index==11){

						ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n15%";
						ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n15%";
						primary_prep_work();

					}else{
						// An unexpected index is only logged and still decremented, so the
						// sequence keeps moving toward 0.
						Debug.LogWarning("not prepared to action sequence "+sequence_index);
					}

					// Schedules the next stage; the delay shrinks as the index falls.
					set_sequence_to(sequence_index-1);

				}

			}




		}
	}




	/// <summary>
	/// Picks the frame sprite from the smaller screen side. Below 400 in either dimension gives
	/// small, below 700 gives medium, otherwise big; e.g. 1080 x 600 gives medium.
	/// </summary>
	void init_imageframes(){
		Sprite thesprite = imageframe_big;
		if((Screen.width < 700) | (Screen.height < 700)){
			thesprite = imageframe_medium;
			if((Screen.width < 400) | (Screen.height < 400)){
				thesprite = imageframe_small;
			}
		}
		Debug.Log("width x height: "+Screen.width+" x "+Screen.height);
		for(int i=0; i<imageframes.Count; i++){
			imageframes[i].GetComponent<Image>().sprite = thesprite;
		}
	}

	/// <summary>
	/// Sixteen flight directions. The first eight are compass directions with unnormalised
	/// diagonals, so diagonal stars travel farther; the last eight are fractional in-between
	/// directions.
	/// </summary>
	void init_vectors(){
		thedirections = new List<Vector2>();
		thedirections.Add(new Vector2(0.0f,1.0f));
		thedirections.Add(new Vector2(1.0f,1.0f));
		thedirections.Add(new Vector2(1.0f,0.0f));
		thedirections.Add(new Vector2(1.0f,-1.0f));
		thedirections.Add(new Vector2(0.0f,-1.0f));
		thedirections.Add(new Vector2(-1.0f,-1.0f));
		thedirections.Add(new Vector2(-1.0f,0.0f));
		thedirections.Add(new Vector2(-1.0f,1.0f));
		thedirections.Add(new Vector2(0.25f,0.75f));
		thedirections.Add(new Vector2(0.50f,0.50f));
		thedirections.Add(new Vector2(0.75f,0.50f));
		thedirections.Add(new Vector2(0.50f,-0.50f));
		thedirections.Add(new Vector2(0.25f,-0.75f));
		thedirections.Add(new Vector2(-0.50f,-0.50f));
		thedirections.Add(new Vector2(-0.75f,0.25f));
		thedirections.Add(new Vector2(-0.50f,0.50f));
	}

	/// <summary>
	/// all_DB_image_tags[i][j] lines up with all_DB_images[i][j]. It holds the tag words found as
	/// case-sensitive substrings of the texture name, e.g. "cat_small_photo" yields small and
	/// photo. Any name containing "smallish" would also match small.
	/// </summary>
	void record_image_tags(){
		List<string> tagwords = create_stringlist(new string[]{"small", "medium", "large", "painting", "photo", "pixelart", "person", "animal", "object", "natural", "abstract", "fantasy"});
		all_DB_image_tags = new List<List<List<string>>>();
		for(int i=0; i<all_DB_images.Count; i++){
			all_DB_image_tags.Add(new List<List<string>>());
			foreach(Texture2D picture in all_DB_images[i]){
				all_DB_image_tags[i].Add(tagwords.FindAll(tag => picture.name.Contains(tag)));
			}
		}
	}



	/// <summary>
	/// Leaves the palette scrolled to its first entry with colour 0 selected. Every star,
	/// delete-warning and overlay panel is hidden. set_all_palette_numberpics runs before
	/// update_colorpalette redraws the visible window.
	/// </summary>
	void finish_the_game_procedures(){

		string sequence_textitem = what_to_call_preparing_image_text();
		ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n95%";
		ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n95%";

		soon_save_and_return_from_game = false;
		
		ProcessingOverlayPanel_L.SetActive(false);
		ProcessingOverlayPanel_P.SetActive(false);
		
		SavingOverlayPanel_L.SetActive(false);
		SavingOverlayPanel_P.SetActive(false);

		do_select_color(0);

		palette_first_showing = 0;
		StarCentre_P.SetActive(false);
		StarCentre_L.SetActive(false);
		PaintColor_StarCentre_P.SetActive(false);
		PaintColor_StarCentre_L.SetActive(false);
		BtnStars_showing = false;
		DeleteWarningPanel_P.SetActive(false);
		DeleteWarningPanel_L.SetActive(false);

		show_pic_as_painted();
		set_all_palette_numberpics();
		update_colorpalette();
		move_colorpalette(false);
		update_completion_text();


		TheCamera.GetComponent<Camera>().orthographicSize = TheCamera.GetComponent<Camera>().orthographicSize+0.1f;
		TheCamera.GetComponent<Camera>().orthographicSize = TheCamera.GetComponent<Camera>().orthographicSize-0.1f; // solves some rendering problems on smallest screens
	}



	/// <summary>
	/// A force_colormax below 2 is replaced by 32 before the single rasterising pass with argument
	/// 1.
	/// </summary>
	void process_the_image(){

		if(force_colormax<2){
			force_colormax = 32;
		}
		raster_image_and_set_colors(1);

	}


	/// <summary>
	/// Reads the size of the SpriteTile level created in start_the_game_procedures. For 40 x 30
	/// tiles in landscape, the ratio is above 1, so max_zoom = (int)(20*1.02)+2 = 22 and the slider
	/// max is 22+10+8 = 40. In portrait, 40 exceeds 32, so 8 is added, and 160 &gt; 90 adds 10
	/// more, giving 40 with a slider max of 58.
	/// </summary>
	void primary_prep_work(){

		max_x = SpriteTile.Tile.GetMapSize().x;
		max_y = SpriteTile.Tile.GetMapSize().y;

		centre_view();

		// adapt zoom sliders to choice
		float imageratio = 1.00001f;
		imageratio = imageratio*max_x/max_y;
		float size_factor = 1.02f;
		int max_zoom = 1;
		if(imageratio>1){
			// max_x/2 is integer division before the float factor, so odd sizes lose half a tile.
			max_zoom = (int)(max_x/2*size_factor)+1+1;
		}else{
			max_zoom = (int)(max_y/2*size_factor)+1+1;
		}
		if(is_landscape==false & Mathf.Max(max_x,max_y)>32){
			max_zoom = max_zoom+Mathf.Max(max_x,max_y)/5;
			if(max_x*4>max_y*3){
				max_zoom = max_zoom+Mathf.Max(max_x,max_y)/4;
			}
		}

		ZoomSlider_L.GetComponent<Slider>().maxValue = max_zoom+10+Mathf.Max(max_x,max_y)/5;
		ZoomSlider_L.GetComponent<Slider>().value = max_zoom;
		ZoomSlider_P.GetComponent<Slider>().maxValue = max_zoom+10+Mathf.Max(max_x,max_y)/5;
		ZoomSlider_P.GetComponent<Slider>().value = max_zoom;

		TheCamera.GetComponent<Camera>().orthographicSize = max_zoom;
	}


	/// <summary>
	/// Builds a level and one layer sized to thesourcepic in pixels, so each pixel becomes a tile.
	/// It then starts the countdown at stage 11.
	/// </summary>
	void start_the_game_procedures(){
		
		string sequence_textitem = what_to_call_preparing_image_text();

		ProcessingOverlayPanel_L.SetActive(true);
		ProcessingText_L.GetComponent<Text>().text = sequence_textitem+"...\n\n10%";
		ProcessingOverlayPanel_P.SetActive(true);
		ProcessingText_P.GetComponent<Text>().text = sequence_textitem+"...\n\n10%";

		SpriteTile.Tile.SetCamera();
		SpriteTile.Tile.NewLevel((new SpriteTile.Int2(thesourcepic.width, thesourcepic.height)),0, 0.98f,0.0f,0);
		SpriteTile.Tile.AddLayer((new SpriteTile.Int2(thesourcepic.width, thesourcepic.height)),0, 0.98f,0.0f,0);

		// pre-tile stuff middle procedures
		SpriteTile.Tile.SetAmbient(overlay_drawtypeimage_color,1);

		set_sequence_to(11);

	}

	/// <summary>
	/// sequence_next_step is an absolute time: stage 11 waits 0.085 s and stage 2 waits 0.04 s.
	/// </summary>
	void set_sequence_to(int sequID){
		sequence_index = sequID;
		sequence_next_step = Time.time+0.03f+sequID*0.005f;
	}

	public void zoom_out(){ // called from button
		// Uses the landscape slider's maximum for both orientations and leaves the slider values
		// unchanged.
		TheCamera.GetComponent<Camera>().orthographicSize = ZoomSlider_L.GetComponent<Slider>().maxValue-4;
	}


	public void centre_view(){
		// Landscape aims one tile further along each axis. For max_x 40, x is 21 and the camera
		// goes to (21-1)*0.99 = 19.8; in portrait, x is 20, giving 18.81.
		int starter = 1;
		if(is_landscape==false){
			starter = 0;
		}
		move_to_tilecoords((max_x/2)+starter, (max_y/2)+starter);
	}


	void move_to_tilecoords(int x, int y){
		TheCamera.transform.position = new Vector3((x-1)*0.99f, (y-1)*0.99f, TheCamera.transform.position.z);
	}



	/// <summary>
	/// Number sprites are offset by one, so colour 0 shows pics_numbers[1]. A colour whose r+g+b is
	/// below 0.8, e.g. (0.2, 0.2, 0.3) summing to 0.7, gets the inverted number overlay. A colour
	/// whose use count has reached its maximum shows DONE_overlay_pic in that overlay slot, even
	/// for light colours.
	/// </summary>
	void set_one_palette_pic(int theID){

		Color thecolor = palette[theID];

		if((thecolor.r+palette[theID].g+palette[theID].b)<0.8f){
			palette_darknumber_images_L[theID].GetComponent<Image>().sprite = pics_inverted_numbers[theID+1];
			palette_darknumber_images_L[theID].SetActive(true);
			palette_darknumber_images_P[theID].GetComponent<Image>().sprite = pics_inverted_numbers[theID+1];
			palette_darknumber_images_P[theID].SetActive(true);
		}else{
			palette_darknumber_images_L[theID].SetActive(false);
			palette_darknumber_images_P[theID].SetActive(false);
		}

		palette_images_L[theID].GetComponent<Image>().sprite = pics_numbers[theID+1];
		palette_images_L[theID].GetComponent<Image>().color = palette[theID];
		palette_images_L[theID].SetActive(true);
		palette_images_P[theID].GetComponent<Image>().sprite = pics_numbers[theID+1];
		palette_images_P[theID].GetComponent<Image>().color = palette[theID];
		palette_images_P[theID].SetActive(true);
		if(usecount_by_color[theID] >= maxcount_by_color[theID]){
			palette_darknumber_images_L[theID].GetComponent<Image>().sprite = DONE_overlay_pic;
			palette_darknumber_images_L[theID].SetActive(true);
			palette_darknumber_images_P[theID].GetComponent<Image>().sprite = DONE_overlay_pic;
			palette_darknumber_images_P[theID].SetActive(true);
		}
	}


	void update_colorpalette(){

		// Draws only a window of 10 slots starting at palette_first_showing. Slots past the end of
		// the palette are hidden if a button exists for them. show_pal_index is a shared field
		// reused as the loop counter here and in set_all_palette_numberpics.
		show_pal_index = palette_first_showing;
		while (show_pal_index < (palette_first_showing+10)) {
			if(palette.Count>show_pal_index){
				if(pics_numbers.Count>show_pal_index){
					set_one_palette_pic(show_pal_index);
				}else{
					Debug.LogError("not enough color buttons registered! "+pics_numbers.Count+" vs. request "+show_pal_index);
				}
			}else{
				if(palette_images_L.Count>show_pal_index){
					palette_images_L[show_pal_index].SetActive(false);
					palette_darknumber_images_L[show_pal_index].SetActive(false);
					palette_images_P[show_pal_index].SetActive(false);
					palette_darknumber_images_P[show_pal_index].SetActive(false);
				}
			}
			show_pal_index++;
		}
		
	}

	/// <summary>
	/// Covers every button slot rather than the visible window, then refreshes the colour counter
	/// text.
	/// </summary>
	void set_all_palette_numberpics(){

		show_pal_index = 0;
		while (show_pal_index < palette_images_L.Count) {
			if(palette.Count>show_pal_index){
				if(pics_numbers.Count>show_pal_index){
					set_one_palette_pic(show_pal_index);
				}else{
					Debug.LogError("not enough color buttons registered! "+pics_numbers.Count+" vs. request "+show_pal_index);
				}
			}else{
				palette_images_L[show_pal_index].SetActive(false);
				palette_darknumber_images_L[show_pal_index].SetActive(false);
				palette_images_P[show_pal_index].SetActive(false);
				palette_darknumber_images_P[show_pal_index].SetActive(false);
			}
			show_pal_index++;
		}

		show_colorcounter_text();
		
	}


}
