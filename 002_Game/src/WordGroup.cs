/*
 * Collects words in a list and orders them longest first. Sort only works once per instance,
 * because the hasSort flag blocks later calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class WordGroup
{
    private List<string> groupList;

    private bool hasSort = false;

	public WordGroup()
	{
        groupList = new List<string>();
    }

    public void Add(String word)
    {
        groupList.Add(word);
    }

    public void Sort()
    {
        if (hasSort == true)
        {
            return;
        }

        hasSort = true;
        // Longer words sort first. List.Sort is unstable, so words of equal length may end up in
        // any order.
        groupList.Sort(delegate(String left, String right)
        {
            if (left.Length > right.Length)
            {
				return -1;
            }
			else if (left.Length == right.Length)
            {
				return 0;
            }
            else
            {
				return 1;
            }
        }); 
    
    }

    public int Count()
    {
        return groupList.Count;
    }

    public String GetWord(int index)
    {
        return groupList[index];
    }

}
