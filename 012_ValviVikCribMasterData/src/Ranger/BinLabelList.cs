/*
 * Holds a list of BinLabel objects that is saved through the WOR mapper and carries a nullable
 * batch id. Create(n) builds the list with n new labels. OnSave stores the current date in
 * _dateSaved. SaveObject copies that date onto each label it is given and passes the label, the
 * transaction and this list to TRANS.UpdateAndSetBatchId.
 */
using System;
using System.Collections.Generic;

using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Ranger
{
    /// <summary>
    /// Summary description for BinLabelLogList.
    /// Basically, duplicated it into class List Of bin labels
    /// </summary>
    [Serializable]
    public class BinLabelList : WORMapperBusinessListBase<BinLabel>, IBatchId
    {
        protected BinLabelList() { }

        /// <summary>
        /// Set once in OnSave and copied onto every label saved afterwards, so all those labels
        /// carry the same date instead of each reading the clock on its own.
        /// </summary>
        private DateTime _dateSaved;
        private int? _BatchId;

        #region "Business Methods"

        public static BinLabelList Create()
        {
            // Create(0) runs no loop iterations, so this returns an empty list.
            return Create(0);
        }

        /// <summary>
        /// Creates <paramref name="nLabels"/> BinLabels for this BinLabelList
        /// </summary>
        /// <param name="nLabels">number of labels to create</param>
        public static BinLabelList Create(int nLabels)
        {
            BinLabelList list = new BinLabelList();
            // A zero or negative nLabels skips the loop and yields an empty list.
            for (int i = 0; i < nLabels; i++)
            {
                list.Add(BinLabel.Create());
            }
            return list;
        }
        
        public int? BatchId
        {
            get { return _BatchId; }
            set { _BatchId = value; }
        }


        #endregion

        protected override void OnSave(Csla.WORMapper.TransactionContext transaction)
        {
            _dateSaved = Csla.WORMapper.Util.DateTimeHelper.CurrentDate;
        }

        protected override void SaveObject(Csla.WORMapper.TransactionContext transaction, BinLabel businessObject)
        {
            // Labels saved before OnSave has run get DateTime's default value, because _dateSaved
            // has not been assigned yet.
            businessObject.DateOfRun = _dateSaved;
            TRANS.UpdateAndSetBatchId(transaction, businessObject, this);
        }

    }
}
