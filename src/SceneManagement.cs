using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


using SpriteTile;

using UnityEngine.Purchasing;


	
public partial class SceneManagement: ScriptsThatSaveLoad {

	//TESTING
	public bool want_to_test_restore_after_purchase;
	
	
	// only work when the image uses Point filtering for importing, otherwise leave it empty and it will be done automatically
	// draw type does not know until user has chosen which image, then the script fills in from values inside data on this scene asset
	public Int2 draw_type; // bigger is smaller dots
	
	public Color color_for_hole_in_pic;
	public Color overlay_drawtypeimage_color; // with alpha for how see-through

	// frames for images
	public Sprite imageframe_big;								
	public Sprite imageframe_medium;
	public Sprite imageframe_small;
	public List<GameObject> imageframes;


	// controls and physics for dragging the image around
	public int drag_palette_speed;
	public int waitdelay_till_next_drag;


	public GameObject SceneMgr;
	/// <summary>
	/// Receives every Purchase call from the buy buttons. It has to be set before any buy button
	/// can be pressed.
	/// </summary>
	Iap theIAPscript;

	// for testing where the version text is
	public GameObject VersionText;
	public GameObject VersionText_P;
	public string version_string;
	

	// for testing max colors on pictures
	public int force_colormax;
	
	public bool use_switcher;
	
	public bool forbid_late_error;

	
	/// <summary>
	/// Whether the full game has been bought.
	/// </summary>
	bool purchased;
	
	
	public GameObject ExitAppBtn_P;
	public GameObject ExitAppBtn_L;
	/// <summary>
	/// Starts false so the one-time setup can tell that it has not run yet.
	/// </summary>
	bool initiated = false;
		
	
	public Camera TheCamera;
	

	public Texture2D thesourcepic;
	Texture2D thepic;


	Color thecolor;



	public GameObject DragImageTick;
	public GameObject DrawContinuousTick;
	
	public GameObject DragImageTick_P;
	public GameObject DrawContinuousTick_P;
	Color intermediate_color;

		// the images to choose from
	public List<Texture2D> DB_images_special1;
			public List<Texture2D> DB_images_special2;
	public List<Texture2D> DB_images_cats;
	public List<Texture2D> DB_images_coins;
	public List<Texture2D> DB_images_dogs;
	public List<Texture2D> DB_images_coli;
	public List<Texture2D> DB_images_steaf;
	public List<Texture2D> DB_images_tom;
	public List<Texture2D> DB_images_marbles;
		public List<Texture2D> DB_images_other1;
		public List<Texture2D> DB_images_other2;
		public List<Texture2D> DB_images_rounds1;
		public List<Texture2D> DB_images_rounds2;
		public List<Texture2D> DB_images_cuteanimals;
		public List<Texture2D> DB_images_flowers;
		public List<Texture2D> DB_images_other3;
		public List<Texture2D> DB_images_Feb20_animals;
		public List<Texture2D> DB_images_Feb20_pics;
		public List<Texture2D> DB_images_Feb20_other;
	/// <summary>
	/// Holds the DB_images_ lists together so that a picture can be found by list and position. The
	/// order the lists are added in must stay the same, or saved positions will point at different
	/// pictures.
	/// </summary>
	List<List<Texture2D>> all_DB_images;

	// for colouring in, which colour (so shape) to highlight
	public int paint_color_index = 0;
	
	// picture showing which colour shape to highlight
	public GameObject paint_color_Picture_L;
	public GameObject paint_color_InvertPicture_L;

	public GameObject paint_color_Picture_P;
	public GameObject paint_color_InvertPicture_P;


	// for the different splotches on the colouring picture
	public int palette_first_showing = 0;
	/// <summary>
	/// Each landscape list has a portrait twin that ends in _P. Any change to one must be made to
	/// the other too, or the two orientations will differ.
	/// </summary>
	public List<GameObject> palette_images_L;
	public List<GameObject> palette_darknumber_images_L;

