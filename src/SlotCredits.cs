using System.Collections.Generic;
using aSlot;
using UnityEngine;

/// <summary>
/// The player's credits and bet: lines played times the bet per line.
/// </summary>
public class SlotCredits : MonoBehaviour
{
    public int credits = 100;
    public int linesPlayed = 1;
    public int betPerLine = 1;
    public int lastWin;
    public List<BetsWrapper> bets = new List<BetsWrapper>();

    private Slot slot;

    private void Awake()
    {
        slot = GetComponent<Slot>();
    }

    public int totalCreditsReadout()
    {
        return credits;
    }

    public int totalBet()
    {
        return linesPlayed * betPerLine;
    }

    /// <summary>
    /// One more line, back to one after the last payline; shows that many paylines.
    /// </summary>
    public void incLinesPlayed()
    {
        linesPlayed = linesPlayed % slot.lines.Count + 1;
        slot.refs.lines.displayLines(linesPlayed);
    }

    /// <summary>
    /// The next bet that canBet, back to the first after the last.
    /// </summary>
    public void incBetPerLine()
    {
        List<BetsWrapper> allowed = bets.FindAll(bet => bet.canBet);
        int next = allowed.FindIndex(bet => bet.value == betPerLine) + 1;
        betPerLine = allowed[next % allowed.Count].value;
    }

    public void depositCredits(int amount)
    {
        credits += amount;
    }
}
