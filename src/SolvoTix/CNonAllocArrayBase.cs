using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
  public abstract class CNonAllocArrayBase<T>
  {
    public int Count { get; private set; }
    public int MaxLenght { get; private set; }
    public bool IsEmpty => Count == 0;
    public T[] Array => array;

    protected T[] array;

    private int indexOffset;

    public T this[int pIndex]
    {
      get { return array[pIndex + indexOffset]; }
      set { array[pIndex + indexOffset] = value; }
    }

    protected CNonAllocArrayBase(int pSize)
    {
      array = new T[pSize];
      MaxLenght = pSize;
    }

    public abstract void Remove(T pItem, IEqualityComparer<T> pComparer);
    public abstract void RemoveAt(int pIndex);
    public abstract void ClearAndNull();

    /// <summary>
    /// Contains the instance in the collection element? 
    /// </summary>
    /// <param name="pItem">Instance of element to search</param>
    /// <param name="pComparer">Comparer to check equality</param>
    /// <returns>If an instance of the class is contained in the collection.</returns>
    public bool Contains(T pItem, IEqualityComparer<T> pComparer)
    {
      for (int i = 0; i < Count; i++)
      {
        if (pComparer.Equals(this[i], pItem))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Attempt to add an object to the array; when it is full, the array is doubled unless resizing is disabled.
    /// </summary>
    /// <param name="pItem">Instance to add</param>
    /// <returns>Bool - if successfully added or not</returns>
    public bool Add(T pItem, bool pResize = true)
    {
      if (MaxLenght <= Count + indexOffset)
      {
        if (pResize)
        {
          Debug.LogWarning($"Přeteklo pole - musí se resizovat");

          MaxLenght = Math.Max(1, MaxLenght * 2);
          System.Array.Resize(ref array, MaxLenght);
        }
        else
        {
          Debug.LogWarning($"Nedostatek místa v poli - objekt bude discártnut");
          return false;
        }
      }

      this[Count++] = pItem;
      return true;
    }

    public T Pop()
    {
      var element = this[--Count];
      return element;
    }

    public T Peak()
    {
      return this[Count - 1];
    }

    /// <summary>
    /// Pops the first element.
    /// </summary>
    public T Dequeue()
    {
      var value = this[0];
      Count--;
      indexOffset++;
      return value;
    }

    /// <summary>
    /// Clears all array elements. Does not set null values!
    /// </summary>
    public void Clear()
    {
      Count = indexOffset = 0;
    }

    // Reverses the elements in array.
    public void Reverse()
    {
      for (var i = 0; i < Mathf.Ceil(Count / 2f); i++)
      {
        var tempElement = this[i];
        var n = Count - 1 - i;
        this[i] = this[n];
        this[n] = tempElement;
      }
    }

    /// <summary>
    /// Sort the array.
    /// </summary>
    public void Sort(IComparer<T> pComparer)
    {
      System.Array.Sort(array, indexOffset, Count, pComparer);
    }

    /// <summary>
    /// Returns a list with all current members
    /// </summary>
    public List<T> ToList()
    {
      var list = new List<T>(Count);
      for (var i = 0; i < Count; i++)
      {
        list.Add(this[i]);
      }
      return list;
    }
  }
}
