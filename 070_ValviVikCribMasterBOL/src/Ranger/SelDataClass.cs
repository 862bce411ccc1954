using System;
using System.Collections.Generic;
using System.Data;
using Csla.WORMapper;
using ValviVik.Crystal.Interface;

namespace ValviVik.CribMaster.Data.Ranger
{
    /// <summary>How a selection field is ranged: Noparms takes no From/To range.</summary>
    public enum RType
    {
        Noparms = 0,
        String = 1,
        Number = 2,
        Date = 3
    }

    /// <summary>
    /// A field a report section's reports can be selected (ranged) and sequenced by: its data name
    /// ({Table.Field}), its label, its range type, its sort direction (None: not a sequence) and
    /// the lookup (table, columns, shown column) its range editors list values from.
    /// </summary>
    [Serializable]
    public class RangerSelectionData
    {
        public string DataName { get; set; }
        public string LabelName { get; set; }
        public RType Type { get; set; }
        public RSort Dir { get; set; }
        public string LuTable { get; set; } = string.Empty;
        public string LuColumns { get; set; } = string.Empty;
        public string LuColumn { get; set; } = string.Empty;

        /// <summary>
        /// The lookup's filter: rows whose shown column has a value. A column named with a
        /// trailing "Member" (a grid's member name) is filtered on the name without it.
        /// </summary>
        public string GetFilter()
        {
            string column = LuColumn;
            int loc = column.LastIndexOf("Member", StringComparison.CurrentCultureIgnoreCase);
            if (column.Length > "Member".Length && loc > 0)
            {
                column = column.Substring(0, loc);
            }
            return column + " IS NOT NULL";
        }
    }

    /// <summary>The selection fields of a report section (table RangerSelection, in SelOrder order).</summary>
    [Serializable]
    public class SelDataClass : List<RangerSelectionData>
    {
        public void LoadForSection(int sectionId)
        {
            Clear();
            DataTable rows = SQLCommandDataTableParams.Execute(
                "SELECT DataName, LabelName, SelType, SortDir, LuTable, LuColumns, LuColumn FROM RangerSelection WHERE ReportSectionId = {0} ORDER BY SelOrder",
                "Base", sectionId);
            foreach (DataRow row in rows.Rows)
            {
                Add(new RangerSelectionData
                    {
                        DataName = row["DataName"] as string,
                        LabelName = row["LabelName"] as string,
                        Type = row["SelType"] == DBNull.Value ? RType.Noparms : (RType)Convert.ToInt32(row["SelType"]),
                        Dir = row["SortDir"] == DBNull.Value ? RSort.None : (RSort)Convert.ToInt32(row["SortDir"]),
                        LuTable = row["LuTable"] as string ?? string.Empty,
                        LuColumns = row["LuColumns"] as string ?? string.Empty,
                        LuColumn = row["LuColumn"] as string ?? string.Empty
                    });
            }
        }
    }
}
