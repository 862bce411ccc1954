/*
 * Builds a fixed list of batch transaction codes and their descriptions in code, with no database
 * read. GetList fetches it once through the CSLA data portal and caches it in a static field. The
 * fetch unlocks the list, adds twelve code/description pairs and locks it again.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class BatchTransCodeList : Csla.NameValueListBase<string, string>
    {
        /// <summary>
        /// Shared by every caller and never cleared here, so the first fetched list is reused for
        /// the rest of the process.
        /// </summary>
        private static BatchTransCodeList _list;

        public static BatchTransCodeList GetList()
        {
            if (_list == null)
                _list = Csla.DataPortal.Fetch<BatchTransCodeList>(string.Empty);

            return _list;
        }

        /// <summary>
        /// RunLocal keeps the fetch on the calling machine, which fits because every item is a
        /// constant in this method.
        /// </summary>
        [Csla.RunLocalAttribute]
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Change events and the read-only flag are switched off while items are added; the
                // finally block turns both back on even if an add throws.
                this.RaiseListChangedEvents = false;
                base.IsReadOnly = false;
                AddItem("BULK", "Bulk Issue");
                AddItem("COUNT", "Inventory Accuracy Count");
                AddItem("ISSUE", "Issue Item");
                AddItem("RETCA", "Return To Calibration");
                AddItem("RETNE", "Return New");
                AddItem("RETRP", "Return To Repair");
                AddItem("RETRE", "Return To Rework");
                AddItem("RETSC", "Return To Scrap");
                AddItem("RETUR", "Return To Crib");
                AddItem("RETUN", "Return Unusable");
                AddItem("TRACK", "Transfer Tracking");
                AddItem("TRANS", "Transfer");
            }
            finally
            {
                this.RaiseListChangedEvents = true;
                base.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Wraps a key and value in a NameValuePair before adding it, so the fetch can list the
        /// codes as plain string pairs.
        /// </summary>
        protected void AddItem(string key, string value)
        {
            Add(new Csla.NameValueListBase<string, string>.NameValuePair(key, value));
        }
    }
}
