using System;
using System.Collections;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// One line of the system status: a description and the rows of a business type that it
    /// counts (those the where clause Criteria selects). A user's own status lines (custom
    /// filters) are kept in the user's profile; the rows are read when first asked for and again
    /// after ExpireList.
    /// </summary>
    [Serializable]
    public class SystemStatusObject
    {
        [NonSerialized]
        private IList _detailList;

        public SystemStatusObject(string statusDescription, Type listType, string criteria)
        {
            StatusDescription = statusDescription;
            ListType = listType;
            Criteria = criteria;
        }

        public string StatusDescription { get; set; }

        /// <summary>The business type the status counts.</summary>
        public Type ListType { get; set; }

        /// <summary>The where clause over ListType (null: every row).</summary>
        public string Criteria { get; set; }

        /// <summary>The rows the status counts.</summary>
        public IList DetailList
        {
            get
            {
                if (_detailList == null && ListType != null)
                    _detailList = ObjectListFactory.GetLookupList(ListType, Criteria ?? string.Empty);
                return _detailList;
            }
        }

        public int Count
        {
            get { return DetailList == null ? 0 : DetailList.Count; }
        }

        /// <summary>Drops the rows read, so the next use reads them again.</summary>
        public void ExpireList()
        {
            _detailList = null;
        }
    }
}
