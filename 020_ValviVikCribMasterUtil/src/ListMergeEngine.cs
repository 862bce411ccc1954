using System;
using System.Collections.Generic;
using System.Linq;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Walks two lists sorted by the same key in step, as a sorted merge: each pair of items that
    /// Compare finds equal goes to MatchedItem, an item found on one side only to UnmatchedLeftItem or
    /// UnmatchedRightItem. Each of these returns which list(s) to move forward.
    /// </summary>
    public abstract class ListMergeEngine<L, R>
    {
        [Flags]
        public enum AdvanceFlag
        {
            AdvanceLeft = 1,
            AdvanceRight = 2,
            AdvanceBoth = AdvanceLeft | AdvanceRight,
            // The names that the merge engines of 003, 005, 012 and 019 use for the same steps.
            AdvanceLeftOnly = AdvanceLeft,
            AdvanceRightOnly = AdvanceRight,
            Right = AdvanceRight,
            Both = AdvanceBoth,
            BothLists = AdvanceBoth,
            BothAdvance = AdvanceBoth,
            advAll = AdvanceBoth,
            ADVANCE_BOTH = AdvanceBoth
        }

        protected abstract IEnumerable<L> GetLeftList();

        protected abstract IEnumerable<R> GetRightList();

        /// <summary>
        /// Negative when the left item sorts before the right one, 0 when they match.
        /// </summary>
        protected abstract int Compare(L leftItem, R rightItem);

        protected virtual AdvanceFlag MatchedItem(L leftItem, R rightItem)
        {
            return AdvanceFlag.AdvanceBoth;
        }

        protected virtual AdvanceFlag UnmatchedLeftItem(L leftItem)
        {
            return AdvanceFlag.AdvanceLeft;
        }

        protected virtual AdvanceFlag UnmatchedRightItem(R rightItem)
        {
            return AdvanceFlag.AdvanceRight;
        }

        public virtual void DoMerge()
        {
            using (IEnumerator<L> left = (GetLeftList() ?? Enumerable.Empty<L>()).GetEnumerator())
            using (IEnumerator<R> right = (GetRightList() ?? Enumerable.Empty<R>()).GetEnumerator())
            {
                bool hasLeft = left.MoveNext();
                bool hasRight = right.MoveNext();
                while (hasLeft || hasRight)
                {
                    AdvanceFlag flag;
                    if (!hasRight)
                    {
                        // Once one list is used up, the other side can only move itself forward.
                        UnmatchedLeftItem(left.Current);
                        flag = AdvanceFlag.AdvanceLeft;
                    }
                    else if (!hasLeft)
                    {
                        UnmatchedRightItem(right.Current);
                        flag = AdvanceFlag.AdvanceRight;
                    }
                    else
                    {
                        int cmp = Compare(left.Current, right.Current);
                        if (cmp == 0)
                            flag = MatchedItem(left.Current, right.Current);
                        else if (cmp < 0)
                            flag = UnmatchedLeftItem(left.Current);
                        else
                            flag = UnmatchedRightItem(right.Current);
                    }
                    if ((flag & AdvanceFlag.AdvanceLeft) != 0)
                        hasLeft = left.MoveNext();
                    if ((flag & AdvanceFlag.AdvanceRight) != 0)
                        hasRight = right.MoveNext();
                }
            }
        }
    }

    /// <summary>
    /// A ListMergeEngine over two given lists and a comparison, with an optional action for matched
    /// pairs.
    /// </summary>
    public class SimpleMergeEngine<L, R> : ListMergeEngine<L, R>
    {
        private Func<L, R, int> _compare;
        private Action<L, R> _matched;

        public IEnumerable<L> LeftList { get; set; }

        public IEnumerable<R> RightList { get; set; }

        public static T CreateMergeEngine<T>(IEnumerable<L> leftList, IEnumerable<R> rightList,
            Func<L, R, int> compare, Action<L, R> matched = null) where T : SimpleMergeEngine<L, R>, new()
        {
            T engine = new T();
            engine.LeftList = leftList;
            engine.RightList = rightList;
            engine._compare = compare;
            engine._matched = matched;
            return engine;
        }

        public static void DoMerge(IEnumerable<L> leftList, IEnumerable<R> rightList,
            Func<L, R, int> compare, Action<L, R> matched)
        {
            CreateMergeEngine<SimpleMergeEngine<L, R>>(leftList, rightList, compare, matched).DoMerge();
        }

        protected override IEnumerable<L> GetLeftList()
        {
            return LeftList;
        }

        protected override IEnumerable<R> GetRightList()
        {
            return RightList;
        }

        protected override int Compare(L leftItem, R rightItem)
        {
            return _compare(leftItem, rightItem);
        }

        protected override AdvanceFlag MatchedItem(L leftItem, R rightItem)
        {
            if (_matched != null)
                _matched(leftItem, rightItem);
            return base.MatchedItem(leftItem, rightItem);
        }
    }
}
