/*
 * Serializable container for an integer pays list and a boolean anticipate list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PaysWrapper
{
    public List<int> pays;
    public List<bool> anticipate;
}
