using System;
using System.Collections.Generic;
using UnityEngine;

public enum SlotState
{
    ready,
    spinning,
    snapping,
    playingwins
}

[Serializable]
public class SymbolInfo
{
    public string name;
    public bool isWild;
}

/// <summary>
/// The slot's parts on the same object, and the win being shown.
/// </summary>
public class SlotRefs
{
    public SlotCredits credits;
    public SlotCompute compute;
    public SlotLines lines;
    public SlotWinLines winLines = new SlotWinLines();
}

public class SlotWinLines
{
    public LineResult currentWin;
}

/// <summary>
/// A reel slot machine. Awake builds numberOfReels reels of reelHeight symbols, picked by each
/// reel's frequencies; reelIndent rows at the top and bottom of a reel are out of view. A spin
/// takes the total bet, runs for spinTime or until stopped, then SlotCompute's wins are paid and
/// shown one after another for winTime each.
/// </summary>
public class Slot : MonoBehaviour
{
    public int numberOfReels = 5;
    public int reelHeight = 5;
    public int reelIndent = 1;
    public float symbolWidth = 1f;
    public float symbolHeight = 1f;
    public float spinTime = 2f;
    public float winTime = 1f;
    public List<SymbolInfo> symbolInfo = new List<SymbolInfo>();
    public List<FrequencyWrapper> reelFrequencies = new List<FrequencyWrapper>();
    public List<SetsWrapper> symbolSets = new List<SetsWrapper>();
    public List<string> symbolSetNames = new List<string>();
    public List<PaysWrapper> setPays = new List<PaysWrapper>();
    public List<LinesWrapper> lines = new List<LinesWrapper>();

    [HideInInspector] public List<SlotReel> reels = new List<SlotReel>();
    [HideInInspector] public SlotState state = SlotState.ready;
    [HideInInspector] public SlotRefs refs = new SlotRefs();

    private float stopTime;
    private float nextWinTime;
    private int winIndex;

    private void Awake()
    {
        refs.credits = GetComponent<SlotCredits>();
        refs.compute = GetComponent<SlotCompute>();
        refs.lines = GetComponent<SlotLines>();

        for (int r = 0; r < numberOfReels; r++)
        {
            if (reelFrequencies.Count <= r)
                reelFrequencies.Add(new FrequencyWrapper(symbolInfo.Count));

            GameObject reelObject = new GameObject("Reel" + r);
            reelObject.transform.parent = transform;
            reelObject.transform.localPosition = new Vector3(r * symbolWidth, 0, 0);
            SlotReel reel = reelObject.AddComponent<SlotReel>();
            reel.symbolWidth = symbolWidth;

            for (int y = 0; y < reelHeight; y++)
            {
                GameObject symbol = new GameObject("Symbol" + y);
                symbol.transform.parent = reelObject.transform;
                symbol.transform.localPosition = new Vector3(0, -y * symbolHeight, 0);
                symbol.AddComponent<SlotSymbol>().symbolIndex = RandomSymbol(r);
                reel.symbols.Add(symbol);
            }
            reels.Add(reel);
        }
    }

    /// <summary>
    /// Spins from ready or while wins play; while spinning, stops the reels. Both the slot's own
    /// GUI and an outside uGUI button (fromUI) call it the same way.
    /// </summary>
    public void spin(bool fromUI)
    {
        if (state == SlotState.spinning)
        {
            stopTime = Time.time;
            return;
        }
        if (state != SlotState.ready && state != SlotState.playingwins)
            return;
        if (refs.credits.totalCreditsReadout() < refs.credits.totalBet())
        {
            Debug.Log("[Slot] Not enough credits for a bet of " + refs.credits.totalBet());
            return;
        }

        refs.credits.credits -= refs.credits.totalBet();
        refs.winLines.currentWin = null;
        refs.lines.hideLines();
        stopTime = Time.time + spinTime;
        state = SlotState.spinning;
    }

    public void ReturnError(string message)
    {
        Debug.LogError(message);
    }

    public void OnWinningLine(LineResult result)
    {
        Debug.Log(result.message);
    }

    private void Update()
    {
        switch (state)
        {
            case SlotState.spinning:
                for (int r = 0; r < reels.Count; r++)
                    foreach (GameObject symbol in reels[r].symbols)
                        symbol.GetComponent<SlotSymbol>().symbolIndex = RandomSymbol(r);
                if (Time.time >= stopTime)
                    state = SlotState.snapping;
                break;
            case SlotState.snapping:
                SpinResult result = refs.compute.calculateAllLinesWins();
                refs.credits.lastWin = result.totalWon;
                refs.credits.depositCredits(result.totalWon);
                winIndex = 0;
                nextWinTime = Time.time;
                state = refs.compute.lineResultData.Count > 0 ? SlotState.playingwins : SlotState.ready;
                break;
            case SlotState.playingwins:
                if (Time.time < nextWinTime)
                    break;
                if (winIndex == refs.compute.lineResultData.Count)
                {
                    refs.winLines.currentWin = null;
                    state = SlotState.ready;
                    break;
                }
                refs.winLines.currentWin = refs.compute.lineResultData[winIndex++];
                nextWinTime = Time.time + winTime;
                break;
        }
    }

    /// <summary>
    /// A symbol index drawn with the reel's frequencies as weights.
    /// </summary>
    private int RandomSymbol(int reel)
    {
        List<int> weights = reelFrequencies[reel].freq;
        int total = 0;
        foreach (int weight in weights)
            total += weight;
        int pick = UnityEngine.Random.Range(0, total);
        for (int i = 0; i < weights.Count; i++)
        {
            pick -= weights[i];
            if (pick < 0)
                return i;
        }
        return 0;
    }
}
