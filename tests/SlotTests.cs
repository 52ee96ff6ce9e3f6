/*
 * Plays the slot machine prefab through taps and direct calls and checks credits, bets, paylines,
 * pay tables and win calculation. Machine starts the prefab and fills every row with a pattern
 * that wins nothing, so each test can set only the rows it cares about. Taps at fixed screen
 * points stand for the GUI buttons, and the assertions show what each one does: 880,1895 adds a
 * line, 980,1895 steps the bet per line, 100,1900 spins or stops, 980,50 adds credits, and 880,50
 * toggles the pay table. Results are read from GUI.LastFrame, the Lines children and the shared
 * Log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlotTests : EngineTest
{
    // The prefab, started, on a board that wins nothing.
    static Slot Machine()
    {
        Slot slot = Scenes.Slot().GetComponent<Slot>();
        Frames(1);
        // Row 1 2 3 1 2 on all five rows never starts a run of three, so no line or scatter pays
        // until a test overwrites a row.
        for (int y = 0; y < 5; y++) Row(slot, y, 1, 2, 3, 1, 2);
        return slot;
    }

    static bool Drawn(string text) { return GUI.LastFrame.Any(d => d.text == text); }

    /// <summary>
    /// Payline objects are named Line0 to Line8, so "Line0" is the first payline.
    /// </summary>
    static bool Shown(Slot slot, string line) { return slot.transform.Find("Lines/" + line).gameObject.activeSelf; }

    // Sets a row of the reels, one symbol index a reel.
    static void Row(Slot slot, int row, params int[] symbols)
    {
        // Reels are indexed by position in symbols, and row picks the symbol slot on each reel.
        for (int r = 0; r < symbols.Length; r++) slot.reels[r].symbols[row].GetComponent<SlotSymbol>().symbolIndex = symbols[r];
    }

    [Fact]
    public void SpinTakesTheBetStopStopsItAndTheLineWinsArePaidAndShown()
    {
        Slot slot = Machine();
        slot.winTime = 0;
        // Only symbol 0 has weight on each reel, so every stop lands on it; the log shows it is
        // cherry.
        foreach (FrequencyWrapper reel in slot.reelFrequencies) reel.freq = new List<int> { 1, 0, 0, 0, 0, 0, 0 };
        // One line tap raises the lines played from 1 to 2 and shows Line0.
        Tap(880, 1895);
        Assert.True(Shown(slot, "Line0"));
        Tap(100, 1900);
        // A spin at 2 lines times 1 per line takes 2 credits, 100 to 98, and hides the paylines.
        Assert.True(Drawn("Stop") && Drawn("Credits: 98"));
        Assert.False(Shown(slot, "Line0"));
        Tap(100, 1900);
        Assert.NotEqual(SlotState.spinning, slot.state);
        // Both played lines hold five cherries paying 20 each, so the total is 40, and credits end
        // at 98 + 40 = 138.
        RunUntil(() => Drawn("Total Won: 40"));
        Assert.True(Drawn("0"));
        Frames(1);
        Assert.True(Drawn("1"));
        RunUntil(() => slot.state == SlotState.ready);
        Assert.True(Drawn("Credits: 138"));
        Assert.Contains("5 CHERRY ON LINE 2 PAYS 20", Log);
    }

    [Fact]
    public void TooFewCreditsDoNotSpinAndAreLogged()
    {
        Slot slot = Machine();
        slot.refs.credits.credits = 0;
        Tap(100, 1900);
        Assert.Equal(SlotState.ready, slot.state);
        Assert.Contains("[Slot] Not enough credits for a bet of 1", Log);
    }

    [Fact]
    public void LinesAndBetCycleTheTotalBetFollowsAndGetCreditsAdds100()
    {
        Slot slot = Machine();
        Tap(880, 1895);
        Tap(880, 1895);
        Assert.True(Drawn("Lines Played: 3"));
        Assert.True(Shown(slot, "Line2") && !Shown(slot, "Line3"));
        // The bet steps three times to reach 20 per line, so the total is 3 lines × 20 = 60; a
        // fourth step wraps back to 1.
        for (int i = 0; i < 3; i++) Tap(980, 1895);
        Assert.True(Drawn("Bet Per Line: 20") && Drawn("Total Bet: 60"));
        Tap(980, 1895);
        Assert.True(Drawn("Bet Per Line: 1"));
        // From 3 lines, seven more taps pass the ninth line and wrap to 1, leaving only Line0
        // shown.
        for (int i = 0; i < 7; i++) Tap(880, 1895);
        Assert.True(Drawn("Lines Played: 1") && Drawn("Total Bet: 1"));
        Assert.False(Shown(slot, "Line1"));
        Tap(980, 50);
        Assert.True(Drawn("Credits: 200"));
    }

    [Fact]
    public void ShowPaysListsEachSetsNameAndPaysAndHidePaysClosesThem()
    {
        Machine();
        Tap(880, 50);
        string labels = string.Join(" ", GUI.LastFrame.Where(d => d.kind == "label").Select(d => d.text));
        // Each set lists its name, then each count with its pay, with "-" where that count pays
        // nothing: one cherry pays nothing and five pay 20.
        Assert.Contains("Cherry 1 - 2 2 3 5 4 10 5 20 Lemon - - 5 10 25", labels);
        Assert.Contains("Star - 2 5 20 100", labels);
        Assert.True(Drawn("Pays") && Drawn("Hide Pays"));
        Tap(880, 50);
        Assert.False(Drawn("Pays") || Drawn("Cherry"));
    }

    [Fact]
    public void PaylinesAreBuiltHiddenFromTheReelsAndShownByDisplayLines()
    {
        Slot slot = Machine();
        Transform lines = slot.transform.Find("Lines");
        // There is one child a payline, and all start hidden.
        Assert.Equal(9, lines.childCount);
        Assert.DoesNotContain(lines.Cast<Transform>(), l => l.gameObject.activeSelf);
        // Line 4 runs over rows 1 2 3 2 1, from a symbol width before reel 0 to one after reel 4.
        Vector3[] points = lines.Find("Line3/Line_3").GetComponent<LineRenderer>().positions;
        Assert.Equal(new[] { -1.2, 0, 1.2, 2.4, 3.6, 4.8, 6 }, points.Select(p => System.Math.Round(p.x, 3)));
        Assert.Equal(new[] { -1f, -1, -2, -3, -2, -1, -1 }, points.Select(p => p.y));
        slot.refs.lines.displayLines(2);
        Assert.True(Shown(slot, "Line1") && !Shown(slot, "Line2"));
        slot.refs.lines.hideLines();
        Assert.False(Shown(slot, "Line0"));
    }

    [Fact]
    public void TheSpinSceneTurnsTheGuiOffAndItsButtonSpinsAndStops()
    {
        Scenes.Spin();
        Frames(1);
        Slot slot = PlayerLoop.Find("5ReelSlot2D(Clone)").GetComponent<Slot>();
        // In this scene the IMGUI panel is off, so the canvas button is the only control and
        // nothing is drawn.
        Assert.False(slot.GetComponent<SlotSimpleGUI>().enabled);
        Assert.Empty(GUI.LastFrame);
        Button spin = PlayerLoop.Find("Canvas/Spin").GetComponent<Button>();
        spin.onClick.Invoke();
        Assert.Equal(SlotState.spinning, slot.state);
        // The first click spins and takes the one-credit bet; the second stops it, and a frame
        // later the reels are snapping.
        Assert.Equal(99, slot.refs.credits.credits);
        spin.onClick.Invoke();
        Frames(1);
        Assert.Equal(SlotState.snapping, slot.state);
    }

    [Theory]
    [InlineData(0, "ERROR: To award pays, you must have at least one symbol set (create in Symbol Sets Setup).")]
    [InlineData(1, "ERROR: You must define at least 1 payline in Payline Setup")]
    [InlineData(2, "ERROR: You must define at least 1 payline in Payline Setup")]
    public void NoSetsNoPaylinesOrLinesPlayedPastThemReportTheirErrorsAndPayNothing(int fault, string message)
    {
        Slot slot = Scenes.Slot().GetComponent<Slot>();
        if (fault == 0) slot.symbolSets.Clear();
        if (fault == 1) slot.lines.Clear();
        // Case 2 keeps the sets and paylines but plays 10 lines, past the 9 defined.
        slot.refs.credits.linesPlayed = fault == 2 ? 10 : 1;
        slot.spinTime = 0;
        // A zero spin time and single-symbol reels make the spin end at once, so the run reaches
        // the error quickly.
        foreach (FrequencyWrapper reel in slot.reelFrequencies) reel.freq = new List<int> { 1, 0, 0, 0, 0, 0, 0 };
        Frames(1);
        Tap(100, 1900);
        RunUntil(() => slot.state == SlotState.ready);
        Assert.Contains(message, Log);
        Assert.Equal(0, slot.refs.credits.lastWin);
    }

    [Theory]
    [InlineData(new[] { 5, 5, 5, 0, 0 }, true, 1, "3 WILD ON LINE 1 PAYS 50")]
    [InlineData(new[] { 5, 0, 0, 1, 1 }, true, 2, "3 CHERRY ON LINE 1 PAYS 10")]
    [InlineData(new[] { 5, 0, 0, 1, 1 }, false, 1, null)]
    public void ALinePaysItsBestSetWithWildsWhereAllowedTimesTheBetPerLine(int[] line, bool wilds, int bet, string win)
    {
        Slot slot = Machine();
        Row(slot, 2, line);
        slot.symbolSets[0].allowWilds = wilds;
        slot.refs.credits.betPerLine = bet;
        slot.refs.compute.calculateAllLinesWins();
        // With wilds, 5 5 5 0 0 could count as five cherries paying 20, but three wilds pay 50, so
        // the better set wins. In 5 0 0 1 1 the wild joins two cherries for 3 × 5 at bet 2 = 10.
        // Without wilds, the same row pays nothing.
        Assert.Equal(win, slot.refs.compute.lineResultData.Select(w => w.message).SingleOrDefault());
    }

    [Theory]
    [InlineData(new[] { 6, 6, 6 }, new int[0], "3 STAR SCATTER PAYS 10", 10)]
    [InlineData(new[] { 6, 6, 6, 6, 6 }, new[] { 6 }, "ERROR: You must clamp scatter symbols.  See notification area for more info.", 0)]
    public void VisibleScattersPayTimesTheBetPerLineUpToTheirPays(int[] row1, int[] row3, string message, int won)
    {
        Slot slot = Machine();
        slot.refs.credits.betPerLine = 2;
        // Stars fill rows 0 and 4, but only stars in rows 1 to 3 are counted.
        Row(slot, 0, 6, 6, 6, 6, 6);
        Row(slot, 4, 6, 6, 6, 6, 6);
        Row(slot, 1, row1);
        Row(slot, 3, row3);
        // Three visible stars pay 5 × bet 2 = 10. Six visible stars exceed the five the pay table
        // covers, so the error is logged and nothing is won.
        Assert.Equal(won, slot.refs.compute.calculateAllLinesWins().totalWon);
        Assert.Contains(message, Log);
    }
}
