/*
 * Struct version of the base array, where removal resets slots to default without shifting items
 * or changing Count.
 */
using System;
using System.Collections.Generic;

namespace SolvoTix
{
  public class CStructNonAllocArray<T> : CNonAllocArrayBase<T> where T : struct
  {
    public CStructNonAllocArray(int pSize) : base(pSize)
    {
    }

    /// <summary>
    /// Only the first match is cleared; Count stays the same, so the cleared slot remains inside
    /// the live range.
    /// </summary>
    public override void Remove(T pItem, IEqualityComparer<T> pComparer)
    {
      for (var i = 0; i < Count; i++)
      {
        if (!pComparer.Equals(this[i], pItem)) continue;
        this[i] = default(T);
        return;
      }
    }

    public override void RemoveAt(int pIndex)
    {
      this[pIndex] = default(T);
    }

    public override void ClearAndNull()
    {
      for (var i = 0; i < Count; i++)
      {
        this[i] = default(T);
      }

      Clear();
    }
  }
}
