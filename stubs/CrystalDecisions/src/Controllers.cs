// Stand-in for the Crystal Reports engine (not served by any registry): the report client
// document and its controllers, which change the data definition in place (table locations,
// formulas, record filter, sorts, groups). Nothing is checked against a database.
using System;
using System.Collections.Generic;
using CrystalDecisions.ReportAppServer.DataDefModel;

namespace CrystalDecisions.ReportAppServer.Controllers
{
    public class DatabaseController
    {
        private readonly Database _database;
        internal DatabaseController(Database database) { _database = database; }

        public void SetTableLocation(ISCRTable curTable, ISCRTable newTable)
        {
            Replace(_database, curTable, newTable);
        }

        internal static void Replace(Database database, ISCRTable curTable, ISCRTable newTable)
        {
            int i = database.Tables.IndexOf(curTable);
            if (i < 0)
            {
                throw new ArgumentException("The table is not in the report: " + (curTable == null ? "(null)" : curTable.Name));
            }
            database.Tables[i] = newTable;
        }
    }

    public class SubreportController
    {
        /// <summary>The subreports by name, each with its own tables.</summary>
        public readonly Dictionary<string, Database> Subreports = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);

        public List<string> GetSubreportNames()
        {
            return new List<string>(Subreports.Keys);
        }

        public Database GetSubreportDatabase(string subreportName)
        {
            Database db;
            if (!Subreports.TryGetValue(subreportName, out db))
            {
                throw new ArgumentException("No subreport named " + subreportName);
            }
            return db;
        }

        public void SetTableLocation(string subreportName, ISCRTable curTable, ISCRTable newTable)
        {
            DatabaseController.Replace(GetSubreportDatabase(subreportName), curTable, newTable);
        }
    }

    public class FormulaFieldController
    {
        private readonly DataDefinition _definition;
        internal FormulaFieldController(DataDefinition definition) { _definition = definition; }

        public void Modify(ISCRFormulaField oldFormula, ISCRFormulaField newFormula)
        {
            int i = _definition.FormulaFields.IndexOf(oldFormula);
            if (i < 0)
            {
                throw new ArgumentException("The formula is not in the report: " + (oldFormula == null ? "(null)" : oldFormula.Name));
            }
            _definition.FormulaFields[i] = newFormula;
        }
    }

    public class RecordFilterController
    {
        private readonly DataDefinition _definition;
        internal RecordFilterController(DataDefinition definition) { _definition = definition; }

        public void SetFormulaText(string text)
        {
            _definition.RecordFilter.FreeEditingText = text;
        }
    }

    public class SortController
    {
        private readonly DataDefinition _definition;
        internal SortController(DataDefinition definition) { _definition = definition; }

        /// <summary>
        /// This stub accepts any field that is not null, whatever its kind or value type. Crystal
        /// Reports instead checks whether the report can actually sort on the field.
        /// </summary>
        public bool CanSortOn(ISCRField field)
        {
            return field != null;
        }

        /// <summary>Inserts the sort at index; an index past the end (or -1) appends it.</summary>
        public void Add(int index, ISCRSort sort)
        {
            if (index < 0 || index > _definition.Sorts.Count)
            {
                index = _definition.Sorts.Count;
            }
            _definition.Sorts.Insert(index, sort);
        }

        public void Remove(ISCRSort sort)
        {
            if (!_definition.Sorts.Remove(sort))
            {
                throw new ArgumentException("The sort is not in the report.");
            }
        }

        public void Move(ISCRSort sort, int index)
        {
            Remove(sort);
            Add(index, sort);
        }

        public void ModifySortDirection(ISCRSort sort, CrSortDirectionEnum direction)
        {
            if (!_definition.Sorts.Contains(sort))
            {
                throw new ArgumentException("The sort is not in the report.");
            }
            sort.Direction = direction;
        }
    }

    public class GroupController
    {
        private readonly DataDefinition _definition;
        internal GroupController(DataDefinition definition) { _definition = definition; }

        /// <summary>
        /// Replaces the group at index. A group sorts on its field, ascending: the sort of the old
        /// group field is moved to the new field (or added at the group's level).
        /// </summary>
        public void Modify(int index, ISCRGroup group)
        {
            var newGroup = group as Group ?? group.Clone(true);
            var old = _definition.Groups[index];
            _definition.Groups[index] = newGroup;
            var sort = _definition.Sorts.Find(s => s.SortField != null && old.ConditionField != null
                && string.Equals(s.SortField.FormulaForm, old.ConditionField.FormulaForm, StringComparison.OrdinalIgnoreCase));
            if (sort == null)
            {
                sort = new Sort();
                _definition.Sorts.Insert(Math.Min(index, _definition.Sorts.Count), sort);
            }
            sort.SortField = newGroup.ConditionField;
            sort.Direction = CrSortDirectionEnum.crAscendingOrder;
        }
    }

    public class DataDefController
    {
        internal DataDefController(Database database)
        {
            Database = database;
            DataDefinition = new DataDefinition();
            FormulaFieldController = new FormulaFieldController(DataDefinition);
            RecordFilterController = new RecordFilterController(DataDefinition);
            SortController = new SortController(DataDefinition);
            GroupController = new GroupController(DataDefinition);
        }

        public Database Database { get; }
        public DataDefinition DataDefinition { get; }
        public FormulaFieldController FormulaFieldController { get; }
        public RecordFilterController RecordFilterController { get; }
        public SortController SortController { get; }
        public GroupController GroupController { get; }
    }
}

namespace CrystalDecisions.ReportAppServer.ClientDoc
{
    using CrystalDecisions.ReportAppServer.Controllers;

    /// <summary>The report as the application server model sees it (one per loaded report).</summary>
    public class ISCDReportClientDocument
    {
        public ISCDReportClientDocument()
        {
            Database = new Database();
            DatabaseController = new DatabaseController(Database);
            SubreportController = new SubreportController();
            DataDefController = new DataDefController(Database);
        }

        public Database Database { get; }
        public DatabaseController DatabaseController { get; }
        public SubreportController SubreportController { get; }
        public DataDefController DataDefController { get; }
    }
}