	public List<GameObject> palette_images_P;
	public List<GameObject> palette_darknumber_images_P;
	public Sprite DONE_overlay_pic; //only one needed as only one used at a time

	// for showing number of colours left
	public GameObject palette_counterText_L; // for text showing how many spots to paint
	public GameObject palette_counterText_P; // for text showing how many spots to paint



	// for showing a star inside the top palette colour when all of that colour complete
	public GameObject PaintColor_StarCentre_P;
	public GameObject PaintColor_StarCentre_L;
	bool pc_star_active = false;
	int pc_star_step;
	
	
	

	// the panels in front of the boards for each palette, so these can be moved in one go
	public GameObject PalettePanel_P;
	public GameObject PalettePanel_L;



	public GameObject DeleteWarningPanel_P;
	public GameObject DeleteWarningPanel_L;
	public GameObject DeleteLockedSign_P;
	public GameObject DeleteLockedSign_L;
	public GameObject DeleteDoItBtn_P;
	public GameObject DeleteDoItBtn_L;



	// Congratulations text - set inactive to start with
	// so these texts get shown when the gamplay is complete
	public GameObject ComplText_P;
	public GameObject ComplText_L;

	
	
	// USED WHEN COMPLETED IMAGE: for animating the stars flying out from the centre
	// source is the beginning of the animation
	public GameObject StarCentre_P; //9x9 and has four stars in inner ring
	/// <summary>
	/// Set in the inspector with 12 stars, which fly out from StarCentre when a picture is
	/// finished.
	/// </summary>
	public List<GameObject> Stars_P; // will be 12 smaller stars
	
	public GameObject StarCentre_L; //9x9 and has four stars in inner ring
	public List<GameObject> Stars_L; // will be 12 smaller stars

	bool stars_active = false;
	int stars_step;




	// the positions to move the three squares showing which part of which color to paint
	Int2 PalettePanels_P_goalposX;
	Int2 PalettePanels_L_goalposY;
	bool any_palette_to_move = false;
		
	int wait_till_next_drag;
	int move_progress; // count how many of move_speed has been done so far



	// for changing the size of the Picture
	public GameObject ZoomSlider_L;
	public GameObject ZoomSlider_P;




	// take over existing one of that size
	bool take_over_data_from_previous_attempt; // only effective for 64x64 pictures
	
	// for knowing when to fill the palette counters per colour area
	// the palette (list of colors)
	List<Color> palette;

	// each pixel value, as an index to the palette (so not the color but which version)
	List<List<int>> solution_colorID_as_paletteindexes;

	// mirror the solutions list for keeping track of user's colours used, 0 for not done
	List<List<int>> user_colorID_as_paletteindexes;



	// compare the two 
	List<List<bool>> therightones;
	
	// count how many have been filled right 
	int rightcount;
	
	// for percent match
	int totalspots;

	// for counting how many black & white tiles left to do
	int whitecount = 0;

	// count the number of highlighted surrors shown
	List<List<bool>> highlighted;


	//for counting how many have been completed
	List<int> usecount_by_color;

	// and for knowing when the palette count text needs to be filled properly
	List<int> maxcount_by_color;


	// for playing with the palette, look for similar versions
	List<List<Color>> procedural_palette;
	List<List<int>> procedural_count;

	// needs to be sorted for use ease
	List<Color> sorted_procedural_palette;
	List<int> sorted_procedural_count;
	List<int> distancefactor_closest; // used when assigning which ones to blur out, mirrors sorted_procedural_palette

	int temp_index;
	string col_str;
	int col_r;
	int col_g;
	int col_b;
	int closest_calc;
	int this_dist;

	// on picking colour
	Int2 clicked_tile_coords;




	
	
