using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
    // Use this interface if you simply need to implement for mathching and notification.
    public interface IListMergeEngine<L, R, K>
    {
        IEnumerable<L> LeftList { get; }
        IEnumerable<R> RightList { get; }
         
        /// <summary>
        /// Both getters return the same key type K, so each left item can be paired with a right
        /// item by key.
        /// </summary>
        K GetLeftItemKey(L leftItem);
        K GetRightItemKey(R rightItem);
        void UnmatchedLeftItem(L leftItem);
        void UnmatchedRightItem(R rightITem);
        void MatchedItems(L leftItem, R rightItem);
    }    
}
