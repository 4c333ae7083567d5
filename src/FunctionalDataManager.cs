/*
 * Builds and copies small lists for scripts that derive from it: ints, strings, bools and
 * SpriteTile.Int2 grid coordinates. Each builder assigns a new list to its result field before
 * filling it, so a list returned earlier is not altered by a later call; the field simply holds
 * the latest result. The copy methods return new lists with the same elements in the same order.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;
#pragma warning disable 219,162,414

public class FunctionalDataManager : MonoBehaviour
{
    private int first_ci2l;

    private List<int> result_cil = new List<int>();
    private List<SpriteTile.Int2> result_ci2l = new List<SpriteTile.Int2>();

    private bool doing_first_ci2l = true;

    private List<string> result_csl = new List<string>();
    private List<bool> result_cbl = new List<bool>();

    /// <summary>
    /// Passing no arguments returns an empty list.
    /// </summary>
    public List<int> create_intlist(params int[] intlist)
    {
        result_cil = new List<int>();
        foreach (int ii in intlist)
        {
            result_cil.Add(ii);
        }
        return result_cil;
    }

    /// <summary>
    /// Copies element by element, in order, into a new list, as do the two methods below; a null
    /// origin throws when Count is read.
    /// </summary>
    public List<bool> copy_of_bool_list(List<bool> origin)
    {
        List<bool> newlist = new List<bool>();
        for (int ii = 0; ii < origin.Count; ii++)
        {
            newlist.Add(origin[ii]);
        }
        return newlist;
    }
    public List<int> copy_of_int_list(List<int> origin)
    {
        List<int> newlist = new List<int>();
        for (int ii = 0; ii < origin.Count;ii++)
        {
            newlist.Add(origin[ii]);
        }
        return newlist;
    }
    public List<string> copy_of_string_list(List<string> origin)
    {
        List<string> newlist = new List<string>();
        for (int ii = 0; ii < origin.Count; ii++)
        {
            newlist.Add(origin[ii]);
        }
        return newlist;
    }

    /// <summary>
    /// Pairs consecutive arguments as (x, y): 1,2,3,4,5 gives (1,2) and (3,4), and the trailing 5
    /// is dropped. The toggle is reset first so an odd count left by an earlier call cannot shift
    /// the pairing.
    /// </summary>
    public List<Int2> create_Int2list(params int[] intlist)
    {
        result_ci2l = new List<SpriteTile.Int2>();
        first_ci2l = 0;
        doing_first_ci2l = true;
        foreach (int ii in intlist)
        {
            if (doing_first_ci2l)
            {
                first_ci2l = ii;
            }
            else
            {
                result_ci2l.Add(new SpriteTile.Int2(first_ci2l, ii));
            }

            doing_first_ci2l = !doing_first_ci2l;
        }
        return result_ci2l;
    }

    /// <summary>
    /// Lists every cell of the inclusive rectangle, x outer and y inner: corners (0,0) to (1,2)
    /// give (0,0),(0,1),(0,2),(1,0),(1,1),(1,2). A max below its min yields an empty list.
    /// </summary>
    public List<Int2> create_Int2arraylist_from_corners(int xmin, int ymin, int xmax, int ymax)
    {
        result_ci2l = new List<SpriteTile.Int2>();

        for (int ix=xmin;ix<=xmax;ix++)
        {
            for (int iy = ymin; iy <= ymax; iy++)
            {
                result_ci2l.Add(new SpriteTile.Int2( ix, iy));
            }
        }
        return result_ci2l;
    }

    /// <summary>
    /// Concatenates the lists in argument order and keeps duplicates.
    /// </summary>
    public List<Int2> merge_Int2lists(params List<Int2>[] lists)
    {
        result_ci2l = new List<Int2>();
        foreach (List<Int2> ci2l in lists)
        {
            foreach (Int2 ci2 in ci2l)
            {
                result_ci2l.Add(ci2);
            }
        }
        return result_ci2l;
    }

    public List<string> create_stringlist(params string[] stringlist)
    {
        result_csl = new List<string>();
        foreach (string ss in stringlist)
        {
            result_csl.Add(ss);
        }
        return result_csl;
    }
    

    public List<bool> create_boollist(params bool[] boollist)
    {
        result_cbl =  new List<bool>();
        foreach (bool bb in boollist)
        {
            result_cbl.Add(bb);
        }
        return result_cbl;
    }
}
