/*
 * Builds an int-keyed list with one entry per transfer batch in the transfers table. Each entry is
 * labelled with the batch id, its transfer count and the earliest order date. Callers can narrow
 * the rows by setting the static FilterProvider, whose filter is ANDed onto the base condition.
 * GetList runs a new local fetch through the data portal on every call.
 */
using System;
using Csla;
using System.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using System.Text;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Properties;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class TransferGroupList : Csla.NameValueListBase<int, string>
    {
        /// <summary>
        /// Static, so one provider is shared by every fetch in the process; while it is null only
        /// the non-null batch id condition applies.
        /// </summary>
        public static System.Func<SQLFilterBuilder> FilterProvider;

        public static void AppendFilter(SQLFilterBuilder filter)
        {
            if (FilterProvider != null)
            {
                filter.AppendWhereSQL("AND", FilterProvider());
            }
        }

        #region Factory Methods

        [Csla.RunLocalAttribute]
        protected override void DataPortal_Fetch(object criteria)
        {
            AddItems();
        }
        public static TransferGroupList GetList()
        {
            return Csla.DataPortal.Fetch<TransferGroupList>(null);
        }
        #endregion

        #region Business Methods
        protected void AddItems()
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Starts with rows that belong to a batch, so transfers with no batch id never produce
            // an entry.
            SQLFilterBuilder filter = new SQLFilterBuilder();
            filter.Append("transferbatchID is not null");
            AppendFilter(filter);

            int id, numTransfers;
            StringBuilder sb;
            DateTime transferDate;

            // Grouping by batch id gives each row the id, its transfer count and the earliest
            // dateordered; for example, three transfers in batch 7 yield 7, 3 and the oldest date.
            foreach (DataRow row in SQLCommand<DataTable, SQLCommandDataTable>.Execute
                ("select transferbatchid, count(*), min(dateordered) from transfers where " + filter.ToString() + " group by transferbatchid").Rows)
            {
                id = Convert.ToInt32(row[0]);
                numTransfers = Convert.ToInt32(row[1]);
                sb = new StringBuilder();
                sb.AppendFormat(Resource.IDS_0_1_TRANSFERS, id, numTransfers);
                
                // min returns null when every dateordered in the group is null, and then the date
                // suffix is left off the label.
                if (row[2] != DBNull.Value)
                {
                    transferDate = Convert.ToDateTime(row[2]);              
                    sb.AppendFormat(", {0}", transferDate.ToShortDateString());
                }
                Add(new NameValuePair(id, sb.ToString()));
            }

            this.RaiseListChangedEvents = true;
            IsReadOnly = true;
        }
        #endregion
    }
}
