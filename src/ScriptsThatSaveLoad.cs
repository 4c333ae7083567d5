/*
 * Stores each image's colouring progress and the purchase flag in PreviewLabs.PlayerPrefs, on top
 * of the list helpers it inherits. An image's key comes from refkey_for, and its value is a grid
 * of T/F cells, one run per column with columns joined by '|', followed by four '@'-separated
 * numbers: cells done, total cells, white count and colour depth. save_a_2dim_bool_and_int writes
 * that string, load_2dim_bool rebuilds the grid from segment 0, and the percentage and
 * colour-depth readers parse the numeric segments. The saved_parts, column_parts and listresult
 * fields are overwritten by each call that uses them.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;
#pragma warning disable 219,162,414

public class ScriptsThatSaveLoad : FunctionalDataManager
{
    [HideInInspector]  // note the 'hideininspector' thing is only available if monobehavior..
    public System.Text.StringBuilder saved_progress;
    /// <summary>
    /// Replaced by a fresh list on every load, so a grid returned earlier is not changed by later
    /// loads.
    /// </summary>
    private List<List<bool>> listresult;

    private string[] column_parts = new string[1];
    private string[] saved_parts = new string[1];

    /// <summary>
    /// Writes its defaults only when app_id is absent, so a stored value, including the one
    /// register_game_purchase in Iap writes, is never overwritten here.
    /// </summary>
    public void init_prefs()
    {
        // if it exists, it does nothing,
        // if it's needed, it sets nonpurchased
        if (PreviewLabs.PlayerPrefs.HasKey("app_id"))
        {
            Debug.Log("init check shows app_id of " + PreviewLabs.PlayerPrefs.GetInt("app_id"));
        }
        else
        {
            Debug.Log("init check for purchase showed NO entry");
        }



        if (PreviewLabs.PlayerPrefs.HasKey("app_id"))
        {
        }
        else
        {
            // first run - set sandbox + key for first run
            // THIS IS THE flag - initial creation
            PreviewLabs.PlayerPrefs.SetInt("app_id", 28648173);
            PreviewLabs.PlayerPrefs.SetBool("app_purchased", false);
            PreviewLabs.PlayerPrefs.SetString("hellothere", "why can't you loser afford an inexpensive app?");
            PreviewLabs.PlayerPrefs.Flush();
            // sandbox - never purchased the 'full' version
        }
    }
    public bool check_for_purchase()
    {
        if (PreviewLabs.PlayerPrefs.HasKey("app_id"))
        {
            Debug.Log("check for purchase returned " + PreviewLabs.PlayerPrefs.GetInt("app_id"));

            // True only for the value Iap.register_game_purchase stores; the value init_prefs
            // writes, or a missing key, gives false.
            if (PreviewLabs.PlayerPrefs.GetInt("app_id") == 29640234)
            {
                return true;

            }
            else
            {
                return false;
            }
         
        }
        else
        {
            Debug.Log("check for purchase showed NO entry");

            return false;
        }
    }
    /// <summary>
    /// One key per image, e.g. Int2(3, 7) gives "image at 3*7".
    /// </summary>
    public string refkey_for(Int2 image_specs)
    {
        return "image at " + image_specs.x + "*" + image_specs.y;
    }
    /// <summary>
    /// Percentage of non-white cells marked done, from segments 1 to 3 of the saved string; a
    /// missing key returns 0.
    /// </summary>
    public int check_for_percentage_complete(Int2 specs)
    {
        float result = 0.0f;

        int done = 1;
        int total  = 1;
        int whitecount = 0;

        if (PreviewLabs.PlayerPrefs.HasKey(refkey_for(specs)))
        {
            string savedres = PreviewLabs.PlayerPrefs.GetString(refkey_for(specs));
            saved_parts = savedres.Split('@');

            if (saved_parts.Length == 5)
            {
                // Uses & rather than &&, so all three parses run and each out value is set; a
                // failed parse sets its value to 0.
                if (   (!(int.TryParse(saved_parts[1], out done)))
                     & (!(int.TryParse(saved_parts[2], out total)))
                     & (!(int.TryParse(saved_parts[3], out whitecount)))
                     )
                {
                    Debug.LogError("can't parse string to int: " + saved_parts[1] + " or "+ saved_parts[2] + " or " + saved_parts[3]);
                }
            }

            // Guards the division: when total minus white is 0 or less the result stays 0 before
            // the adjustment below.
            if ((total-whitecount) > 0)
            {
                result = 100 * done / (total-whitecount); // this is the integer math that tends to round down
            }
            // Keeps a started image above 0: done 1, total 201, white 1 gives 100 * 1 / 200 = 0 in
            // integer math, which becomes 1.
            if (result == 0 & (done) > 0)
            {
                result = 1;
            } else if (result == 100 & (done)<(total-whitecount))
            {
                Debug.LogWarning("would go with '100' but done is actually " + done + " and total is " + total + " and white is " + whitecount);
                result = 99;
            }

            return (int)result;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Reads the colour depth from segment 4; a missing key or a string without five segments gives
    /// 6, and an unparsable segment gives 0.
    /// </summary>
    public int check_for_colourdepths(Int2 specs)
    {
        int done = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(refkey_for(specs)))
        {
            string savedres = PreviewLabs.PlayerPrefs.GetString(refkey_for(specs));
            saved_parts = savedres.Split('@');

            if (saved_parts.Length == 5)
            {

                if (!(int.TryParse(saved_parts[4], out done)))
                {
                    Debug.LogError("can't parse string to int: " + saved_parts[4]);
                }
            }
            else
            {
                Debug.LogWarning("no color saved. saved string wasn't 5 elements, it was : " + saved_parts.Length);
                return 6;
            }
            return done;
        }
        else
        {
            return 6;
        }
    }
    /// <summary>
    /// Public entry that keys the save by image.
    /// </summary>
    public void save_2dim_bool_and_donecounts_and_colourdepth(
        Int2 specs, List<List<bool>> thelist, int whitecount, int colourdepth)
    {
        save_a_2dim_bool_and_int(refkey_for(specs), thelist, whitecount, colourdepth);
    }
    /// <summary>
    /// Example: columns [T, F] and [T, T] with whitecount 3 and colourdepth 4 give "TF|TT@3@4@3@4",
    /// done being the 3 true cells and total all 4. whitecount is stored as passed, not counted
    /// from the grid, and the string replaces any earlier value under refkey.
    /// </summary>
    void save_a_2dim_bool_and_int(string refkey, List<List<bool>> thelist, int whitecount, int colourdepth)
    {
        saved_progress = new System.Text.StringBuilder();

        int wm = thelist.Count;
        int hm;
        int done = 0;
        int total = 0;

        for (int ix = 0; ix < wm; ix++)
        {
            hm = thelist[ix].Count;
            for (int iy = 0; iy < hm; iy++)
            {
                if (thelist[ix][iy])
                {
                    saved_progress.Append('T');
                    done = done + 1;
                    total = total + 1;
                }
                else
                {
                    saved_progress.Append('F');
                    total = total + 1;
                }
            }
            // Separator only between columns, so there is no trailing '|'; an empty grid writes an
            // empty segment 0.
            if (ix < wm - 1)
            {
                saved_progress.Append('|');
            }
        }

        // checkmarks saved?
        saved_progress.Append('@');
        saved_progress.Append(string.Empty + done);

        saved_progress.Append('@');
        saved_progress.Append(string.Empty + total);

        // white counter
        saved_progress.Append('@');
        saved_progress.Append(string.Empty + whitecount);

        // color depth  NOTE : segment 4, saved
        saved_progress.Append('@');
        saved_progress.Append(string.Empty + colourdepth);


        PreviewLabs.PlayerPrefs.SetString(refkey, saved_progress.ToString());
    }

    public List<List<bool>> load_the_completed_list(Int2 specs)
    {
        return load_2dim_bool(refkey_for(specs));
    }


    /// <summary>
    /// Returns an empty grid when the key is missing or the string does not split into exactly five
    /// '@' segments.
    /// </summary>
    List<List<bool>> load_2dim_bool(string refkey)
    {
        listresult = new List<List<bool>>();

        if (PreviewLabs.PlayerPrefs.HasKey(refkey))
        {
            string thestring = PreviewLabs.PlayerPrefs.GetString(refkey);

            int wm;
            string column_marks;

            int checker = 0;
            int total = 0;
            int whitect = 0;
            int colourdepth = 0;

            saved_parts = thestring.Split('@');

            if (saved_parts.Length == 5)
            {
                if (!(int.TryParse(saved_parts[1], out checker)))
                {
                    Debug.LogError("can't parse string to int: " + saved_parts[1]);
                }
                /*
                 * lets also just get the total done and total available here ..
                 * */
                if (!(int.TryParse(saved_parts[2], out total)))
                {
                    Debug.LogError("can't parse string to int: " + saved_parts[2]);
                }

                if (!(int.TryParse(saved_parts[3], out whitect)))
                {
                    Debug.LogError("can't parse string to int: " + saved_parts[3]);
                }
                if (!(int.TryParse(saved_parts[4], out colourdepth)))
                {
                    Debug.LogError("can't parse string to int: " + saved_parts[4]);
                }

                // split them out from the 2dim array delimited by a pipe symbol *
                column_parts = saved_parts[0].Split('|');

                // reload the actual dim2 whatevers

                wm = column_parts.Length;
                // Column lengths come from each run, so ragged grids round-trip; an empty segment
                // 0 splits into one empty string and loads as one empty column.
                for (int ix = 0; ix < wm; ix++)
                {
                    listresult.Add(new List<bool>());
                    column_marks = column_parts[ix];
                    int hm = column_marks.Length;
                    for (int iy = 0; iy < hm; iy++)
                    {
                        // Any character other than 'T' loads as false.
                        if (column_marks[iy].Equals('T'))
                        {
                            listresult[ix].Add(true);
                            checker--;
                        }
                        else
                        {
                            listresult[ix].Add(false);
                        }
                    }

                }
            }
            else
            {
                Debug.LogWarning("cannot load 2dim_bool_with_count.  has @ length of " + saved_parts.Length);
            }
        }
        return listresult;
    }


}
