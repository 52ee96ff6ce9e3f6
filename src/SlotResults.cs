using System.Collections.Generic;
using UnityEngine;

public enum SymbolSetType
{
    normal,
    scatter
}

/// <summary>
/// Symbols that pay together; wilds count for a normal set that allows them.
/// </summary>
[System.Serializable]
public class SetsWrapper
{
    public List<int> symbols;
    public SymbolSetType typeofSet;
    public bool allowWilds;
}

/// <summary>
/// What a spin won in all.
/// </summary>
public struct SpinResult
{
    public int totalWon;
    public int winAmount;
}

/// <summary>
/// A win on a payline, or a scatter win (lineNumber -1).
/// </summary>
public class LineResult
{
    public int lineNumber;
    public int matches;
    public int payout;
    public int setIndex;
    public SymbolSetType setType;
    public string setName;
    public string message;
    public List<GameObject> winningSymbols = new List<GameObject>();

    public LineResult(int lineNumber)
    {
        this.lineNumber = lineNumber;
    }
}
