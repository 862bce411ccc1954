/*
 * Orders items by their Sequence value and renumbers them consecutively, and moves one item a step
 * up or down by trading numbers with its neighbour. Every operation sorts a copy of the source
 * with the comparer, writes fresh numbers from the start index into the items themselves, and then
 * adjusts the two affected items. The instance form stores a source, a comparer and a start index
 * and passes them to these static methods.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
    public class ResequenceHelper<T> where T : ISequence
    {
        Comparison<T> _comparer;
        int _nFirstIndex;
        private IList<T> _source;

        private ResequenceHelper(IList<T> source)
            : this(source, DefaultComparer, 1)
        {
        }

        private ResequenceHelper(IList<T> source, Comparison<T> comparer, int nFirstIndex)
        {
            _comparer = comparer;
            _nFirstIndex = nFirstIndex;
            _source = source;
        }

        public void MoveUp(T element)
        {
            MoveUp(_source, element, _nFirstIndex, _comparer);
        }

        public void MoveDown(T element)
        {
            MoveDown(_source, element, _nFirstIndex, _comparer);
        }

        public void Resequence()
        {
            GetSortedList(_source, true, _nFirstIndex, _comparer);
        }

        public static int DefaultComparer(T x, T y)
        {
            if (x.Sequence < y.Sequence)
                return -1;

            if (x.Sequence > y.Sequence)
                return 1;

            return 0;
        }
        public static List<T> GetSortedList(IList<T> source)
        {
            return GetSortedList(source, true);
        }

        public static List<T> GetSortedList(IList<T> source, bool bResequence)
        {
            return GetSortedList(source, bResequence, 1);
        }

        public static List<T> GetSortedList(IList<T> source, bool bResequence, int nStartIndex)
        {
            return GetSortedList(source, bResequence, nStartIndex, DefaultComparer);
        }

        /// <summary>
        /// Sorts a new list, so source keeps its order, but renumbering writes Sequence on the
        /// shared items. For example, sequences 10, 30, 20 with start 1 become 1, 3, 2 in source
        /// order, and the returned list is ordered 1, 2, 3. List.Sort is not stable, so items with
        /// equal Sequence may land in either order.
        /// </summary>
        public static List<T> GetSortedList(IList<T> source, bool bResequence, int nStartIndex, Comparison<T> compare)
        {
            List<T> ret = new List<T>(source);
            ret.Sort(compare);
            if (bResequence)
            {
                Resequence(ret, nStartIndex);
            }
            return ret;
        }

        private static void Resequence(List<T> source, int nStartIndex)
        {
            int nIndex = nStartIndex;
            foreach (T element in source)
            {
                element.Sequence = nIndex++;
            }
        }

        public static void MoveUp(IList<T> source, T element, int nStartIndex)
        {
            MoveUp(source, element, nStartIndex, DefaultComparer);
        }

        /// <summary>
        /// The Sequence &gt; 0 test reads the number before renumbering. After renumbering from
        /// start 1, an item at 3 trades with the item at 2, which becomes 3 while this one becomes
        /// 2; the first item in order is left alone.
        /// </summary>
        public static void MoveUp(IList<T> source, T element, int nStartIndex, Comparison<T> comparer)
        {
            if (element.Sequence > 0)
            {
                List<T> elements = GetSortedList(source, true, nStartIndex, comparer);
                int nElementIndex = elements.IndexOf(element);
                if (nElementIndex > 0)
                {
                    T temp = elements[nElementIndex - 1];
                    temp.Sequence += 1;
                    element.Sequence -= 1;
                }
            }
        }

        public static void MoveDown(IList<T> source, T element, int nStartIndex)
        {
            MoveDown(source, element, nStartIndex, DefaultComparer);
        }

        /// <summary>
        /// Renumbers first, then moves the item only if it is not last. With 3 items from start 1,
        /// an item at 2 trades with the one at 3, while an item at 3 fails the Sequence &lt; 3 test
        /// and nothing changes.
        /// </summary>
        public static void MoveDown(IList<T> source, T element, int nStartIndex, Comparison<T> comparer)
        {
            List<T> elements = GetSortedList(source, true, nStartIndex, comparer);
            if (element.Sequence < source.Count - 1 + nStartIndex)
            {
                int nElementIndex = elements.IndexOf(element);
                if (nElementIndex < source.Count - 1)
                {
                    T temp = elements[nElementIndex + 1];
                    temp.Sequence -= 1;
                    element.Sequence += 1;
                }
            }
        }
    }
}
