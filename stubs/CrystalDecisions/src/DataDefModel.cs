// Stand-in for the Crystal Reports engine (not served by any registry): the report's data
// definition as the report application server model shows it - tables with their connection,
// fields, formulas, record filter, groups and sorts. These are plain collections: what the
// report holds is what callers put in and set, nothing is read from a report file or a database.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.ReportAppServer.DataDefModel
{
    public enum CrConnectionInfoKindEnum
    {
        crConnectionInfoKindCRQE = 5
    }

    public enum CrFieldKindEnum
    {
        crFieldKindDBField = 1,
        crFieldKindFormulaField = 2
    }

    public enum CrFieldValueTypeEnum
    {
        crFieldValueTypeStringField = 11,
        crFieldValueTypeDateField = 9
    }

    public enum CrFieldDisplayNameTypeEnum
    {
        crFieldDisplayNameName = 1,
        crFieldDisplayNameFormula = 2
    }

    public enum CeLocale
    {
        ceLocaleEnglishUS = 1033
    }

    public enum CrSortDirectionEnum
    {
        crAscendingOrder = 0,
        crDescendingOrder = 1
    }

    public enum CrDateConditionEnum
    {
        crDateConditionDaily = 0
    }

    /// <summary>
    /// A collection of the model. Walking it walks a copy, so an item may be replaced while
    /// callers walk it (as they do when re-pointing tables).
    /// </summary>
    public class CrList<T> : List<T>
    {
        public CrList() { }
        public CrList(IEnumerable<T> items) : base(items) { }

        public new IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)ToArray()).GetEnumerator();
        }
    }

    /// <summary>Named values (logon properties); a value may be another bag.</summary>
    public class PropertyBag : Dictionary<string, object>
    {
    }

    public class PropertyBagClass : PropertyBag
    {
    }

    public class ConnectionInfo
    {
        public PropertyBag Attributes { get; set; } = new PropertyBag();
        public string UserName { get; set; }
        public string Password { get; set; }
        public CrConnectionInfoKindEnum Kind { get; set; }
    }

    public class ConnectionInfoClass : ConnectionInfo
    {
    }

    public class ISCRField
    {
        public string Name { get; set; }
        public string FormulaForm { get; set; }
        public CrFieldKindEnum Kind { get; set; }
        public CrFieldValueTypeEnum Type { get; set; }
        public string Description { get; set; }
        public string HeadingText { get; set; }
    }

    public class ISCRFields : CrList<ISCRField>
    {
        public ISCRFields() { }
        public ISCRFields(IEnumerable<ISCRField> fields) : base(fields) { }

        /// <summary>The field whose name (or formula form) matches, ignoring case; null if none.</summary>
        public ISCRField FindField(string name, CrFieldDisplayNameTypeEnum displayNameType, CeLocale locale)
        {
            return Find(f => string.Equals(displayNameType == CrFieldDisplayNameTypeEnum.crFieldDisplayNameFormula ? f.FormulaForm : f.Name,
                name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class ISCRTable
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string QualifiedName { get; set; }
        public ConnectionInfo ConnectionInfo { get; set; }
        public ISCRFields DataFields { get; set; } = new ISCRFields();

        public ISCRTable Clone(bool deep)
        {
            return new ISCRTable
            {
                Name = Name,
                Alias = Alias,
                QualifiedName = QualifiedName,
                ConnectionInfo = ConnectionInfo,
                DataFields = deep ? new ISCRFields(DataFields) : DataFields
            };
        }
    }

    public class ISCRTables : CrList<ISCRTable>
    {
    }

    public class ISCRDatabase
    {
        public ISCRTables Tables { get; } = new ISCRTables();
    }

    public class Database : ISCRDatabase
    {
    }

    public class ISCRFormulaField
    {
        public string Name { get; set; }
        public int Syntax { get; set; }
        public CrFieldValueTypeEnum Type { get; set; }
        public string Text { get; set; }
    }

    public class FormulaField : ISCRFormulaField
    {
    }

    public class FormulaFieldClass : FormulaField
    {
    }

    public class FormulaFields : CrList<ISCRFormulaField>
    {
    }

    public class ISCRSort
    {
        public ISCRField SortField { get; set; }
        public CrSortDirectionEnum Direction { get; set; }

        public Sort Clone(bool deep)
        {
            return new Sort { SortField = SortField, Direction = Direction };
        }
    }

    public class Sort : ISCRSort
    {
    }

    public class SortClass : Sort
    {
    }

    public class Sorts : CrList<ISCRSort>
    {
    }

    public class GroupOptions
    {
    }

    public class GroupOptionsClass : GroupOptions
    {
    }

    public class DateGroupOptions : GroupOptions
    {
        public CrDateConditionEnum DateCondition { get; set; }
    }

    public class DateGroupOptionsClass : DateGroupOptions
    {
    }

    public class ISCRGroup
    {
        public ISCRField ConditionField { get; set; }
        public GroupOptions Options { get; set; }

        public Group Clone(bool deep)
        {
            return new Group { ConditionField = ConditionField, Options = Options };
        }
    }

    public class Group : ISCRGroup
    {
    }

    public class Groups : CrList<Group>
    {
    }

    public class Filter
    {
        public string FreeEditingText { get; set; }
    }

    public class DataDefinition
    {
        public FormulaFields FormulaFields { get; } = new FormulaFields();
        public Groups Groups { get; } = new Groups();
        public Sorts Sorts { get; } = new Sorts();
        /// <summary>The fields the report shows.</summary>
        public ISCRFields ResultFields { get; } = new ISCRFields();
        public Filter RecordFilter { get; } = new Filter();
    }
}
