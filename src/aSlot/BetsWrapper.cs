/*
 * Serializable record pairing an integer value with a canBet boolean flag.
 */
using System;
using UnityEngine;

namespace aSlot
{
    [Serializable]
    public class BetsWrapper
    {
        public int value;
        public bool canBet;
    }
}