	//for the numbers to overlay on the template picture
	public List<Sprite> pics_numbers;
	public List<Sprite> pics_inverted_numbers;

	
	// drag dragger
	public float drag_sensitivity;
	/// <summary>
	/// Set after a drag so that the release is not also taken as a paint click. The pinch flag does
	/// the same for two-finger zoom.
	/// </summary>
	bool ignore_next_click_due_to_drag;
	bool ignore_any_click_due_to_pinch;



	public GameObject PicChooseCanvas_Landscape;
	public GameObject PicChooseCanvas_Portrait;

	// for hiding/showing the palette, to get a clear view of the whole drawing
	public GameObject UI_Landscape;
	public GameObject UI_Portrait;
	public GameObject MainMenu_Landscape;
	public GameObject MainMenu_Portrait;
	/// <summary>
	/// Takes the values "choice", "help" and "credits" among others. A misspelled mode string will
	/// not match any of them.
	/// </summary>
	string canvasmode;
	string paintmode;

	// button from preview mode
	public GameObject PreviewLabel_L;	
	public GameObject PreviewLabel_P;	
	
	
	// all the choose-a-Tile panel frames, so they can be 
	// set to inactive/active and all their children too
	public List<GameObject> all_choose_frames;
	
	// the actual pictures which are put into each chooser panel
	public Sprite chooseframe_animals;
	public Sprite chooseframe_robot;
	public Sprite chooseframe_neutral;
		public Sprite chooseframe_fantasy;
		public Sprite chooseframe_gem;


	
	public GameObject IAPOverlayCanvas_Landscape;
	public GameObject IAPOverlayCanvas_Portrait;
	public GameObject IAPRestoreBtn_L;
	public GameObject IAPRestoreBtn_P;
	
	public GameObject IAPOverlayMainMenuCanvas_Landscape;
	public GameObject IAPOverlayMainMenuCanvas_Portrait;
	public GameObject IAPMainMenuRestoreBtn_L;
	public GameObject IAPMainMenuRestoreBtn_P;

	public GameObject IAPNoRestoreText_L;
	public GameObject IAPNoRestoreText_P;

	public GameObject IAPMainMenuNoRestoreText_L;
	public GameObject IAPMainMenuNoRestoreText_P;


	public List<GameObject> RestoreBtnTexts;

	// GOING BACK
	bool soon_save_and_return_from_game = false;
	int soon_save_wait_counter;
	



	/// <summary>
	/// In landscape it takes about ten times this speed to zoom all the way out.
	/// </summary>
	public float orthoZoomSpeed; // in landscape you need to zoom 10 times this for full zoom out




	bool is_landscape;



	
	public GameObject Test_PinchText;
	public GameObject Test_DragText;
	public GameObject Test_ClickText;
	float camera_zoom;
	
	
	//to avoid number going minus negative infinite
	float use_x;
	float use_y;
	float new_x;
	float new_y;
	int max_x;
	int max_y;
	




	
	/// <summary>
	/// Each entry locates a picture across all_DB_images. It is rebuilt whenever the filters
	/// change.
	/// </summary>
	List<Int2> filtered_images;
	List<int> filtered_images_completion;

	/// <summary>
	/// The current choice for each filter group. The chooser is filtered on all four together.
	/// </summary>
	string filter_size;
	string filter_pixelation;
	string filter_object;
	string filter_abstract;
	// each picture's tags: the filter words that its texture's name holds, indexed like all_DB_images
	List<List<List<string>>> all_DB_image_tags;


	public GameObject JustDonePics_Btn;
	public GameObject JustPartialPics_Btn;
	public GameObject JustNewPics_Btn;
	public GameObject JustAllPics_Btn;

	public GameObject JustDonePics_Btn_P;
	public GameObject JustPartialPics_Btn_P;
	public GameObject JustNewPics_Btn_P;
	public GameObject JustAllPics_Btn_P;

	
	public GameObject HideCompl_unticked;
	public GameObject HideCompl_ticked;

	public GameObject HideCompl_unticked_P;
	public GameObject HideCompl_ticked_P;

