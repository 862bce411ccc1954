using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace ValviVik.CribMaster.UI 
{
    // GridColumnSortInfo does not support serialization, so this class acts as a proxy for it.
    [Serializable]
    public sealed class ColumnSortInfo
    {
        /// <summary>
        /// Plain serializable copy of one grid sort entry, keeping only the field name and
        /// direction so it can be stored.
        /// </summary>
        public ColumnSortInfo(string fieldName, ColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }
        public string FieldName { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }
}
