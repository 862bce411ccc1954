/*
 * Copies a grid's sort settings into a serializable list, keeping each entry's column field name
 * and sort order in the grid's order, along with the grid's group count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace ValviVik.CribMaster.UI 
{
    [Serializable]
    public sealed class ColumnSortInfoCollection : List<ColumnSortInfo>
    {
        public ColumnSortInfoCollection(GridColumnSortInfoCollection columns)
            : base(columns.Count)
        {
            foreach (GridColumnSortInfo item in columns)
            {   
                this.Add(new ColumnSortInfo(item.Column.FieldName, item.SortOrder));
            }
            GroupCount = columns.GroupCount;
        }
        public int GroupCount { get; private set; }
    }
}