	// for ignoring done pictures in chooser - like complete but keep in all_col_dep array
	bool hide_completed;
	bool hide_partial;
	bool hide_new;


	// portrait mode only for tags
	
		// for the seven choices plus zero meaning nothing - including the text to show how dark should shade be
	// also used for the ">=" text, depending on which group is selected
	public List<GameObject> TagBtns_size_P;
	public List<GameObject> TagBtns_pixel_P;
	public List<GameObject> TagBtns_object_P;
	public List<GameObject> TagBtns_abstract_P;
	
	// the actual pictures which are put into each tagbtn, one object per button
	public List<GameObject> TagBtnsWhite_size_P;
	public List<GameObject> TagBtnsWhite_pixel_P;
	public List<GameObject> TagBtnsWhite_object_P;
	public List<GameObject> TagBtnsWhite_abstract_P;
	


	// For test diag - ignored because no images in DB has more than 17 spaces left empty otherwise
	List<int> perc_compl_of_those_displayed;
	List<int> colourdepth_of_those_displayed;


	// to know the exact translated tile index even when filtered due to completion
	Int2 filtered_image_chosen_translated_to_DB;


	
	public Color thechooserhighlightcolor;
	public Color selectorhighlightcolor;

	

	//for truncation of all tiles except for the selection field on landscape 
	// set in inspector not script as always the same 

	// 11 columns each time
	// but in 17th the three struts are inactive by default
	// hue bar visible only in last two columns
	// hue bar selector visible only in last third columns
	// now added the highlight panel
	public GameObject real_Pic_chooser_Panel_P;
	public List<GameObject> Pic_chooser_SLOT_P;
	public List<GameObject> Pic_chooser_images_P;
	public List<GameObject> Pic_chooser_restext_P;
	public List<GameObject> Pic_chooser_compltext_P;
	public List<GameObject> Pic_chooser_highlight_P;
	public List<GameObject> Pic_chooser_locked_P;
	public List<GameObject> fake_left_Pic_chooser_SLOT_P;
	public List<GameObject> fake_left_Pic_chooser_images_P;
	public List<GameObject> fake_left_Pic_chooser_restext_P;
	public List<GameObject> fake_left_Pic_chooser_compltext_P;
	public List<GameObject> fake_left_Pic_chooser_locked_P;
	public List<GameObject> fake_right_Pic_chooser_SLOT_P;
	public List<GameObject> fake_right_Pic_chooser_images_P;
	public List<GameObject> fake_right_Pic_chooser_restext_P;
	public List<GameObject> fake_right_Pic_chooser_compltext_P;
	public List<GameObject> fake_right_Pic_chooser_locked_P;



	//for animating the slide
	bool any_picchoosepanel_to_move = false;
	int picchooser_x_step;
	


	public GameObject pic_chooser_counttext_P;
	public GameObject StartBtn_P;
	public GameObject ContinueBtn_P;
	bool BtnStars_showing;
	public List<GameObject> BtnStars_L; // set in inspector
	public List<GameObject> BtnStars_P; // set in inspector

	public GameObject Selected_ColourDepthSlider_P;
	public GameObject Selected_ColourDepthTextBox_P;
	public GameObject Selected_ColourDepthText_P;
	public GameObject Selected_NoneTextBox_P;



		
	// for the seven choices plus zero meaning nothing - including the text to show how dark should shade be
	// also used for the ">=" text, depending on which group is selected
	public List<GameObject> TagBtns_size;
	public List<GameObject> TagBtns_pixel;
	public List<GameObject> TagBtns_object;
	public List<GameObject> TagBtns_abstract;
	
	// the actual pictures which are put into each tagbtn, one object per button
	public List<GameObject> TagBtnsWhite_size;
	public List<GameObject> TagBtnsWhite_pixel;
	public List<GameObject> TagBtnsWhite_object;
	public List<GameObject> TagBtnsWhite_abstract;
	

	
	
