/*
 * Serializable holder for a list of integer counts sized at construction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class FrequencyWrapper
{
    public List<int> freq;
    public FrequencyWrapper(int size)
    {
        freq = new List<int>(size);
        for (int i = 0; i < size; i++)
        {
            // Each of the size entries starts at one; size zero gives an empty list.
            freq.Add(1);
        }
    }

}
