using UnityEngine;

/// <summary>
/// The symbol a reel shows at this place: an index into Slot.symbolInfo.
/// </summary>
public class SlotSymbol : MonoBehaviour
{
    public int symbolIndex;
}