	//for truncation of all tiles except for the selection field on landscape 
	// set in inspector not script as always the same 

	// 11 columns each time
	// but in 17th the three struts are inactive by default
	// hue bar visible only in last two columns
	// hue bar selector visible only in last third columns
	// now added the highlight panel
	public GameObject real_Pic_chooser_Panel_L;
	public List<GameObject> Pic_chooser_SLOT;
	public List<GameObject> Pic_chooser_images;
	public List<GameObject> Pic_chooser_restext;
	public List<GameObject> Pic_chooser_compltext;
	public List<GameObject> Pic_chooser_highlight_L;
	public List<GameObject> Pic_chooser_locked_L;
	public List<GameObject> fake_left_Pic_chooser_SLOT_L;
	public List<GameObject> fake_left_Pic_chooser_images_L;
	public List<GameObject> fake_left_Pic_chooser_restext_L;
	public List<GameObject> fake_left_Pic_chooser_compltext_L;
	public List<GameObject> fake_left_Pic_chooser_locked_L;
	public List<GameObject> fake_right_Pic_chooser_SLOT_L;
	public List<GameObject> fake_right_Pic_chooser_images_L;
	public List<GameObject> fake_right_Pic_chooser_restext_L;
	public List<GameObject> fake_right_Pic_chooser_compltext_L;
	public List<GameObject> fake_right_Pic_chooser_locked_L;


	public GameObject pic_chooser_counttext;
	public GameObject StartBtn;
	public GameObject ContinueBtn;
	public GameObject Selected_ColourDepthSlider;
	public GameObject Selected_ColourDepthTextBox;
	public GameObject Selected_ColourDepthText;
	public GameObject Selected_NoneTextBox;

	int slotstart_index;
	int sequence_index;
	float sequence_next_step;
	


	public GameObject ProcessingOverlayPanel_L;
	public GameObject ProcessingText_L;

	public GameObject ProcessingOverlayPanel_P;
	public GameObject ProcessingText_P;

	public GameObject SavingOverlayPanel_L;
	public GameObject SavingOverlayPanel_P;


	public GameObject WaitPanel_L;
	public GameObject WaitPanel_P;
	public GameObject MenuWaitPanel_L;
	public GameObject MenuWaitPanel_P;


	public GameObject BuyBtn_L;
	public GameObject BuyBtn_P;
	public GameObject BoughtText_L;
	public GameObject BoughtText_P;

	public GameObject BuyBtnMenu_L;
	public GameObject BuyBtnMenu_P;
	public GameObject BoughtTextMenu_L;
	public GameObject BoughtTextMenu_P;





	/// <summary>
	/// Set when a purchase starts and the waiting overlays are shown, so the overlays can be hidden
	/// once the store has responded.
	/// </summary>
	bool waiting_to_hide_storecheck_overlay;
	bool waiting_to_hide_restore_overlay;
	/// <summary>
	/// Holds a time value for when the restore overlay is to be shown again.
	/// </summary>
	float timer_to_unhide_restore_overlay;

	
	
	
	public GameObject IAP_HeaderText_L;
	public GameObject IAP_HeaderText_P;

	public GameObject IAP_HeaderText_MainMenu_L;
	public GameObject IAP_HeaderText_MainMenu_P;



	public GameObject CreditsAndHelpCanvas;

	public GameObject CreditsPanel;
	public GameObject HelpPanel_P;
	public GameObject HelpPanel_L;

	// choices for which "pack" of images to look out for - which filter buttons to show
	public GameObject ChooseTilePanel_P;
	public GameObject ChooseTilePanel_L;
	public GameObject ChooseTilePanelLeader_P;
	public GameObject ChooseTilePanelLeader_L;
	public GameObject ChooseYourTileText_P;
	public GameObject ChooseYourTileText_L;
	

