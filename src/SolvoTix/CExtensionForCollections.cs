/*
 * Extension methods that pick a random element from lists, collections, arrays of several shapes
 * and dictionaries, plus a formatter for a stack's contents. Each picker rejects null, and then
 * draws indices with UnityEngine.Random.Range, whose integer form includes the minimum and
 * excludes the maximum. The no-range overloads forward to a range overload with bounds 0 and
 * Count, and the dictionary pickers reuse the collection picker on Keys or Values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace SolvoTix {
    public static class CExtensionForCollections {

        #region List
        /// <summary>
        /// Rejects an empty list, then covers every index 0 to Count-1 through the range overload.
        /// </summary>
        public static T RandomValue<T>(this IList<T> pList) {
            if (pList == null)
                throw new ArgumentNullException("pList");
            if (pList.Count == 0)
                throw new Exception("Collection is empty");

            return pList.RandomValue(0, pList.Count);
        }

        /// <summary>
        /// pMax is exclusive: with pMin 2 and pMax 5 the result is element 2, 3 or 4. Only pMax
        /// &lt;= pMin is checked here, so callers must keep pMax at or below Count.
        /// </summary>
        public static T RandomValue<T>(this IList<T> pArray, int pMin, int pMax) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pMax <= pMin)
                throw new Exception("Max (" + pMax + ") is larger or equal to Min (" + pMin + ")");

            return pArray[UnityEngine.Random.Range(pMin, pMax)];
        }

        #endregion List

        #region Collection

        /// <summary>
        /// ElementAt takes the element at the drawn position in enumeration order, so collections
        /// without an indexer work too.
        /// </summary>
        public static T RandomValue<T>(this ICollection<T> pCollection) {
            if (pCollection == null)
                throw new ArgumentNullException("pCollection");
            if (pCollection.Count == 0)
                throw new Exception("Collection is empty");

            return pCollection.ElementAt(UnityEngine.Random.Range(0, pCollection.Count));
        }

        /// <summary>
        /// Same half-open range rule as the list version. Positions count in enumeration order.
        /// </summary>
        public static T RandomValue<T>(this ICollection<T> pCollection, int pMin, int pMax) {
            if (pCollection == null)
                throw new ArgumentNullException("pCollection");
            if (pMax <= pMin)
                throw new Exception("Max (" + pMax + ") is larger or equal to Min (" + pMin + ")");

            return pCollection.ElementAt(UnityEngine.Random.Range(pMin, pMax));
        }

        #endregion Collection

        #region Array

        /// <summary>
        /// Each dimension gets its own independent index, so each of the six cells of a 2×3 array
        /// comes back with chance 1/6.
        /// </summary>
        public static object RandomValue(this Array pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");

            // Ranks 1 to 3 call the fixed-arity GetValue overloads. The default branch builds an
            // index array for any higher rank.
            switch (pArray.Rank) {
                case 1:
                    return pArray.GetValue(UnityEngine.Random.Range(0, pArray.GetLength(0)));
                case 2:
                    return pArray.GetValue(UnityEngine.Random.Range(0, pArray.GetLength(0)), UnityEngine.Random.Range(0, pArray.GetLength(1)));
                case 3:
                    return pArray.GetValue(UnityEngine.Random.Range(0, pArray.GetLength(0)), UnityEngine.Random.Range(0, pArray.GetLength(1)), UnityEngine.Random.Range(0, pArray.GetLength(2)));
                default:
                    int[] index = new int[pArray.Rank];
                    for (int cycle = 0; cycle < pArray.Rank; cycle++) {
                        index[cycle] = UnityEngine.Random.Range(0, pArray.GetLength(cycle));
                    }
                    return pArray.GetValue(index);
            }
        }

        /// <summary>
        /// Draws one index and reads it with GetValue(int), which addresses one-dimensional arrays.
        /// </summary>
        public static object RandomValue(this Array pArray, int pMin, int pMax) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pMax <= pMin)
                throw new Exception("Max (" + pMax + ") is larger or equal to Min (" + pMin + ")");

            return pArray.GetValue(UnityEngine.Random.Range(pMin, pMax));
        }

        public static T RandomValue<T>(this T[] pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pArray.GetLength(0) == 0)
                throw new Exception("Collection is empty");

            return pArray.RandomValue(0, pArray.Length);
        }

        public static T RandomValue<T>(this T[] pArray, int pMin, int pMax) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pMax <= pMin)
                throw new Exception("Max (" + pMax + ") is larger or equal to Min (" + pMin + ")");

            return pArray[UnityEngine.Random.Range(pMin, pMax)];
        }

        /// <summary>
        /// Picks a row first and then an element in that row, so elements of short rows come up
        /// more often. With rows of length 1 and 3, the lone element comes back half the time and
        /// each of the others one time in six.
        /// </summary>
        public static T RandomValue<T>(this T[][] pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pArray.Length == 0)
                throw new Exception("Collection is empty");

            T[] row = pArray[UnityEngine.Random.Range(0, pArray.Length)];
            return row[UnityEngine.Random.Range(0, row.Length)];
        }

        public static T RandomValue<T>(this T[,] pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            // The product is zero when any dimension is zero, which leaves no cell to pick.
            if ((pArray.GetLength(0) * pArray.GetLength(1)) == 0)
                throw new Exception("Collection is empty");

            return pArray[UnityEngine.Random.Range(0, pArray.GetLength(0)), UnityEngine.Random.Range(0, pArray.GetLength(1))];
        }

        /// <summary>
        /// Draws a plane, then a row, then an element, so the odds depend on the sizes of the inner
        /// arrays, as in the two-level version.
        /// </summary>
        public static T RandomValue<T>(this T[][][] pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pArray.Length == 0)
                throw new Exception("Collection is empty");

            T[][] plane = pArray[UnityEngine.Random.Range(0, pArray.Length)];
            T[] row = plane[UnityEngine.Random.Range(0, plane.Length)];
            return row[UnityEngine.Random.Range(0, row.Length)];
        }

        public static T RandomValue<T>(this T[,,] pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if ((pArray.GetLength(0) * pArray.GetLength(1) * pArray.GetLength(2)) == 0)
                throw new Exception("Collection is empty");

            return pArray[UnityEngine.Random.Range(0, pArray.GetLength(0)), UnityEngine.Random.Range(0, pArray.GetLength(1)), UnityEngine.Random.Range(0, pArray.GetLength(2))];
        }

        #endregion Array

        #region Dictionary

        public static TKey RandomKey<TKey, TValue>(this IDictionary<TKey, TValue> pDictionary) {
            if (pDictionary == null)
                throw new ArgumentNullException("pDictionary");
            if (pDictionary.Count == 0)
                throw new Exception("Collection is empty");

            return pDictionary.Keys.RandomValue(0, pDictionary.Count);
        }

        /// <summary>
        /// The draw here is independent of any RandomKey call, so a key and a value picked
        /// separately need not belong to the same entry.
        /// </summary>
        public static TValue RandomValue<TKey, TValue>(this IDictionary<TKey, TValue> pDictionary) {
            if (pDictionary == null)
                throw new ArgumentNullException("pDictionary");
            if (pDictionary.Count == 0)
                throw new Exception("Collection is empty");

            return pDictionary.Values.RandomValue(0, pDictionary.Count);
        }

        public static TValue RandomValue<TKey, TValue>(this Dictionary<TKey, TValue>.ValueCollection pArray) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pArray.Count == 0)
                throw new Exception("Collection is empty");

            return pArray.RandomValue(0, pArray.Count);
        }

        public static TValue RandomValue<TKey, TValue>(this Dictionary<TKey, TValue>.ValueCollection pArray, int pMin, int pMax) {
            if (pArray == null)
                throw new ArgumentNullException("pArray");
            if (pMax <= pMin)
                throw new Exception("Max (" + pMax + ") is larger or equal to Min (" + pMin + ")");

            return pArray.ElementAt(UnityEngine.Random.Range(pMin, pMax));
        }

        #endregion Dictionary

        /// <summary>
        /// Ziskani obsahu stacku
        /// </summary>
        /// <param name="pSeparator">Oddelovac</param>
        public static string GetContent<T>(this Stack<T> pStack, string pSeparator = ", ") {
            // Count only sets the builder's initial capacity.
            StringBuilder returnValue = new StringBuilder(pStack.Count);

            // Moving everything to a second stack inverts the order, so the original bottom ends
            // up on top of reversedStack.
            Stack<T> reversedStack = new Stack<T>();
            while (pStack.Count > 0)
                reversedStack.Push(pStack.Pop());

            // Popping reversedStack yields items from bottom to top. Each item is appended and
            // then pushed back onto pStack, which restores the original order. One item is left
            // over so that no separator follows the last one.
            while (reversedStack.Count > 1) {
                var value = reversedStack.Pop();
                returnValue.Append(value);
                returnValue.Append(pSeparator);
                pStack.Push(value);
            }
            // The remaining item is the original top: a stack pushed 1, 2, 3 gives "1, 2, 3
            // (top)", and an empty stack gives an empty string.
            if (reversedStack.Count > 0) {
                var value = reversedStack.Pop();
                returnValue.Append(value);
                returnValue.Append(" (top)");
                pStack.Push(value);
            }

            return returnValue.ToString();
        }
    }
}
