/*
 * Comparer base whose two compared values share the single type T.
 */
using System;

namespace UnityTest
{
    [Serializable]
    public abstract class ComparerBaseGeneric<T> : ComparerBaseGeneric<T, T>
    {
    }
}