	public List<GameObject> ChosenTileTickedImage_P;
	public List<GameObject> ChosenTileTickedImage_L;
	public GameObject ChooseTileBackBtn_Text_P;
	public GameObject ChooseTileBackBtn_Text_L;

	bool are_tilechoices_showing=false;
	

	List<Int2> possible_tiles;

	// for animating the selecting of tile
	RectTransform starrect_start;


	// PARENTAL GATE

	public GameObject ParentalGatePanel;
	public GameObject AskParentsText;
	
	// for the riddle
	public GameObject RiddleNum1Text;
	public GameObject RiddleNum2Text;
	public GameObject SolutionNum1Text;
	public GameObject SolutionNum2Text;
	public GameObject SolutionNum3Text;

	public GameObject TryRiddleText;
	public GameObject WrongAnswerLabel;
	public GameObject WrongAnswerDigitText;
	public GameObject TryBtn;
	public GameObject TryBtnText;


	public GameObject RiddleBackBtnText;

	/// <summary>
	/// Set together with timer_for_parental_retry, which is compared against Time.time.
	/// </summary>
	bool waiting_for_parental_retry; // turns true on wrong answer, back to false when enough time elapsed
	float timer_for_parental_retry; // compare to Time.time


	// with these randoms
	int correct_number1 = 11;
	int correct_number2 = 11;
	int correct_number3 = 11;

	/// <summary>
	/// The digits the parent has picked, compared against correct_number1 to correct_number3.
	/// </summary>
	int chosen_number1;
	int chosen_number2;
	int chosen_number3;
	
	
	
	// for animating the btn stars
	float btn_star_max_x_size_P;
	float btn_star_max_x_size_L;
	float 	btn_star_max_y_size_P;
	float btn_star_max_y_size_L;
	int btn_star_progress_x;
	int btn_star_progress_y;
	Int2 btn_star_direction;
	RectTransform starrect_new;
	

	int moveit_P;
	int moveit_L;
	List<Vector2> thedirections;
	/// <summary>
	/// Kept so it can be used again while the button stars animate.
	/// </summary>
	RectTransform starrect;
	
	
	int show_pal_index;


	string first_shown;
	string last_shown;


	RectTransform pc_starrect;
	
	int biggest;
	int smallest;
	int checkindex;
	int calc_col_r;
	int calc_col_g;
	int calc_col_b;
	string calc_col_r_str;
	string calc_col_g_str;
	string calc_col_b_str;


	



	// CREDITS AND HELP

	// Help
	

	// for the help images
	public List<Sprite> Help1_Images;
	public List<Sprite> Help1_Images_P;
	public GameObject Help1_Image;
	public GameObject BrowseHelpText;
	public GameObject PaintHelpText;
	public GameObject HelpBackBtn_Text;
	public GameObject Help1_Image_P;
	public GameObject BrowseHelpText_P;
	public GameObject PaintHelpText_P;
	public GameObject HelpBackBtn_Text_P;


	// for switching language, 7 elements in list
	//0 is USA, 1 is UK, 2 is DEU, 3 is ESP, 4 is ITA, 5 is FRA, 6 is PRT
	public GameObject ChooseLanguagePanel;
	public GameObject Languagename_Text;
	public GameObject Languageflag_Image;
	public List<Sprite> Languageflags;
	public GameObject StartBtn_Text;
	public GameObject HelpBtn_Text;
	public GameObject CreditsBtn_Text;
	public GameObject PurchaseBtn_Text;
	public GameObject PurchaseHeader_Text;
	public GameObject Restore_Text;
	public GameObject Bought_Text;
	public GameObject BuyByn_Text;
	public GameObject BackBtn_Text;
	public GameObject CoffeeBtn_Text;
	public GameObject NewStartBtn_Text;
	public GameObject ClearMisclicksBtn_Text;
	public GameObject SaveNExitBtn_Text;
	

