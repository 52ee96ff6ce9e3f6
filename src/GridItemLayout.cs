/*
 * Lays items on a grid that fills left to right, then downward: an index's remainder by columns
 * picks the column, its quotient picks the row, and y falls by rowHeight per row. The Apply and
 * Set methods overwrite every layout value from a boxed array, so they should run before positions
 * are read.
 */
using UnityEngine;

public class GridItemLayout : IItemLayout
{
    /// <summary>
    /// Stays Vector2.zero until SetLayoutValues or an Apply method sets it.
    /// </summary>
    private Vector2 itemSize;
    /// <summary>
    /// With the defaults and 7 items, rows = 3 and the result is -130 - 705 - 117 = -952, since
    /// integer halving drops the .5.
    /// </summary>
    public int GetContentHeight(int itemCount)
    {
        int rowCount = Mathf.CeilToInt((float)itemCount / columns);
        return startY - rowHeight * rowCount - rowHeight / 2;
    }
    /// <summary>
    /// A value of zero makes every index / columns below throw.
    /// </summary>
    private int columns = 3;
    private int startY = -130;
    private int rowHeight = 235;
    private int columnWidth = 230;
    private int startX = -230;
    public Vector2 GetItemSize()
    {
        return itemSize;
    }
    public void ApplyLayoutSettings(object[] settings)
    {
        // Elements 0 to 4 must be boxed ints and element 5 a Vector2, or the unboxing cast throws.
        columns = (int)settings[0];
        startY = (int)settings[1];
        rowHeight = (int)settings[2];
        columnWidth = (int)settings[3];
        startX = (int)settings[4];
        itemSize = (Vector2)settings[5];
    }
    public int GetSeventhRowY(int itemCount)
    {
        int rowCount = Mathf.CeilToInt((float)itemCount / columns);
        // Offsets by rowHeight / 7, which is 33 with the defaults.
        return startY - rowHeight * rowCount - rowHeight / 7;
    }
    public Vector2 GetSlotPosition(int index)
    {
        // The row is index / columns, so indexes 0 to 2 sit on startY. With the defaults,
        // index 4 gives row 1: y = -130 - 235 = -365, x = -230 + 230 = 0.
        int y = startY - index / columns * rowHeight;
        int x = startX + index % columns * columnWidth;
        return new Vector2(x, y);
    }
    public Vector2 GetSlotPositionAlt(int index)
    {
        int y = startY - index / columns * rowHeight;
        int x = startX + index % columns * columnWidth;
        return new Vector2(x, y);
    }
    public Vector2 GetItemPosition(int index)
    {
        // Rounding up index + 1 puts index 0 one row below startY, so with the defaults y = -365.
        int y = startY - Mathf.CeilToInt((float)(index + 1) / columns) * rowHeight;
        int x = startX + index % columns * columnWidth;
        return new Vector2(x, y);
    }
    public Vector2 GetBaseOrigin()
    {
        return itemSize;
    }
    public void ApplyCompactSettings(object[] settings)
    {
        // Reads elements 0, 1 and 4 to 7, so the array needs at least eight entries.
        columns = (int)settings[0];
        startY = (int)settings[1];
        rowHeight = (int)settings[4];
        columnWidth = (int)settings[7];
        startX = (int)settings[6];
        itemSize = (Vector2)settings[5];
    }
    public Vector2 GetAnchorOrigin()
    {
        return itemSize;
    }
    public int GetHalfRowY(int itemCount)
    {
        int rowCount = Mathf.CeilToInt((float)itemCount / columns);
        return startY - rowHeight * rowCount - rowHeight / 2;
    }
    public void ApplyWideSettings(object[] settings)
    {
        columns = (int)settings[0];
        startY = (int)settings[1];
        // Unlike ApplyLayoutSettings, row height comes from element 4, and column width and startX
        // come from elements 2 and 3.
        rowHeight = (int)settings[4];
        columnWidth = (int)settings[2];
        startX = (int)settings[3];
        itemSize = (Vector2)settings[5];
    }
    public Vector2 GetSlotPositionBase(int index)
    {
        int y = startY - index / columns * rowHeight;
        int x = startX + index % columns * columnWidth;
        return new Vector2(x, y);
    }
    public Vector2 GetLayoutOrigin()
    {
        return itemSize;
    }
    public Vector2 GetNextSlotPositionAlt(int index)
    {
        int y = startY - Mathf.CeilToInt((float)(index + 1) / columns) * rowHeight;
        int x = startX + index % columns * columnWidth;
        return new Vector2(x, y);
    }
    public void SetLayoutValues(object[] settings)
    {
        columns = (int)settings[0];
        startY = (int)settings[1];
        rowHeight = (int)settings[2];
        columnWidth = (int)settings[3];
        startX = (int)settings[4];
        itemSize = (Vector2)settings[5];
    }
}
