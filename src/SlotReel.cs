using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One reel of a Slot: its symbol objects, top to bottom.
/// </summary>
public class SlotReel : MonoBehaviour
{
    public List<GameObject> symbols = new List<GameObject>();
    public float symbolWidth;
}