	public GameObject DragImage_Text;
	public GameObject DrawContinuous_Text;
public GameObject CameraZoom_Text;
public GameObject ColorInUse_Text;
public GameObject Preview_Text;
public GameObject ChooseOne_Text;



	// NEW TEXT BUTTON SMALL LANDSCAPE
	public GameObject ChooseLanguagePanel_P;
	public GameObject Languagename_Text_P;
	public GameObject Languageflag_Image_P;
	public GameObject StartBtn_Text_P;
	public GameObject HelpBtn_Text_P;
	public GameObject CreditsBtn_Text_P;
	public GameObject PurchaseBtn_Text_P;
	public GameObject PurchaseHeader_Text_P;
	public GameObject Restore_Text_P;
	public GameObject Bought_Text_P;
	public GameObject BuyByn_Text_P;
	public GameObject BackBtn_Text_P;
	public GameObject CoffeeBtn_Text_P;
	public GameObject NewStartBtn_Text_P;
	public GameObject ClearMisclicksBtn_Text_P;
	public GameObject SaveNExitBtn_Text_P;

	public GameObject DragImage_Text_P;
	public GameObject DrawContinuous_Text_P;
public GameObject CameraZoom_Text_P;
public GameObject ColorInUse_Text_P;
public GameObject Preview_Text_P;
public GameObject ChooseOne_Text_P;

	

	// for showing padlocks
	public List<GameObject> padlocks;

	// for texts
	public GameObject num_of_colors_text;
	public GameObject continueBtn;
	public GameObject startBtn;
	public GameObject categoryheader;
	public GameObject smallBtn;
	public GameObject mediumBtn;
	public GameObject largeBtn;
	public GameObject anysizeBtn;

	public GameObject paintingBtn;
	public GameObject photoBtn;
	public GameObject pixelartBtn;
	public GameObject anytypeBtn;
	public GameObject personBtn;
	public GameObject animalBtn;
	public GameObject objectBtn;
	public GameObject anytopicBtn;
	public GameObject naturalBtn;
	public GameObject abstractBtn;
	public GameObject fantasyBtn;
	public GameObject anystyleBtn;

	public GameObject menuBtn;
	public GameObject showimagesheader;
	public GameObject doneBtn;
	public GameObject startedBtn;
	public GameObject notstartedBtn;
	public GameObject allBtn;

	public GameObject chooser_PurchaseHeader_Text;
	public GameObject chooser_Restore_Text;
	public GameObject chooser_Bought_Text;
	public GameObject chooser_BuyByn_Text;
	public GameObject chooser_BackBtn_Text;
	public GameObject chooser_CoffeeBtn_Text;

	public GameObject IAPwaittext;
	public GameObject MenuIAPwaittext;



	// new set for portrait small

	public GameObject num_of_colors_text_P;
	public GameObject continueBtn_P;
	public GameObject startBtn_P;
	public GameObject categoryheader_P;
	public GameObject smallBtn_P;
	public GameObject mediumBtn_P;
	public GameObject largeBtn_P;
	public GameObject anysizeBtn_P;

	public GameObject paintingBtn_P;
	public GameObject photoBtn_P;
	public GameObject pixelartBtn_P;
	public GameObject anytypeBtn_P;
	public GameObject personBtn_P;
	public GameObject animalBtn_P;
	public GameObject objectBtn_P;
	public GameObject anytopicBtn_P;
	public GameObject naturalBtn_P;
	public GameObject abstractBtn_P;
	public GameObject fantasyBtn_P;
	public GameObject anystyleBtn_P;

	public GameObject menuBtn_P;
	public GameObject showimagesheader_P;
	public GameObject doneBtn_P;
	public GameObject startedBtn_P;
	public GameObject notstartedBtn_P;
	public GameObject allBtn_P;

	public GameObject chooser_PurchaseHeader_Text_P;
	public GameObject chooser_Restore_Text_P;
	public GameObject chooser_Bought_Text_P;
	public GameObject chooser_BuyByn_Text_P;
	public GameObject chooser_BackBtn_Text_P;
	public GameObject chooser_CoffeeBtn_Text_P;

