/*
 * Serializable container for a single list of integer positions.
 */
using System;
using System.Collections.Generic;
[Serializable]
public class LinesWrapper
{
    public List<int> positions;
}
