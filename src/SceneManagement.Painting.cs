/*
 * Drives the painting screen of a partial scene class. Every palette and swatch update is applied
 * twice, once to a landscape (_L) copy and once to a portrait (_P) copy of the UI. Palette slots
 * are shown in pages of ten starting at palette_first_showing, and number sprites are looked up at
 * palette index plus one. A tap on the tile map writes paint_color_index into the user grid. It
 * keeps rightcount, therightones and the per-color use counts in step with the solution grid, then
 * refreshes the completion text and checks whether the picture is finished. Small helpers at the
 * end find a sorted insert position, format a color as hex and pick the nearest palette color.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.Purchasing;

using SpriteTile;

public partial class SceneManagement : ScriptsThatSaveLoad {

    /// <summary>
    /// Pads one-digit bounds with spaces so the counter keeps its width. With palette_first_showing
    /// 0 and 14 colors, first is " 1 " and last is min(14, 10) = 10, giving "10". Landscape puts a
    /// newline after the label and portrait a space.
    /// </summary>
    private void show_colorcounter_text() {
        if ((palette_first_showing + 1) < 10) {
            first_shown = " " + (palette_first_showing + 1) + " ";
        } else {
            first_shown = "" + (palette_first_showing + 1);
        }

        // The upper bound is capped at the palette size, so the page starting at 10 with 14 colors
        // ends at 14.
        if (Mathf.Min(palette.Count, (palette_first_showing + 10)) < 10) {
            last_shown = " " + Mathf.Min(palette.Count, (palette_first_showing + 10)) + " ";
        } else {
            last_shown = "" + Mathf.Min(palette.Count, (palette_first_showing + 10));
        }

        string col_str = what_to_call_colors_text();

        string of_str = what_to_call_of_text();
        palette_counterText_L.GetComponent<UnityEngine.UI.Text>().text = col_str + "\n" + first_shown + "-" + last_shown + " " + of_str + " " + palette.Count;
        palette_counterText_P.GetComponent<UnityEngine.UI.Text>().text = col_str + " " + first_shown + "-" + last_shown + " " + of_str + " " + palette.Count;
    }

    /// <summary>
    /// Fills each slot with the color at slot + palette_first_showing. Slots past the end of the
    /// palette, or with no number sprite, are hidden in both layouts.
    /// </summary>
    private void old_show_colorpalette() {
        for (int i=0; i<palette_images_L.Count; i++) {
            show_pal_index = (i + palette_first_showing);
            if (palette.Count > show_pal_index) {
                if (pics_numbers.Count > show_pal_index) {
                    // A dark color has r+g+b below 0.8, for example 0.3+0.2+0.2 = 0.7. It gets an
                    // overlay with the inverted number sprite so the number stays readable;
                    // lighter colors hide the overlay.
                    if (((palette[show_pal_index].r + palette[show_pal_index].g + palette[show_pal_index].b) < 0.8f)) {
                        palette_darknumber_images_L[i].GetComponent<UnityEngine.UI.Image>().sprite = pics_inverted_numbers[(show_pal_index + 1)];
                        palette_darknumber_images_L[i].SetActive(true);
                        palette_darknumber_images_P[i].GetComponent<UnityEngine.UI.Image>().sprite = pics_inverted_numbers[(show_pal_index + 1)];
                        palette_darknumber_images_P[i].SetActive(true);
                    } else {
                        palette_darknumber_images_L[i].SetActive(false);
                        palette_darknumber_images_P[i].SetActive(false);                    
                    }
                    palette_images_L[i].GetComponent<UnityEngine.UI.Image>().sprite = pics_numbers[(show_pal_index + 1)];
                    palette_images_L[i].GetComponent<UnityEngine.UI.Image>().color = palette[show_pal_index];
                    palette_images_L[i].SetActive(true);
                    palette_images_P[i].GetComponent<UnityEngine.UI.Image>().sprite = pics_numbers[(show_pal_index + 1)];
                    palette_images_P[i].GetComponent<UnityEngine.UI.Image>().color = palette[show_pal_index];
                    palette_images_P[i].SetActive(true);

                    // Once a color's use count reaches its maximum, the same overlay object shows
                    // DONE_overlay_pic instead of the inverted number.
                    if (usecount_by_color[show_pal_index] >= maxcount_by_color[show_pal_index]) {
                        palette_darknumber_images_L[i].GetComponent<UnityEngine.UI.Image>().sprite = DONE_overlay_pic;
                        palette_darknumber_images_L[i].SetActive(true);
                        palette_darknumber_images_P[i].GetComponent<UnityEngine.UI.Image>().sprite = DONE_overlay_pic;
                        palette_darknumber_images_P[i].SetActive(true);
                    }

                } else {
                    Debug.LogError("should not expect non-existing pic #" + (show_pal_index + 1));
                    palette_images_L[i].SetActive(false);
                    palette_darknumber_images_L[i].SetActive(false);
                    palette_images_P[i].SetActive(false);
                    palette_darknumber_images_P[i].SetActive(false);
                }
            } else {
                palette_images_L[i].SetActive(false);
                palette_darknumber_images_L[i].SetActive(false);
                palette_images_P[i].SetActive(false);
                palette_darknumber_images_P[i].SetActive(false);
            }
            
        }
        
            // This counter text has no space padding, unlike show_colorcounter_text.
            string col_str = what_to_call_colors_text();
            string of_str = what_to_call_of_text();
            palette_counterText_L.GetComponent<UnityEngine.UI.Text>().text = col_str + " " + (palette_first_showing +1) + "-" + Mathf.Min(palette.Count, (palette_first_showing +10)) + " " + of_str + " " + palette.Count;
            palette_counterText_P.GetComponent<UnityEngine.UI.Text>().text = col_str + " " + (palette_first_showing +1) + "-" + Mathf.Min(palette.Count, (palette_first_showing +10)) + " " + of_str + " " + palette.Count;
    }

    /// <summary>
    /// Sets paint_color_index and dresses both selected-color swatches the same way as the palette
    /// slots: dark-color inverted number, tint, then DONE overlay. It then calls highlight_active
    /// so every tile is redrawn for the new color. An index at or past palette.Count is only
    /// logged, and the current color stays as it was.
    /// </summary>
    private void do_select_color (int buttonindex) {
        if (buttonindex < palette.Count) {
            paint_color_index = buttonindex;
            if (((palette[paint_color_index].r + palette[paint_color_index].g + palette[paint_color_index].b) < 0.8f)) {
                paint_color_InvertPicture_L.GetComponent<UnityEngine.UI.Image>().sprite = (pics_inverted_numbers[(paint_color_index + 1)]);
                paint_color_InvertPicture_L.SetActive(true);
                paint_color_InvertPicture_P.GetComponent<UnityEngine.UI.Image>().sprite = (pics_inverted_numbers[(paint_color_index + 1)]);
                paint_color_InvertPicture_P.SetActive(true);
            } else {
                paint_color_InvertPicture_L.SetActive(false);
                paint_color_InvertPicture_P.SetActive(false);
            }
            paint_color_Picture_L.GetComponent<UnityEngine.UI.Image>().sprite = (pics_numbers[(paint_color_index + 1)]);
            paint_color_Picture_L.GetComponent<UnityEngine.UI.Image>().color = palette[paint_color_index];
            paint_color_Picture_P.GetComponent<UnityEngine.UI.Image>().sprite = (pics_numbers[(paint_color_index + 1)]);
            paint_color_Picture_P.GetComponent<UnityEngine.UI.Image>().color = palette[paint_color_index];
        
            if (usecount_by_color[paint_color_index] >= maxcount_by_color[paint_color_index]) {
                paint_color_InvertPicture_L.GetComponent<UnityEngine.UI.Image>().sprite = DONE_overlay_pic;
                paint_color_InvertPicture_L.SetActive(true);
                paint_color_InvertPicture_P.GetComponent<UnityEngine.UI.Image>().sprite = DONE_overlay_pic;
                paint_color_InvertPicture_P.SetActive(true);
            }
            
            highlight_active();
        } else {
            Debug.LogError ("should not have been possible to pick palette index " + buttonindex);
        }
    }

    /// <summary>
    /// In "preview" mode show_pic_as_painted runs before the new color is applied.
    /// </summary>
    public void select_color (int buttonindex) {
        if (paintmode.Equals("preview")) {
            show_pic_as_painted();
        }

        do_select_color (buttonindex);
    }

    /// <summary>
    /// Resets to -1 each cell where the user placed a color (index &gt;= 0) that differs from the
    /// solution, and redraws that tile. Unpainted and correct cells are left alone. Only wrong
    /// cells change, and rightcount and the use counts only ever count correct cells, so neither
    /// needs adjusting. Rows or columns shorter than thepic are logged per missing cell instead of
    /// being read.
    /// </summary>
    public void clear_any_reds() {
	    int maxy = thepic.height;
        for (int i=0; i<thepic.width; i++) {
            if (user_colorID_as_paletteindexes.Count > i && solution_colorID_as_paletteindexes.Count > i) {
                for (int j=0; j<maxy; j++) {
                    if (user_colorID_as_paletteindexes[i].Count > j && solution_colorID_as_paletteindexes[i].Count > j) {
                        if (user_colorID_as_paletteindexes[i][j] > -1 && user_colorID_as_paletteindexes[i][j] != solution_colorID_as_paletteindexes[i][j]) {
                            user_colorID_as_paletteindexes[i][j] = -1;
                            update_pictile(i, j);
                        }
                    } else {
                        Debug.LogError("y of " + j + " exceeds stored paletteindex[" + i + "] pic data");
                    }
                }
            } else {
                Debug.LogError("x of " + i + " exceeds stored paletteindex pic data");
            }
        }
    }

    /// <summary>
    /// With rightaway, it calls display_images and snaps the anchors: portrait spans the full width
    /// (0 to 1), landscape spans 0 to 0.75. Otherwise it only resets move_progress and raises
    /// any_picchoosepanel_to_move for a stepwise move driven by those fields.
    /// </summary>
    private void move_picchooserpanel(bool rightaway) {
        if (rightaway == true) {
            any_picchoosepanel_to_move = false;
            display_images();
            RectTransform panel_P = real_Pic_chooser_Panel_P.GetComponent<RectTransform>();
            panel_P.anchorMax = new Vector2(1.0f, panel_P.anchorMax.y);
            panel_P.anchorMin = new Vector2(0.0f, panel_P.anchorMin.y);
        
            RectTransform panel_L = real_Pic_chooser_Panel_L.GetComponent<RectTransform>();
            panel_L.anchorMax = new Vector2(0.75f, panel_L.anchorMax.y);
            panel_L.anchorMin = new Vector2(0.0f, panel_L.anchorMin.y);
            
        } else {
            move_progress = 0;
            any_picchoosepanel_to_move = true;
        }
    }

    /// <summary>
    /// The palette panel is a long strip moved by whole pages, page = palette_first_showing/10. The
    /// integer division happens before multiplying. Each page shifts portrait X by 0.750 and
    /// landscape Y by 0.687. For palette_first_showing 20 (page 2), portrait min is (250-1500)/1000
    /// = -1.25 and max is 3.55; landscape min is (-3712+1374)/1000 = -2.338 and max is 2.061. The
    /// deferred branch stores the same values in thousandths as Int2 goals. The counter text is
    /// refreshed on both paths.
    /// </summary>
    private void move_colorpalette (bool rightaway) {
        if (rightaway == true) {
            any_palette_to_move = false;
            RectTransform thepanel = PalettePanel_P.GetComponent<RectTransform>();
            thepanel.anchorMax = new Vector2((5050 - palette_first_showing/10 * 750)/1000f, thepanel.anchorMax.y);
            thepanel.anchorMin = new Vector2((250 - palette_first_showing/10 * 750)/1000f, thepanel.anchorMin.y);
            RectTransform thepanelL = PalettePanel_L.GetComponent<RectTransform>();
            thepanelL.anchorMax = new Vector2(thepanelL.anchorMax.x, ((687 + ((float)(687 * (palette_first_showing/10))))/1000f));
            thepanelL.anchorMin = new Vector2(thepanelL.anchorMin.x, (-3712 + palette_first_showing/10 * 687)/1000f);
        } else {
            PalettePanels_P_goalposX = new Int2(250 - palette_first_showing/10 * 750, 5050 - palette_first_showing/10 * 750);
            PalettePanels_L_goalposY = new Int2(-3712 + palette_first_showing/10 * 687, 687 + 687 * (palette_first_showing/10));
        
            move_progress = 0;
            any_palette_to_move = true;
        }
        show_colorcounter_text();
    }

    /// <summary>
    /// Steps back one page. Going below zero wraps to the start of the last page, (Count-1)/10*10;
    /// with 23 colors that is 22/10*10 = 20. An empty palette gives -1/10*10 = 0, because C#
    /// division truncates toward zero.
    /// </summary>
    public void prev_colorset() {
        palette_first_showing = palette_first_showing - 10;
        if (palette_first_showing < 0) {
            palette_first_showing = (palette.Count -1)/10*10;
        }
        move_colorpalette(false);
    }

    /// <summary>
    /// Wraps to 0 once the new first index passes the last color: with 23 colors, 20 + 10 = 30 &gt;
    /// 22, so it goes back to 0.
    /// </summary>
    public void next_colorset() {
        palette_first_showing = palette_first_showing + 10;
        if (palette_first_showing > (palette.Count -1)) {
            palette_first_showing = 0;
        }
        move_colorpalette(false);
    }

    /// <summary>
    /// Recentres both star objects on the middle fifth (anchors 0.4 to 0.6) at scale 1. pc_starrect
    /// is reused for the second one. It then sets pc_star_active and a pc_star_step of 32 to start
    /// the star effect, and puts the DONE overlay on both selected-color swatches.
    /// </summary>
    private void send_paint_color_stars_and_DONE_sign() {
        pc_starrect = PaintColor_StarCentre_P.GetComponent<RectTransform>();
        pc_starrect.anchorMax = new Vector2(0.6f, 0.6f);
        pc_starrect.anchorMin = new Vector2(0.4f, 0.4f);
        pc_starrect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        pc_starrect = PaintColor_StarCentre_L.GetComponent<RectTransform>();
        pc_starrect.anchorMax = new Vector2(0.6f, 0.6f);
        pc_starrect.anchorMin = new Vector2(0.4f, 0.4f);
        pc_starrect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        pc_star_active = true;
        pc_star_step = 32;
        PaintColor_StarCentre_P.SetActive(true);
        PaintColor_StarCentre_L.SetActive(true);
        paint_color_InvertPicture_L.GetComponent<UnityEngine.UI.Image>().sprite = DONE_overlay_pic;
        paint_color_InvertPicture_L.SetActive(true);
        paint_color_InvertPicture_P.GetComponent<UnityEngine.UI.Image>().sprite = DONE_overlay_pic;
        paint_color_InvertPicture_P.SetActive(true);
    }
    
    /// <summary>
    /// Adds increment to the color's use count. Going past the maximum is only logged, and the
    /// raised count is kept. Reaching the maximum exactly with a nonzero increment fires the stars
    /// and refreshes the palette. Dropping off the maximum with a negative increment also refreshes
    /// the palette: with max 5, going from 5 to 4 gives 4 - (-1) = 5, so the DONE mark can be
    /// removed. An increment of 0 changes nothing on screen. An index missing from either list is
    /// only logged.
    /// </summary>
    private void check_for_colorcompletion (int theindex, int increment) {
        if (usecount_by_color.Count > theindex && maxcount_by_color.Count > theindex) {
            usecount_by_color[theindex] = usecount_by_color[theindex] + increment;
            if (usecount_by_color[theindex] > maxcount_by_color[theindex]) {
                Debug.LogError("more use than exist for color " + theindex);
            } else if (usecount_by_color[theindex] == maxcount_by_color[theindex] && increment != 0) {
                send_paint_color_stars_and_DONE_sign();
                update_colorpalette();
            } else if (usecount_by_color[theindex] - increment == maxcount_by_color[theindex] && increment < 0) {
                update_colorpalette();
            }
        } else {
            Debug.LogError("no list spot for color use count " + theindex);
        }
    }
    
    /// <summary>
    /// Redraws every tile of thepic through update_pictile. Only cells present in all three grids
    /// (user, solution and highlighted) are drawn; any others are logged.
    /// </summary>
    private void highlight_active() {
        int maxx = Mathf.Min(user_colorID_as_paletteindexes.Count, Mathf.Min(solution_colorID_as_paletteindexes.Count, highlighted.Count));
        int maxy;
        int maxj = thepic.width;
        int maxk = thepic.height;
        for (int i=0; i<maxj; i++) {
            if (maxx > i) {
                maxy = Mathf.Min(user_colorID_as_paletteindexes[i].Count, Mathf.Min(solution_colorID_as_paletteindexes[i].Count, highlighted[i].Count));
                for (int j=0; j<maxk; j++) {
                    if (maxy > j) {
                        update_pictile(i, j);
                    } else {
                        Debug.LogError("y of " + j + " exceeds stored paletteindex[" + i + "] pic data. user is " + user_colorID_as_paletteindexes[i].Count);
                    }
                }
            } else {
                Debug.LogError("x of " + i + " exceeds stored paletteindex pic data");
            }
        }
    }
    
    /// <summary>
    /// A click that ends a drag is swallowed once and clears the drag flag. While the pinch flag is
    /// set, every click is ignored and nothing is cleared.
    /// </summary>
    public void consider_process_centreclick() {
        if (ignore_next_click_due_to_drag == false) {
            if(ignore_any_click_due_to_pinch == false) {
                process_centreclick();
            }
        } else {
            ignore_next_click_due_to_drag = false;
        }
    }
    
    /// <summary>
    /// The picture is finished when rightcount equals totalspots minus whitecount. In that case it
    /// starts the success stars and saves, then returns true so the caller skips its own save
    /// check.
    /// </summary>
    private bool check_for_DONE() {
        if (rightcount == (totalspots - whitecount)) {
            start_success_stars();
            save_progress();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Integer percent of the countable spots. With 3 right out of 400 the result is 0, which is
    /// raised to 1 so some progress shows. With 399 of 400 it is 99, since 39900/400 truncates to
    /// 99.
    /// </summary>
    private void update_completion_text() {
        int thiscompletion = rightcount * 100 / (totalspots - whitecount);
        if ((thiscompletion < 1) & (rightcount > 0)) {
                thiscompletion = 1;  // to show at least a schmazzle of completion...
            } else if ((thiscompletion == 100) && (rightcount < (totalspots - whitecount))) {
                thiscompletion = 99; // so we don't show the DONE text a little too soon
            }
            ComplText_P.GetComponent<UnityEngine.UI.Text>().text = "" + thiscompletion + "% " + what_to_call_DONE();
            ComplText_L.GetComponent<UnityEngine.UI.Text>().text = "" + thiscompletion + "% " + what_to_call_DONE();
    }
    
    /// <summary>
    /// Converts the mouse position to a tile coordinate through SpriteTile. It acts only in
    /// "painting" mode, inside max_x by max_y, and on cells whose solution index is at least 0.
    /// When forbid_late_error is set, a cell that is already correct is locked against repainting.
    /// </summary>
    public void process_centreclick() {
        Tile.ScreenToMapPosition(new Vector2(Input.mousePosition.x, Input.mousePosition.y), out clicked_tile_coords);
        if (paintmode.Equals("painting") && clicked_tile_coords.x > -1 && clicked_tile_coords.x < max_x && clicked_tile_coords.y > -1 && clicked_tile_coords.y < max_y) {
            if (solution_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y] > -1) {
                if (user_colorID_as_paletteindexes.Count > clicked_tile_coords.x && solution_colorID_as_paletteindexes.Count > clicked_tile_coords.x) {
                    if (user_colorID_as_paletteindexes[clicked_tile_coords.x].Count > clicked_tile_coords.y && solution_colorID_as_paletteindexes[clicked_tile_coords.x].Count > clicked_tile_coords.y) {
                        if (!forbid_late_error || (user_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y] != solution_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y])) {
                            if (user_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y] == solution_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y]) {
                                // A cell that was correct is un-counted before it is overwritten.
                                // Repainting it with the same color therefore nets -1 then +1, and
                                // rightcount and the use counts stay consistent.
                                check_for_colorcompletion (user_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y], -1);
                            
                                therightones[clicked_tile_coords.x][clicked_tile_coords.y] = false;
                                rightcount--;
                                update_completion_text();
                            }
                        
                            // The new color is stored and drawn even when it is wrong. Only a
                            // match with the solution is counted.
                            user_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y] = paint_color_index;
                            update_pictile(clicked_tile_coords.x, clicked_tile_coords.y);
                            if (paint_color_index == solution_colorID_as_paletteindexes[clicked_tile_coords.x][clicked_tile_coords.y]) {
                                check_for_colorcompletion (paint_color_index, 1);
                            
                                therightones[clicked_tile_coords.x][clicked_tile_coords.y] = true;
                                rightcount++;
                                update_completion_text();
                            
                                // rightcount_check_for_save runs only when the picture is not
                                // finished, because check_for_DONE has already saved.
                                if (check_for_DONE() == false) {
                                    rightcount_check_for_save();
                                }

                            }
                        }
                    } else {
                        Debug.LogError("user data can't accept y of " + clicked_tile_coords.y);
                    }
                } else {
                    Debug.LogError("user data can't accept x of " + clicked_tile_coords.x);
                }
            }
        }
    }
    
    /// <summary>
    /// Returns the position of the first smallest value, so ties keep the earliest one. An empty
    /// list returns 0. A list whose values are all at least 999999999 also returns 0.
    /// </summary>
    private int lowest_index(List<int> listsofar) {
        int theanswer = 0;
        int smallest_val_so_far = 999999999;
        for (int i=0; i<listsofar.Count; i++) {
            if (listsofar[i] < smallest_val_so_far) {
                smallest_val_so_far = listsofar[i];
                theanswer = i;
            }
        }
        return theanswer;
    }
    
    /// <summary>
    /// Returns the position of the first largest value. An empty list, or one holding only values
    /// of -1 or less, returns 0.
    /// </summary>
    private int highest_index(List<int> listsofar) {
        int theanswer = 0;
        int biggest_val_so_far = -1;
        for (int i=0; i<listsofar.Count; i++) {
            if (listsofar[i] > biggest_val_so_far) {
                biggest_val_so_far = listsofar[i];
                theanswer = i;
            }
        }
        return theanswer;
    }
    
    /// <summary>
    /// Binary search over a list sorted largest first, using the class fields biggest (low bound),
    /// smallest (high bound) and checkindex. It returns where thiscount belongs. Example with
    /// [9,7,4,2]: thiscount 5 checks index 2 (4 &lt; 5, high bound becomes 2), then index 1 (7 &gt;
    /// 5, low bound becomes 1). The bounds are then 1 apart, and since 7 &gt; 5 it returns 2. An
    /// equal value returns that value's index. thiscount 10 returns 0. thiscount 1 ends at 4, which
    /// equals Count, so -1 is returned to mean "after the end". An empty list returns 0.
    /// </summary>
    private int index_to_put_in_by_count(List<int> listsofar, int thiscount) {
        if (listsofar.Count == 0) {
            return 0;
        } else {
            biggest = 0;
            smallest = listsofar.Count;
            bool found = false;
            while (found == false) {
                if ((smallest - biggest) > 1) {
                    checkindex = (biggest + smallest)/2;
                    if (listsofar[checkindex] < thiscount) {
                        smallest = checkindex;
                    } else if (listsofar[checkindex] > thiscount) {
                        biggest = checkindex;
                    } else {
                        found = true;
                    }
                } else if (listsofar[biggest] > thiscount) {
                    checkindex = smallest;
                    found = true;
                } else {
                    checkindex = biggest;
                    found = true;
                }
            }

            // The result can equal Count only when thiscount is smaller than every entry.
            if (listsofar.Count <= checkindex) {
                checkindex = -1;
            }
            return checkindex;
        }        
    }

    /// <summary>
    /// Joins the three values as two-digit uppercase hex with zero padding, so (255, 8, 160)
    /// becomes "FF08A0". A value above 255 would give more than two digits.
    /// </summary>
    private string collate_rgb_as_string(int r, int g, int b)
    {
        if (r < 16) {
            calc_col_r_str = "0" + r.ToString("X");
        } else {
            calc_col_r_str = "" + r.ToString("X");
        }
        
        if (g < 16) {
            calc_col_g_str = "0" + g.ToString("X");
        } else {
            calc_col_g_str = "" + g.ToString("X");
        }
        
        if (b < 16) {
            calc_col_b_str = "0" + b.ToString("X");
        } else {
            calc_col_b_str = "" + b.ToString("X");
        }
        
        return "" + calc_col_r_str + calc_col_g_str + calc_col_b_str;
    }

    /// <summary>
    /// Each channel is scaled by 256 and clamped to 0..255. A channel of 1.0 gives 256 and is
    /// clamped to "FF"; 0.5 gives 128, which is "80".
    /// </summary>
    private string text_for_color(Color thecolor)	{        
        calc_col_r = Mathf.Max(0, Mathf.Min(255, (int)(256 * thecolor.r)));
        calc_col_g = Mathf.Max(0, Mathf.Min(255, (int)(256 * thecolor.g)));
        calc_col_b = Mathf.Max(0, Mathf.Min(255, (int)(256 * thecolor.b)));

		return collate_rgb_as_string(calc_col_r, calc_col_g, calc_col_b);        
    }
    
    
    /// <summary>
    /// Returns the index of the nearest color by distance_of_colors, keeping the first one on ties.
    /// An empty list returns 0. The largest possible distance is 768, so the starting value of
    /// 999999 is always beaten.
    /// </summary>
    private int index_of_closest_color(List<Color> listsofar, Color newcolor) {
        int thisdistance;
        int smallest_distance_so_far = 999999;
        int theanswer = 0;
        for (int i=0; i<listsofar.Count; i++) {
            thisdistance = distance_of_colors(listsofar[i], newcolor);
            if (thisdistance < smallest_distance_so_far) {
                smallest_distance_so_far = thisdistance;
                theanswer = i;
            }
        }
        return theanswer;
    }
    
    /// <summary>
    /// Sum of the absolute RGB differences scaled by 256 and truncated; alpha is ignored. For
    /// example, (1,0,0) against (0.5,0.5,0) gives 256 * (0.5 + 0.5) = 256.
    /// </summary>
    private int distance_of_colors(Color ca, Color cb) {
		return (int)(256 * (Mathf.Abs(ca.r - cb.r) + 
                             Mathf.Abs(ca.g - cb.g) + 
                              Mathf.Abs(ca.b - cb.b)));
	}
}