	public GameObject IAPwaittext_P;
	public GameObject MenuIAPwaittext_P;


	public GameObject ConfirmDeleteQuestionText;
	public GameObject YesDeleteBtn;
	public GameObject CancelDeleteBtn;

	public GameObject DeleteLockedText;
	public GameObject SavingText;

	public GameObject ConfirmDeleteQuestionText_P;
	public GameObject YesDeleteBtn_P;
	public GameObject CancelDeleteBtn_P;
	
	public GameObject DeleteLockedText_P;
	public GameObject SavingText_P;
	
	public GameObject UnlockDeletePurchaseBtn_Text;
	public GameObject UnlockDeletePurchaseBtn_Text_P;
	
	public GameObject Credits_Text;
	public GameObject CreditsBackBtn_Text;

	int used_language;

	bool drag_means_dragimage = true;
	
	/// <summary>
	/// Created with the object, so it is never null when first used.
	/// </summary>
	Dictionary<string, int> lookup_color_to_use = new Dictionary<string,int>();







//============================================================
//############ ############
public void menu_START_clicked(){
	canvasmode = "choice";
	hide_ChooseLanguagePanel();
	// The processing overlays are hidden in both orientations, because only one orientation's set
	// is visible at a time but either may have been left on.
	ProcessingOverlayPanel_L.SetActive(false);
	ProcessingOverlayPanel_P.SetActive(false);
	set_orientation(true);
	display_filterbutton_selection();
	// The previous selection is cleared before display_images fills the chooser, so the redrawn
	// slots show no stale highlight.
	un_select_image();
	display_images();
}

/// <summary>
/// The help and credits screens follow the same order as the start button: the language panel is
/// hidden, the mode is set, then set_orientation is called.
/// </summary>
public void menu_HELP_clicked(){
	hide_ChooseLanguagePanel();
	canvasmode = "help";
	set_orientation(true);
}


/// <summary>
/// Only hides the language panel; nothing else changes here.
/// </summary>
public void support_clicked(){
	hide_ChooseLanguagePanel();
}

public void menu_CREDITS_clicked(){
	hide_ChooseLanguagePanel();
	canvasmode = "credits";
	set_orientation(true);
}



/// <summary>
/// Only hides the language panel.
/// </summary>
public void menu_OPTIONS_clicked(){
	hide_ChooseLanguagePanel();
}



/// <summary>
/// Opens the waiting overlays on both the in-game and main-menu canvases, in landscape and
/// portrait, so the player cannot tap again while the store responds, whichever screen and
/// orientation is showing. The overlays stay up after this method returns; the flag below marks
/// that they are still to be hidden once the store answers.
/// </summary>
public void try_buy_coffee(){
	WaitPanel_L.SetActive(true);
	WaitPanel_P.SetActive(true);
	MenuWaitPanel_L.SetActive(true);
	MenuWaitPanel_P.SetActive(true);
	waiting_to_hide_storecheck_overlay = true;
	
	// The product id must match the id registered for this product in the store and in the IAP
	// catalogue exactly, or the purchase cannot be matched to the product.
	string prodid = "pbnkidscoffee";
	theIAPscript.Purchase(prodid);
}

/// <summary>
/// Same sequence as try_buy_coffee: the overlays and the flag are set before Purchase is called, so
/// they are already showing if the store replies at once.
/// </summary>
public void try_buy_game(){
	WaitPanel_L.SetActive(true);
	WaitPanel_P.SetActive(true);
	MenuWaitPanel_L.SetActive(true);
	MenuWaitPanel_P.SetActive(true);
	waiting_to_hide_storecheck_overlay = true;
	
	// The product id must match the full-game product in the store exactly.
	string prodid = "pbnkidsfullgame";
	theIAPscript.Purchase(prodid);
}
}
