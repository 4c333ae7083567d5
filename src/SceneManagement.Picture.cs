/*
 * Turns a source texture into a paint-by-numbers puzzle and draws it as tiles.
 * raster_image_and_set_colors is called once per step, 1 through 8 in order: steps 1–4 each count
 * quantized colors in one quadrant, step 5 sorts them by use, step 6 picks the palette, step 7
 * maps every seen color to a palette index, and step 8 builds the output texture and the per-cell
 * solution, user and progress grids. update_pictile and the show_pic_as_* methods read those
 * grids, together with paint_color_index and draw_type, to set tile numbers and colors for the
 * current paintmode. The remaining methods sync the zoom sliders, toggle the language panels and
 * store language, frame and draw-tile choices in PreviewLabs.PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using SpriteTile;

using PreviewLabs;

public partial class SceneManagement : ScriptsThatSaveLoad {

	/// <summary>
	/// Runs one stage of palette building per call, so the work can be spread across calls; all
	/// stages share state through fields, and step 1 must run first because it recreates the lists
	/// that the later steps fill and read.
	/// </summary>
	void raster_image_and_set_colors(int step) {

		// Upper limit on palette size used by step 6.
		int max_count = force_colormax;

		//include a minimum of one half the chance to maybe include very different colors:
		int min_half_count = Mathf.Min (6, Mathf.Max (new int[]{ force_colormax / 5 }));

		if (thesourcepic != null) {

			// Steps 1–4 share the same quantize-and-count body, each over one quadrant. Integer
			// halving still covers every pixel: for width 7, steps 1/3 scan x 0..2 and steps 2/4
			// scan x 3..6.
			if (step == 1) {
				
				palette = new List<Color> ();
				
				usecount_by_color = new List<int> ();
				
				maxcount_by_color = new List<int> ();
				
				procedural_palette = new List<List<Color>> ();
				
				procedural_count = new List<List<int>> ();
				// 33 buckets, indexed by quantized red / 8; that index reaches at most 31, so the
				// last bucket stays empty.
				for (int j = 0; j < 18 + 15; j++) {
					
					procedural_palette.Add (new List<Color> ());
					
					procedural_count.Add (new List<int> ());
					
				}
				
				sorted_procedural_palette = new List<Color> ();
				
				sorted_procedural_count = new List<int> ();
				
				int texwid = thesourcepic.width;
				
				int texhei = thesourcepic.height;
				
				for (int i = 0; i < texwid / 2; i ++) {
					
					for (int q = 0; q < texhei / 2; q ++) {
						
						// Fully transparent pixels are skipped; they become holes in step 8.
						thecolor = thesourcepic.GetPixel (i, q);
						
						if (thecolor.a > 0) {
							
							// Each channel snaps down to a multiple of 8 in 0..248: 0.51 → 130 →
							// 128, and 1.0 → 256, clamped to 255 → 248.
							col_r = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.r))) / 8 * 8;
							
							col_g = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.g))) / 8 * 8;
							
							col_b = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.b))) / 8 * 8;
							
							// Rebuilding the color from the snapped values makes equal quantized
							// colors compare equal in Contains/IndexOf. Alpha comes out as 1.
							thecolor = new Color ((float)col_r / 256, (float)col_g / 256, (float)col_b / 256);
							
							// find the slot to put it into: based on the "most red" positioning:
							if (procedural_palette [col_r / 8].Contains (thecolor)) {
								
								// procedural_count runs parallel to procedural_palette, so the
								// same bucket and index address a color's tally.
								temp_index = procedural_palette [col_r / 8].IndexOf (thecolor);
								
								procedural_count [col_r / 8] [temp_index] = procedural_count [col_r / 8] [temp_index] + 1;
								
							} else {
								
								procedural_palette [col_r / 8].Add (thecolor);
								
								procedural_count [col_r / 8].Add (1);
								
							}
							
						}
						
					}
					
				}
				
			}
			
			if (step == 2) {
				
				int texwid = thesourcepic.width;
				
				int texhei = thesourcepic.height;
				
				for (int i = texwid / 2; i < texwid; i ++) {
					
					for (int q = 0; q < texhei / 2; q ++) {
						
						thecolor = thesourcepic.GetPixel (i, q);
						
						if (thecolor.a > 0) {
							
							col_r = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.r))) / 8 * 8;
							
							col_g = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.g))) / 8 * 8;
							
							col_b = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.b))) / 8 * 8;
							
							thecolor = new Color ((float)col_r / 256, (float)col_g / 256, (float)col_b / 256);
							
							// find the slot to put it into: based on the "most red" positioning:
							if (procedural_palette [col_r / 8].Contains (thecolor)) {
								
								temp_index = procedural_palette [col_r / 8].IndexOf (thecolor);
								
								procedural_count [col_r / 8] [temp_index] = procedural_count [col_r / 8] [temp_index] + 1;
								
							} else {
								
								procedural_palette [col_r / 8].Add (thecolor);
								
								procedural_count [col_r / 8].Add (1);
								
							}
							
						}
						
					}
					
				}
				
			}
			
			if (step == 3) {
				
				int texwid = thesourcepic.width;
				
				int texhei = thesourcepic.height;
				
				for (int i = 0; i < texwid / 2; i ++) {
					
					for (int q = texhei / 2; q < texhei; q ++) {
						
						thecolor = thesourcepic.GetPixel (i, q);
						
						if (thecolor.a > 0) {
							
							col_r = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.r))) / 8 * 8;
							
							col_g = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.g))) / 8 * 8;
							
							col_b = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.b))) / 8 * 8;
							
							thecolor = new Color ((float)col_r / 256, (float)col_g / 256, (float)col_b / 256);
							
							// find the slot to put it into: based on the "most red" positioning:
							if (procedural_palette [col_r / 8].Contains (thecolor)) {
								
								temp_index = procedural_palette [col_r / 8].IndexOf (thecolor);
								
								procedural_count [col_r / 8] [temp_index] = procedural_count [col_r / 8] [temp_index] + 1;
								
							} else {
								
								procedural_palette [col_r / 8].Add (thecolor);
								
								procedural_count [col_r / 8].Add (1);
								
							}
							
						}
						
					}
					
				}
				
			}
			
			if (step == 4) {
				
				int texwid = thesourcepic.width;
				
				int texhei = thesourcepic.height;
				
				for (int i = texwid / 2; i < texwid; i ++) {
					
					for (int q = texhei / 2; q < texhei; q ++) {
						
						thecolor = thesourcepic.GetPixel (i, q);
						
						if (thecolor.a > 0) {
							
							col_r = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.r))) / 8 * 8;
							
							col_g = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.g))) / 8 * 8;
							
							col_b = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.b))) / 8 * 8;
							
							thecolor = new Color ((float)col_r / 256, (float)col_g / 256, (float)col_b / 256);
							
							// find the slot to put it into: based on the "most red" positioning:
							if (procedural_palette [col_r / 8].Contains (thecolor)) {
								
								temp_index = procedural_palette [col_r / 8].IndexOf (thecolor);
								
								procedural_count [col_r / 8] [temp_index] = procedural_count [col_r / 8] [temp_index] + 1;
								
							} else {
								
								procedural_palette [col_r / 8].Add (thecolor);
								
								procedural_count [col_r / 8].Add (1);
								
							}
							
						}
						
					}
					
				}
				
			} else if (step == 5) {
				
				//put the procedural palette in a new sorted palette based on highest count wins:
				
				for (int o = 0; o < procedural_count.Count; o ++) {
					
					// Every counted color from every bucket is inserted into the sorted pair at
					// the position index_to_put_in_by_count returns; -1 means append at the end.
					// Both sorted lists are changed together so their indexes stay aligned.
					for (int p = 0; p < procedural_count[o].Count; p ++) {
						
						int inc_use_count = procedural_count [o] [p];

						temp_index = index_to_put_in_by_count(sorted_procedural_count, inc_use_count);

						if (temp_index == -1) {
							
							sorted_procedural_count.Add (inc_use_count);
							
							sorted_procedural_palette.Add (procedural_palette [o] [p]);
							
						} else {
							
							sorted_procedural_count.Insert (temp_index, inc_use_count);
							
							sorted_procedural_palette.Insert (temp_index, procedural_palette [o] [p]);
							
						}
						
					}
					
				}
				
				
			} else if(step == 6) {
				
				//one palette slot immediately filed with the color starting sorted with the highest use count color:
				palette.Add (sorted_procedural_palette [0]);

				// maxcount_by_color and usecount_by_color get one zero per palette entry, which
				// keeps their lengths equal to palette.Count for step 8 and later.
				maxcount_by_color.Add(0);

				usecount_by_color.Add (0);
				
				// The seeded color is removed from the candidates so it cannot be chosen twice.
				// This step needs at least one opaque pixel, since it reads entry 0.
				sorted_procedural_palette.RemoveAt (0);
				
				sorted_procedural_count.RemoveAt (0);
				
				
				// Flipped at the start of every pass, so it is true on passes 1, 3, 5 and so on.
				bool toggle_when_off = false;

				// build a palette for the rest:
				while (sorted_procedural_count.Count > 0 & palette.Count < max_count) {
					
					//determine how close each one of the left-over colors is to the colors already in the palette:
					
					distancefactor_closest = new List<int> ();
					
					for (int p = 0; p < sorted_procedural_count.Count; p++) {
						
						// Sentinel larger than any real distance; palette is never empty here, so
						// it is always replaced.
						closest_calc = 999999999;
						
						for (int j = 0; j < palette.Count; j++) {
							
							this_dist = distance_of_colors(sorted_procedural_palette [p], palette [j]);
							
							if (this_dist < closest_calc) {
								
								closest_calc = this_dist;
								
							}
							
						}

						// Until the palette holds min_half_count colors, a candidate scores by its
						// distance to the nearest palette color alone, which favors colors unlike
						// the current ones. After that, the score is distance times use count, so
						// a frequent color that is still far from the palette wins.
						if (palette.Count < min_half_count) {

							distancefactor_closest.Add (closest_calc);
							
						} else {
							
							distancefactor_closest.Add (closest_calc * sorted_procedural_count [p]);
							
						}
						
					}
					
					toggle_when_off = !toggle_when_off;
					
					// toggle_when_off alternates from pass to pass. Once the palette reaches
					// min_half_count and use_switcher is true, every other pass discards the
					// lowest-scored candidate instead of adding a color.
					if (palette.Count >= min_half_count && use_switcher && toggle_when_off) {
						
						//take a swing at replacing the min with the max color

						int min = lowest_index (distancefactor_closest);
						
						// The candidate lists and the score list are all trimmed at the same index
						// so they stay aligned for the rest of the pass. A discard also shrinks
						// the candidate pool, which is what ends the loop if the palette never
						// fills.
						sorted_procedural_palette.RemoveAt (min);
						
						sorted_procedural_count.RemoveAt (min);

						distancefactor_closest.RemoveAt (min);
						
						
					} else {
						
						//remove the one closest to match that also has to largest use:
						
						int max = highest_index (distancefactor_closest);
						
						// The best-scoring candidate joins the palette; the loop stops once
						// palette.Count reaches max_count or no candidates remain.
						palette.Add (sorted_procedural_palette [max]);

						maxcount_by_color.Add(0);

						usecount_by_color.Add (0);
						
						sorted_procedural_palette.RemoveAt (max);
						
						sorted_procedural_count.RemoveAt (max);

						distancefactor_closest.RemoveAt (max);
						
					}
					
					
				}
				
			} else if(step == 7) {

				//part one of less power intensive color conversion: here in this step, have each color do a lot of searching one time
				// this to get a smart lookup in the next step
				
				this.lookup_color_to_use = new Dictionary<string, int> ();
								
				// Every distinct quantized color seen in steps 1–4 is matched once to its nearest
				// palette index, so step 8 can do a dictionary lookup per pixel rather than a
				// search.
				for(int x = 0; x < this.procedural_count .Count ; x ++) {
					
					for (int y = 0; y < this.procedural_palette[x].Count; y ++) {

						// Step 8 builds its keys with collate_rgb_as_string from the snapped
						// channels, so lookups there only succeed if that string matches this one
						// for the same color.
						string this_color_reference =  text_for_color(this.procedural_palette [x] [y]);
						
						if (this.lookup_color_to_use.ContainsKey (this_color_reference)) {
							
							;
							
						} else {
														
							int closest = index_of_closest_color(this.palette, this.procedural_palette [x][y]);
							
							this.lookup_color_to_use [this_color_reference] = closest;

						}
						
					}
					
				}
				
			} else if(step == 8) {
				
				//part two of conversion - can conserve power using the lookup created in the last step
				
				thepic = new Texture2D (thesourcepic.width, thesourcepic.height);
				
				// All four grids are indexed [x][y], one inner list per column, matching the
				// texture size.
				solution_colorID_as_paletteindexes = new List<List<int>> ();
				
				user_colorID_as_paletteindexes = new List<List<int>> ();
				
				highlighted = new List<List<bool>> ();

				therightones = new List<List<bool>> ();
				
				string color_reference;
				
				int texwid = thepic.width;
				
				int texhei = thepic.height;
				
				// totalspots counts every cell, whitecount counts the transparent ones, and
				// rightcount counts cells restored as already painted.
				this.totalspots = texwid * texhei;

				this.rightcount = 0;

				this.whitecount = 0;

				if (take_over_data_from_previous_attempt == true) {

					// A saved progress grid is reused only if it is exactly texwid columns of
					// texhei cells; otherwise it is dropped and a fresh one is built below.
					this.therightones = load_the_completed_list(this.filtered_image_chosen_translated_to_DB);

					if (this.therightones.Count != texwid) {

						//can't re-use this: dimensions are off:

						this.take_over_data_from_previous_attempt = false;
						
						Debug.LogWarning ("load abort due to array dimensions: TRO is " + therightones.Count + " and maxx: " + texwid);
						
					} else if (this.therightones [0].Count != texhei) {

						//can't re-use this: dimensions are off:

						this.take_over_data_from_previous_attempt = false;
						
						Debug.LogWarning ("load abort due to array dimensions: TRO[0] is " + therightones[0].Count + " and maxx: " + texhei);

					}

					if (this.take_over_data_from_previous_attempt == false) {

						this.therightones = new List<List<bool>> ();

					}

				}

				// For each cell, the solution gets a palette index, or -1 for a transparent pixel.
				// The user grid gets the solution value for cells marked done in a reused progress
				// grid, and -1 for all others.
				for (int x= 0; x < texwid; x++) {
					
					this.solution_colorID_as_paletteindexes.Add (new List<int> ());
					
					this.user_colorID_as_paletteindexes.Add (new List<int> ());
					
					this.highlighted.Add (new List<bool> ());
					if (this.take_over_data_from_previous_attempt == false) {

						this.therightones.Add (new List<bool> ());
					}

					for (int y = 0; y < texhei; y++) {
						
						thecolor = thesourcepic.GetPixel (x, y);
						
						if (thecolor.a > 0) {
							
							col_r = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.r))) / 8 * 8;
							
							col_g = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.g))) / 8 * 8;
							
							col_b = Mathf.Max (0, Mathf.Min (255, (int)(256 * thecolor.b))) / 8 * 8;
							
							color_reference = collate_rgb_as_string(col_r,col_g,col_b);
							
							if (this.lookup_color_to_use.ContainsKey (color_reference)) {
								
								// A looked-up index past the palette end falls back to palette
								// index 0 and a white pixel, the same as a color missing from the
								// lookup.
								if (palette.Count > this.lookup_color_to_use [color_reference]) {
									
									thepic.SetPixel (x, y, palette [this.lookup_color_to_use [color_reference]]);
									
									solution_colorID_as_paletteindexes [x].Add (this.lookup_color_to_use [color_reference]);
									
									// maxcount_by_color tallies how many cells each palette index
									// has in the solution.
									maxcount_by_color [this.lookup_color_to_use [color_reference]] = maxcount_by_color [this.lookup_color_to_use [color_reference]] + 1;
									
								} else {
									
									Debug.Log ("did NOT have a palette Count to suit index reference of " + (this.lookup_color_to_use [color_reference]) + " for: " + color_reference);
									
									
									thepic.SetPixel (x, y, Color.white);
									
									solution_colorID_as_paletteindexes [x].Add (0);
									
									maxcount_by_color [0] = maxcount_by_color [0] + 1;
									
								}
								
							} else {
								
								Debug.Log ("did NOT have a palette reference for: " + color_reference);
								
								thepic.SetPixel (x, y, Color.white);
								
								solution_colorID_as_paletteindexes [x].Add (0);
								
								maxcount_by_color [0] = maxcount_by_color [0] + 1;
								
							}
							
						} else {
							
							// Transparent pixels keep their source color and are marked -1 in the
							// solution.
							thepic.SetPixel (x, y, thecolor);
							
							solution_colorID_as_paletteindexes [x].Add (-1);

							this.whitecount ++;
							
						}


						if (this.take_over_data_from_previous_attempt == true) {

							if (therightones[x][y] == true) {

								//copy over the user and having key status on from DB

								user_colorID_as_paletteindexes [x].Add (solution_colorID_as_paletteindexes [x] [y]);
								
								// Restored cells add to usecount_by_color for their index. If the
								// list is too short for that index it is padded with zeros first;
								// -1 cells are never counted.
								if (this.usecount_by_color.Count > solution_colorID_as_paletteindexes [x] [y]) {
									
									if (solution_colorID_as_paletteindexes [x] [y] > -1) {
										
										// DO NOT track the blanks on the usecount:
										
										usecount_by_color [solution_colorID_as_paletteindexes [x] [y]] = usecount_by_color [solution_colorID_as_paletteindexes [x] [y]] + 1;
										
									}
									
								} else {
									
									Debug.LogWarning ("had to re-establish usecount array");
									
									while (this.usecount_by_color.Count <= solution_colorID_as_paletteindexes [x] [y]) {
										
										this.usecount_by_color.Add (0);
										
									}
									
								}

								this.rightcount ++;

							} else {
								
								user_colorID_as_paletteindexes [x].Add (-1);
								
							}
			
						} else {
							
							//default behavior

							user_colorID_as_paletteindexes [x].Add (-1);
							
							// With no reused grid, every cell starts not done.
							this.therightones[x].Add(false);

						}
						
						this.highlighted [x].Add (false);
						
					}
					
				}
				
				
			}
			
		}
		
	}

	/// <summary>
	/// Redraws one cell from the solution, user and highlight grids. A palette index is shown as
	/// number tile index + 1 (index 0 shows tile 1), paired with the fixed tile 71 in the call led
	/// by 1. Holes instead get color_for_hole_in_pic.
	/// </summary>
	private void update_pictile(int x, int y) {

		if (this.solution_colorID_as_paletteindexes [x] [y] == -1) {

			//blank color selected - match with blank bg
			
			Tile.SetTile (new Int2 (x, y), 0, 0);
			
			Tile.SetColor (new Int2 (x, y), color_for_hole_in_pic);
			
			Tile.SetTile (new Int2 (x, y), 1, 0, 71);
			
		} else {

			// A cell is highlighted when its solution index equals the color currently being
			// painted.
			this.highlighted [x] [y] = (this.solution_colorID_as_paletteindexes [x] [y] == this.paint_color_index);

			if (this.user_colorID_as_paletteindexes [x] [y] == -1) {

				// has yet to be filled in by the user: show the number tile:
				
				Tile.SetTile (new Int2 (x, y), 0, this.solution_colorID_as_paletteindexes [x] [y] + 1);
				
				Tile.SetTile (new Int2 (x, y), 1, 0, 71);
				
				if (this.highlighted [x] [y] == true) {

					// Highlighted cells are tinted 20% toward black, which is a light gray.
					Tile.SetColor (new Int2 (x, y), 
				               Color.Lerp (Color.white, Color.black, 0.2f));

				} else {
					
					Tile.SetColor (new Int2 (x, y), 
						       Color.white);

				}
				
			} else if (this.user_colorID_as_paletteindexes [x] [y] == this.solution_colorID_as_paletteindexes [x] [y]) {

				// PAINTED CORRECTLY BY THE USER: display as the right plain color from the source texture:
				
				thecolor = thepic.GetPixel (x, y);
				
				// Correct cells show their color from thepic using the chosen draw_type tile.
				Tile.SetTile (new Int2 (x, y), this.draw_type.x, this.draw_type.y);
				
				Tile.SetColor (new Int2 (x, y), 
				               thecolor);
				
				Tile.SetTile (new Int2 (x, y), 1, this.draw_type.x, this.draw_type.y);
				
			} else {

				// NEED TO PAINT - display with the solution index draw type, unless highlighted?

				Tile.SetTile (new Int2 (x, y), 0, this.solution_colorID_as_paletteindexes [x] [y] + 1);
				
				Tile.SetTile (new Int2 (x, y), 1, 0, 71);
				
				if (this.highlighted [x] [y] == true) {
					
					Tile.SetColor (new Int2 (x, y), 
						       Color.Lerp (Color.white, Color.black, 0.2f));
					
				} else {

					// A wrongly painted cell that is not highlighted is tinted red.
					Tile.SetColor (new Int2 (x, y), 
						       Color.red);

				}

			}

		}
		
	}

	/// <summary>
	/// Marks the solution as painted for every cell where x + y &lt; (width + height) / 2; on a
	/// 10×10 picture that is x + y &lt; 10, which covers 55 cells. Only the user grid and the tiles
	/// change.
	/// </summary>
	public void cheat() {

		int texwid = thepic.width;
		
		int texhei = thepic.height;
		
		for (int x = 0; x < texwid; x ++) {
			
			for (int y = 0; y < texhei; y ++) {
				
				//User Input - any color from top left diagonal up

				if (x + y < (texwid + texhei)/2) {
					
					// paint_color_index is set per cell before redrawing, so each such cell is
					// treated as highlighted; afterward it holds the index of the last cell
					// filled.
					this.paint_color_index = this.solution_colorID_as_paletteindexes[x][y];
					this.user_colorID_as_paletteindexes[x][y] = this.solution_colorID_as_paletteindexes[x][y];

					update_pictile (x, y);
					
				}

			}

		}



	}

	/// <summary>
	/// Redraws the whole picture in the mode stored in paintmode; any other value only logs a
	/// warning.
	/// </summary>
	private void update_view_after_tile_change() {

		if (paintmode.Equals ("painting")) {
			
			show_pic_as_painted ();
			
		} else if (paintmode.Equals ("numbers")) {
			
			show_pic_as_numbers ();
			
		} else if (paintmode.Equals ("preview")) {
			
			show_pic_as_tilemap ();
			
		} else {
			
			Debug.LogWarning ("can't update this view type: " + paintmode);
			
		}

	}
	
	/// <summary>
	/// Redraws every cell through update_pictile, and logs an error for any cell the grids do not
	/// cover instead of reading past their ends.
	/// </summary>
	public void show_pic_as_painted() {
		
		paintmode = "painting";
		
		//don't show the preview gameobject under default behavior, because this needs to show the numbers
		this.PreviewLabel_L.SetActive (false);
		
		this.PreviewLabel_P.SetActive (false);
				
		// Always false here, so the palette dump below never runs.
		bool debug_show_palette = false;
		
		int texwid = thepic.width;
		
		int texhei = thepic.height;
		
		for (int x = 0; x < texwid; x ++) {
			
			if (this.user_colorID_as_paletteindexes.Count > x && this.solution_colorID_as_paletteindexes.Count > x) {
				
				for (int y = 0; y < texhei; y ++) {
					
					if (this.user_colorID_as_paletteindexes[x].Count > y && this.solution_colorID_as_paletteindexes[x].Count > y) {
						
						update_pictile (x, y);
						
					} else {
						
						Debug.LogError ("y of " + y + " exceeds stored paletteindex[" + x + "] pic data. user is " + user_colorID_as_paletteindexes[x].Count);
						
					}
					
				}
				
			} else {
				
				Debug.LogError ("x of " + x + " exceeds stored paletteindex pic data");
				
			}
			
		}
		
		if (debug_show_palette) {
			
			string paletteString = string.Empty;
			
			foreach (KeyValuePair<string, int> entry in this.lookup_color_to_use) {
				
				paletteString += "  #" + entry.Key + ": " + entry.Value + ";";
				
			}
			
			Debug.LogWarning ("pallete:\n" + paletteString);
			
		}
		
	}
	
	/// <summary>
	/// Shows every cell as its number tile in white, whatever the user has painted; holes (-1) get
	/// number tile 0.
	/// </summary>
	public void show_pic_as_numbers() {
		
		paintmode = "numbers";
		
		this.PreviewLabel_L.SetActive (true);
		
		this.PreviewLabel_P.SetActive (true);
		
		bool debug_show_palette = false;
		
		int texwid = thepic.width;
		
		int texhei = thepic.height;
		
		for (int x = 0; x < texwid; x ++) {
			
			if (this.solution_colorID_as_paletteindexes.Count > x) {
				
				for (int y = 0; y < texhei; y ++) {
					
					// paint by #'s - just show the number as an overlay for each:
					
					if (this.solution_colorID_as_paletteindexes[x].Count > y) {
						
						// Same index + 1 mapping as update_pictile.
						Tile.SetTile (new Int2 (x, y), 0, this.solution_colorID_as_paletteindexes [x] [y] + 1);
						
						Tile.SetTile (new Int2 (x, y), 1, 0, 71);
						
						Tile.SetColor (new Int2 (x, y), 
						               Color.white);
						
					} else {
						
						Debug.LogError ("y of " + y + " exceeds stored paletteindex[" + x + "] pic data");
						
					}
					
				}
				
			} else {
				
				Debug.LogError ("x of " + x + " exceeds stored paletteindex pic data");
				
			}
			
		}
		
		if (debug_show_palette) {
			
			string paletteString = string.Empty;
			
			foreach (KeyValuePair<string, int> entry in this.lookup_color_to_use) {
				
				paletteString += "  #" + entry.Key + ": " + entry.Value + ";";
				
			}
			
			Debug.LogWarning ("pallete:\n" + paletteString);
			
		}
		
	}
	
	/// <summary>
	/// Shows the finished picture: every non-hole cell takes its color from thepic with the
	/// draw_type tile, and holes get only the fixed companion tile. This method reads the solution
	/// grid without the bounds checks used in the other views.
	/// </summary>
	public void show_pic_as_tilemap() {
		
		paintmode = "preview";
		
		this.PreviewLabel_L.SetActive (true);
		
		this.PreviewLabel_P.SetActive (true);
		
		// Sets the ambient color before the tiles are drawn.
		Tile.SetAmbient (overlay_drawtypeimage_color, 1);
		
		int texwid = thepic.width;
		
		int texhei = thepic.height;
		
		for (int x = 0; x < texwid; x ++) {
			
			for (int y = 0; y < texhei; y ++) {
				
				if (this.solution_colorID_as_paletteindexes [x] [y] == -1) {
					
					Tile.SetTile (new Int2 (x, y), 1, 0, 71);
					
				} else {
					
					thecolor = thepic.GetPixel (x, y);
					
					Tile.SetColor (new Int2 (x, y), 
					               thecolor);
					
					Tile.SetTile (new Int2 (x, y), this.draw_type.x, this.draw_type.y);
					
					Tile.SetTile (new Int2 (x, y), 1, this.draw_type.x, this.draw_type.y);
					
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Moves the camera zoom and copies the value to the other slider so both stay in step.
	/// </summary>
	public void zoom_slider_change_L() {
		
		this.TheCamera.GetComponent<Camera>().orthographicSize = this.ZoomSlider_L.GetComponent<Slider> ().value;

		this.ZoomSlider_P.GetComponent<Slider> ().value = this.ZoomSlider_L.GetComponent<Slider> ().value;

	}

	/// <summary>
	/// Same as zoom_slider_change_L with the roles of the two sliders swapped.
	/// </summary>
	public void zoom_slider_change_P() {
		
		this.TheCamera.GetComponent<Camera>().orthographicSize = this.ZoomSlider_P.GetComponent<Slider> ().value;

		this.ZoomSlider_L.GetComponent<Slider> ().value = this.ZoomSlider_P.GetComponent<Slider> ().value;

	}
	
	public void hide_ChooseLanguagePanel() {
				
		this.ChooseLanguagePanel.SetActive (false);

		this.ChooseLanguagePanel_P.SetActive (false);
		
	}

	public void show_ChooseLanguagePanel() {
		
		this.ChooseLanguagePanel.SetActive (true);

		this.ChooseLanguagePanel_P.SetActive (true);
		
	}

	/// <summary>
	/// Applies and saves the language, then runs update_due_to_filterchange.
	/// </summary>
	public void click_on_new_language(int languageID) {
		
		set_language (languageID, true);

		update_due_to_filterchange ();
		
	}

	/// <summary>
	/// Closes the language panels, accepts only ids 0 through 6, falling back to 0 with a warning
	/// otherwise, optionally saves the result, then relabels the texts.
	/// </summary>
	private void set_language(int languageID, bool write_to_prefs) {
		
		this.hide_ChooseLanguagePanel ();
				
		if (languageID > -1 & languageID < 7) {

			this.used_language = languageID;

		} else {

			this.used_language = 0;

			Debug.LogWarning ("not a supported language id: " + languageID);

		}
		
		if (write_to_prefs) {
			// Flush writes the stored value out at once.
			PreviewLabs.PlayerPrefs.SetInt ("language", this.used_language);
			PreviewLabs.PlayerPrefs.Flush ();
		}
		
		this.relabel_texts ();
		
	}

	public void click_on_new_framestyle(string framename) {
		
		set_frame (framename, true);
		
	}
	
	/// <summary>
	/// Any name other than the four listed keeps the animals sprite. Every image in
	/// all_choose_frames is switched to the chosen sprite, and the name passed in is the one saved.
	/// </summary>
	private void set_frame(string framename, bool write_to_prefs) {
		
		Sprite selected = this.chooseframe_animals;
		
		if (framename.Equals ("robot")) {
			
			selected = this.chooseframe_robot;
			
		} else if (framename.Equals ("neutral")) {
			
			selected = this.chooseframe_neutral;
			
		} else if (framename.Equals ("fantasy")) {
			
			selected = this.chooseframe_fantasy;
			
		} else if (framename.Equals ("gem")) {
			
			selected = this.chooseframe_gem;
			
		}
		
		for (int i = 0; i < this.all_choose_frames.Count; i++) {
			
			this.all_choose_frames [i].GetComponent<Image> ().sprite = selected;
			
		}
		
		if (write_to_prefs) {
			PreviewLabs.PlayerPrefs.SetString ("frame", framename);
			PreviewLabs.PlayerPrefs.Flush ();
		}
		
	}

	/// <summary>
	/// draw_type is the tile set and tile that update_pictile and show_pic_as_tilemap use for
	/// painted cells; changing it affects only cells drawn after this call.
	/// </summary>
	private void set_drawtile(int theset, int thetile, bool write_to_prefs) {
		
		this.draw_type = new Int2(theset, thetile);
		
		if (write_to_prefs) {
			PreviewLabs.PlayerPrefs.SetInt ("drawtile_set", theset);
			PreviewLabs.PlayerPrefs.SetInt ("drawtile_tile", thetile);
			PreviewLabs.PlayerPrefs.Flush ();
		}
		
	}

}
