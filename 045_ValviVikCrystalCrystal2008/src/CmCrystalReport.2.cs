using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;

using ValviVik.Crystal.Interface;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.Controllers;
using CrystalDecisions.ReportAppServer.DataDefModel;

using FieldDefinition=CrystalDecisions.CrystalReports.Engine.FieldDefinition;

using Table=CrystalDecisions.CrystalReports.Engine.Table;

using CrConnectionInfoKindEnum = CrystalDecisions.ReportAppServer.DataDefModel.CrConnectionInfoKindEnum;
using Rsort=ValviVik.Crystal.Interface.RSort;
using CrSortDirectionEnum=CrystalDecisions.ReportAppServer.DataDefModel.CrSortDirectionEnum;

using Common=CrystalDecisions.Shared;

using CrDateConditionEnum=CrystalDecisions.ReportAppServer.DataDefModel.CrDateConditionEnum;

namespace ValviVik.Crystal.Crystal2008 {
    [Serializable]
    public class CmCrystalReport : ReportDocument, ICmCrystal
    {
        #region Instance Variables
        private bool _bOpen;
        private string _rptName;
        #endregion Instance Variables

        #region Implementation of ICmCrystalv4
        /// <summary>
        /// Gets or Sets if the given report is open
        /// </summary>
        public bool BOpen {
            get { return _bOpen; }
            set { _bOpen = value; }
        }
        public string RptName {
            get { return _rptName; }
            set { _rptName = value; }
        }
        public string ThePrinter { get; set; }
        public string RptFriendlyName { get; set; }
        public bool RFIDReport { get; set; }
        public string RptFileName { get; set; }
        public string ZPLCommand { get; set; }
        public string GetZPLCommand() {
            return ZPLCommand;
        }
        public bool IsRFIDReport() {
            return RFIDReport;
        }

        private CrystalDecisions.ReportAppServer.DataDefModel.ConnectionInfo connectionInfo = new ConnectionInfo();
        /// <summary>
        /// Constructor
        /// </summary>
        public CmCrystalReport ()
        {
            _bOpen = false;
        }
        /// <summary>
        /// Returns where the program looks for the crystal files
        /// </summary>
        public string GetRptName()
        {
            return _rptName;
        }
        /// <summary>
        /// Used to set where the program looks for the crystal files
        /// </summary>
        public void SetRptName(string pRptName)
        {
            _rptName = pRptName;
            // This also sets the engine's FileName, but it does not load the report; call Open to
            // load it.
            FileName = _rptName; // Set FileName property of CrystalReport
        }
        public List<string> GetTableNames() {
            var list = new List<string>();
            foreach (Table table in Database.Tables) {
                list.Add(table.Name);
            }
            return list;
        }
        public List<string> GetTableAndFieldNames() {
            var list = new List<string>();
            foreach (Table table in Database.Tables) {
                foreach (FieldDefinition field in table.Fields) {
                    list.Add(string.Format("{0}.{1}", table.Name, field.Name));
                }
            }
            return list;
        }
        /// <summary>
        /// Used to Open a Report
        /// </summary>
        public void Open() {
            try {
                // If loading fails the report stays marked as not open, and the error carries the
                // path that was tried.
                Load(_rptName);            // Opening the rpt file
            } catch (Exception e) {
                throw new Exception("Can't Load -> " + _rptName, e) ;
            }
            _bOpen = true;
        }

        /// <summary>
        /// If the crystal report was saved with 'saved data' turned on then
        /// this function returns the saved data feature of a Crystal report.
        /// </summary>
        /// <returns>True/false depending if saved data is on</returns>
        public bool SavedData()
        {
            return HasSavedData;
        }

        public object SetLogOnInfo(string serverName, string databaseName, string userID, string password, string provider)
        {
            // A report saved with data is left on its stored data: its tables are not repointed
            // and null is returned.
            if (!SavedData())
            {
                connectionInfo = new ConnectionInfo();
                var attrs = new PropertyBag();
                var logonProps = new PropertyBag();
                // SQL Server through SQLOLEDB or any SQLNCLI provider. A blank userID turns on
                // Integrated Security, and the server name is upper-cased in both places it is
                // set.
                if (provider == "SQLOLEDB" || provider.StartsWith("SQLNCLI", StringComparison.CurrentCultureIgnoreCase))
                {
                    attrs.Add("Data Source", serverName.ToUpperInvariant());
                    attrs.Add("Initial Catalog", databaseName);
                    if (string.IsNullOrEmpty(userID))
                    {
                        attrs.Add("Integrated Security", true);
                    }
                    attrs.Add("Locale Identifier", CultureInfo.CurrentCulture.LCID.ToString(CultureInfo.InvariantCulture));
                    attrs.Add("OLE DB Services", "-5");
                    attrs.Add("Provider", provider);
                    attrs.Add("Database Type", "OLE DB (ADO)");
                    logonProps.Add("Database DLL", "crdb_ado.dll");
                    logonProps.Add("QE_DatabaseType", "OLE DB (ADO)");
                    logonProps.Add("QE_LogonProperties", attrs);
                    logonProps.Add("QE_ServerDescription", "Enter description of your server");
                    logonProps.Add("QE_SQLDB", true);
                    logonProps.Add("Server Name", serverName.ToUpperInvariant());
                    logonProps.Add("SSO Enabled", false);
                }
                else if (provider == "Microsoft.Jet.OLEDB.4.0")
                {
                    attrs.Add("Data Source", databaseName);
                    attrs.Add("Locale Identifier", CultureInfo.CurrentCulture.LCID.ToString(CultureInfo.InvariantCulture));
                    attrs.Add("OLE DB Services", "-6");
                    attrs.Add("Provider", provider);
                    attrs.Add("Database Type", "OLE DB (ADO)");
                    logonProps.Add("Database DLL", "crdb_ado.dll");
                    logonProps.Add("QE_DatabaseType", "OLE DB (ADO)");
                    logonProps.Add("QE_LogonProperties", attrs);
                    logonProps.Add("QE_SQLDB", true);
                }
                else
                {
                    // Every other provider is treated as Oracle: the Oracle OLE DB provider is
                    // used whatever was passed in, and databaseName acts as the data source.
                    if (!string.IsNullOrEmpty(databaseName))
                    {
                        attrs.Add("Data Source", databaseName.Trim());
                    }
                    attrs.Add("Locale Identifier", CultureInfo.CurrentCulture.LCID.ToString(CultureInfo.InvariantCulture));
                    attrs.Add("OLE DB Services", "-5");
                    attrs.Add("Provider", "OraOLEDB.Oracle");
                    attrs.Add("Database Type", "OLE DB (ADO)");
                    attrs.Add("Use DSN Default Properties", false);
                    logonProps.Add("Database DLL", "crdb_ado.dll");
                    logonProps.Add("QE_DatabaseName", string.Empty);
                    logonProps.Add("QE_DatabaseType", "OLE DB (ADO)");
                    logonProps.Add("QE_LogonProperties", attrs);
                    logonProps.Add("QE_SQLDB", true);
                    if (!string.IsNullOrEmpty(databaseName))
                    {
                        logonProps.Add("QE_ServerDescription", databaseName.Trim());
                    }
                    logonProps.Add("SSO Enabled", false);
                }
                connectionInfo.Attributes = logonProps;
                // A blank user name is left unset, which with SQL Server goes along with the
                // Integrated Security set above.
                if (!string.IsNullOrEmpty(userID))
                {
                    connectionInfo.UserName = userID.Trim();
                }
                connectionInfo.Password = password;
                connectionInfo.Kind = CrConnectionInfoKindEnum.crConnectionInfoKindCRQE;
                // Table locations can only be changed on a loaded report, so call Open first.
                // Otherwise only the stored connection changes, and that connection is used later
                // by SetTableLocation.
                if (BOpen)
                {
                    foreach (ISCRTable table in ReportClientDocument.Database.Tables)
                    {
                        var newTable = table.Clone(true);
                        newTable.ConnectionInfo = connectionInfo;
                        ReportClientDocument.DatabaseController.SetTableLocation(table, newTable);
                    }
                    // Subreport tables have to be repointed on their own; the main report's table
                    // list does not include them.
                    foreach (string name in ReportClientDocument.SubreportController.GetSubreportNames())
                    {
                        foreach (ISCRTable furtherTable in ReportClientDocument.SubreportController.GetSubreportDatabase(name).Tables)
                        {
                            var furtherNewTable = furtherTable.Clone(true);
                            furtherNewTable.ConnectionInfo = connectionInfo;
                            ReportClientDocument.SubreportController.SetTableLocation(name, furtherTable, furtherNewTable);
                        }
                    }
                }
                VerifyDatabase();
                return connectionInfo;
            }
            return null;
        }
        /// <summary>
        /// Sets Table locations for Report.rpt
        /// </summary>
        /// <remarks>
        /// OLEDB or SQL
        /// </remarks>
        public void SetTableLocation(string table, string newTable)
        {
            ISCRTable tableLoaded = null;
            // The first table whose name matches, ignoring case, is used; if none matches nothing
            // changes.
            foreach (ISCRTable t in ReportClientDocument.Database.Tables)
            {
                if (t.Name.Equals(table, StringComparison.CurrentCultureIgnoreCase))
                {
                    tableLoaded = t;
                    break;
                }
            }
            if (tableLoaded != null)
            {
                var newTableObj = tableLoaded.Clone(true);
                newTableObj.Alias = newTable;
                newTableObj.Name = newTable;
                // Only the last part of the qualified name is replaced, so any owner or schema
                // prefix is kept. For example "dbo.Orders" renamed to "Orders2" gives
                // "dbo.Orders2".
                int tableStartIndex = newTableObj.QualifiedName.LastIndexOf(".");
                if (tableStartIndex > -1)
                {
                    newTableObj.QualifiedName = newTableObj.QualifiedName.Substring(0, tableStartIndex + 1) + newTable;
                }
                else
                {
                    newTableObj.QualifiedName = newTable;
                }
                // This uses the connection stored by the last SetLogOnInfo call; before any such
                // call it is a new ConnectionInfo with nothing set.
                newTableObj.ConnectionInfo = connectionInfo;
                ReportClientDocument.DatabaseController.SetTableLocation(tableLoaded, newTableObj);
                VerifyDatabase();
            }
        }
        /// <summary>
        /// Returns the formula associated w/ a given Report
        /// </summary>
        public string GetFormula(string FormulaName)
        {
            if (_bOpen) // Is Report Loaded??
            {
                foreach (FormulaFieldDefinition fieldDefinition in DataDefinition.FormulaFields)
                {
                    if (String.Compare(fieldDefinition.Name,FormulaName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return fieldDefinition.Text;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Used to retrieve the available Crystal Formula Names.
        /// </summary>
        public string[] GetFormulaNames()
        {
            int i = 0;
            var names = new string[0];
            if(_bOpen) // IS Report Loaded??
            {
                // The array is sized from the formula count, so it always matches the loop.
                names = new string[DataDefinition.FormulaFields.Count];
                foreach (FormulaFieldDefinition fieldDefinition in DataDefinition.FormulaFields)
                {
                    names[i++] = fieldDefinition.Name;
                }
            }
            return names;
        }
        public void SetFormula(string FormulaName, string NewValue)
        {
            if(_bOpen) // IS Report Loaded??
            {
                foreach (ISCRFormulaField field in ReportClientDocument.DataDefController.DataDefinition.FormulaFields)
                {
                    if (string.Compare(field.Name, FormulaName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        var newField = new FormulaField();
                        newField.Name = field.Name;
                        newField.Syntax = field.Syntax;
                        newField.Type = field.Type;
                        newField.Text = NewValue;
                        ReportClientDocument.DataDefController.FormulaFieldController.Modify(field, newField);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Used to set a *String* Crystal Formula Parameter
        /// </summary>
        public void SetStringFormula(string FormulaName, string NewValue)
        {
            if(_bOpen) // IS Report Loaded??
            {
                foreach(ISCRFormulaField field in ReportClientDocument.DataDefController.DataDefinition.FormulaFields)
                {
                    if (string.Compare(field.Name, FormulaName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        var newField = new FormulaField();
                        newField.Name = field.Name;
                        newField.Syntax = field.Syntax;
                        newField.Type = field.Type;
                        // The value is wrapped in double quotes to make a string literal. Any
                        // quote inside NewValue is not escaped.
                        newField.Text = "\"" + NewValue + @"""";
                        ReportClientDocument.DataDefController.FormulaFieldController.Modify(field, newField);
                        break;
                    }
                }
            }
        }
        public int GetNGroups()
        {
            return DataDefinition.Groups.Count;
        }
        public int GetNParams()
        {
            int totalparams = 0;
            foreach(ParameterFieldDefinition param in DataDefinition.ParameterFields)
            {
                // Parameters whose names start with "Pm-" are not counted; this check is
                // case-sensitive.
                if (param.ParameterFieldName.StartsWith("Pm-"))
                {
                    continue;
                }
                totalparams++;
            }
            return totalparams;
        }
        /// <summary>
        /// Retrieve the Crystal Record Selection Formula
        /// </summary>
        public string GetSelectionFormula()
        {
            var sRetVal = "";
            if(_bOpen) // IS Report Loaded??
            {
                // Any error while reading the formula is treated as having no filter.
                try {
                    sRetVal = DataDefinition.RecordSelectionFormula;
                } catch {
                    sRetVal = "";
                }
            }
            return sRetVal;
        }
        /// <summary>
        /// Set the Crystal Record Selection Formula
        /// </summary>
        public void SetSelectionFormula(string NewFormula)
        {
            if (string.IsNullOrEmpty(NewFormula))
            {
                return;
            }
            if (_bOpen) // IS Report Loaded??
            {
                var oldFormula = GetSelectionFormula();
                if (!string.IsNullOrEmpty(oldFormula))
                {
                    oldFormula = oldFormula.Trim();
                }
                string sRecordSelectionFormula;
                if (string.IsNullOrEmpty(oldFormula))
                {
                    sRecordSelectionFormula = NewFormula;
                }
                else
                {
                    // A non-empty existing filter is kept, and the new condition is ANDed onto it.
                    // For example "{a} = 1" and "{b} > 2" give "({a} = 1) AND ({b} > 2)". Each
                    // call therefore narrows the filter further, and a null or empty NewFormula
                    // leaves it as it was.
                    sRecordSelectionFormula = string.Format("({0}) AND ({1})", oldFormula, NewFormula);
                }
                try
                {
                    ReportClientDocument.DataDefController.RecordFilterController.SetFormulaText(sRecordSelectionFormula);
                }
                catch (Exception) { }
            }
        }
        private int IsSortField(string field)
        {
            for(int i=0; i< ReportClientDocument.DataDefController.DataDefinition.Sorts.Count; i++)
            {
                if(String.Compare(ReportClientDocument.DataDefController.DataDefinition.Sorts[i].SortField.Name,field, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
        public void ClearGroups(string[] sequences)
        {
            var num = 4;
            for (var index = 0; index < 4; ++index)
            {
                // A "{}" entry ends the requested group list, so num is how many group levels are
                // wanted, from 0 to 4; with no "{}" in the first four entries all four are used.
                // sequences must hold at least four entries or this loop throws.
                if (sequences[index] == "{}")
                {
                    num = index;
                    break;
                }
            }
            var dataDefController = ReportClientDocument.DataDefController;
            var dataDefinition = dataDefController.DataDefinition;
            var groupController = dataDefController.GroupController;

            var resultFields = dataDefinition.ResultFields;
            var nGroups = GetNGroups();
            for (int index = 0; index < nGroups; ++index)
            {
                // Only groups that sit past the wanted count, or whose field differs from the
                // wanted field at the same level, are touched; a group already in place is left
                // alone.
                if (index >= num || string.Compare(dataDefinition.Groups[index].ConditionField.FormulaForm, sequences[index], StringComparison.OrdinalIgnoreCase) != 0)
                {
                    // If the current group's field is wanted at some other level, it is swapped
                    // for a free string field so that the wanted field is freed up to be placed at
                    // its own level.
                    for (int lookup1 = 0; lookup1 < num; ++lookup1)
                    {
                        if (string.Compare(dataDefinition.Groups[index].ConditionField.FormulaForm, sequences[lookup1], StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            for (int lookup2_1 = 0; lookup2_1 < resultFields.Count; ++lookup2_1)
                            {
                                bool flag = false;
                                // A candidate must be a sortable string field that is not wanted
                                // by any level and not already used by any group, or the swap
                                // would only shift the clash to another level.
                                if (dataDefController.SortController.CanSortOn(resultFields[lookup2_1]) && resultFields[lookup2_1].Type == CrFieldValueTypeEnum.crFieldValueTypeString)
                                {
                                    for (int lookup2_2 = 0; lookup2_2 < num && !flag; ++lookup2_2)
                                    {
                                        if (string.Compare(resultFields[lookup2_1].FormulaForm, sequences[lookup2_2], StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            flag = true;
                                        }
                                    }
                                    for (int lookup2_2 = 0; lookup2_2 < nGroups && !flag; ++lookup2_2)
                                    {
                                        if (String.Compare(resultFields[lookup2_1].FormulaForm, dataDefinition.Groups[lookup2_2].ConditionField.FormulaForm, StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            flag = true;
                                        }
                                    }
                                    // lookup2_1 is always below resultFields.Count inside this
                                    // loop, so only the flag decides whether the swap is tried.
                                    if (!flag && lookup2_1 < resultFields.Count)
                                    {
                                        var group = dataDefinition.Groups[index].Clone(true);
                                        group.ConditionField = resultFields[lookup2_1];
                                        try
                                        {
                                            groupController.Modify(index, group);
                                        }
                                        catch (Exception)
                                        {
                                            // When the engine rejects the candidate, the next
                                            // result field is tried instead of giving up on this
                                            // group.
                                            continue;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // This runs only if no result field could replace the group; the search
                        // then moves to the raw table fields.
                        if (string.Compare(dataDefinition.Groups[index].ConditionField.FormulaForm, sequences[lookup1], StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            var tables = dataDefController.Database.Tables;
                            for (int index1 = 0; index1 < tables.Count; ++index1)
                            {
                                bool flag = false;
                                foreach (ISCRField field in tables[index1].DataFields)
                                {
                                    flag = false;
                                    if (dataDefController.SortController.CanSortOn(field) && field.Type == CrFieldValueTypeEnum.crFieldValueTypeString)
                                    {
                                        for (int index2 = 0; index2 < num && !flag; ++index2)
                                        {
                                            if (string.Compare(field.FormulaForm, sequences[index2], StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                flag = true;
                                            }
                                        }
                                        for (int index2 = 0; index2 < nGroups && !flag; ++index2)
                                        {
                                            if (string.Compare(field.FormulaForm, dataDefinition.Groups[index2].ConditionField.FormulaForm, StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                flag = true;
                                            }
                                        }
                                        if (!flag)
                                        {
                                            var group = dataDefinition.Groups[index].Clone(true);
                                            group.ConditionField = field;
                                            try
                                            {
                                                groupController.Modify(index, group);
                                                break;
                                            }
                                            catch (Exception)
                                            {
                                                flag = true;
                                            }
                                        }
                                    }
                                }
                                // flag is false when a table's last field was taken, and also when
                                // a field was swapped in, because of the break above. Either way
                                // the search stops at this table; it moves to the next table only
                                // when the last field tried was rejected or already in use.
                                if (!flag)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This sets the data to be sorted.
        /// "dataName" refers to the field name.
        /// "sortIndex" refers to the index used in the report.
        /// "dir" specifies the order either ascending or descending.
        /// </summary>
        public void SetNthSortField(int sortIndex, string dataName, Rsort dir, string label)
        {
            int result = 0;
            // dataName is expected as "Table.Field", for example "Orders.Amount" gives table
            // "Orders" and field "Amount". With no dot the method does nothing. A null dataName
            // throws here, before the try block.
            var iRetVal = dataName.IndexOf(".");
            if (iRetVal > -1)
            {
                var tableName = dataName.Substring(0, iRetVal);
                var newValue = dataName.Substring(iRetVal + 1, dataName.Length - iRetVal - 1);
                var sortDirectionEnum = CrSortDirectionEnum.crAscendingOrder;
                if (dir == Rsort.DESC)
                {
                    sortDirectionEnum = CrSortDirectionEnum.crDescendingOrder;
                }
                var dataDefController = ReportClientDocument.DataDefController;
                var sortController = dataDefController.SortController;
                var dataDefinition = dataDefController.DataDefinition;
                var resultFields = dataDefinition.ResultFields;
                var tables = ReportClientDocument.DataDefController.Database.Tables;
                ISCRField iField = null;
                try
                {
                    iField = null;
                    int index = 0;
                    // A database field among the report's result fields is preferred, and it is
                    // matched by field name only, so the table part of dataName is ignored here.
                    for (; index < resultFields.Count; index++)
                    {
                        if (resultFields[index].Kind == CrFieldKindEnum.crFieldKindDBField)
                        {
                            if (string.Compare(resultFields[index].Name, newValue, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                result = index;
                                iField = resultFields[index];
                                break;
                            }
                        }
                    }
                    // No result field matched, so the field is looked up in the named table.
                    // result becomes -1, so the fallback that indexes resultFields[result] further
                    // down can only fail, and the outer catch swallows that.
                    if (index == resultFields.Count)
                    {
                        result = -1;
                        index = 0;
                        while (index < tables.Count && iField == null)
                        {
                            if (string.Compare(tables[index].Name, tableName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                iField = tables[index].DataFields.FindField(newValue, CrFieldDisplayNameTypeEnum.crFieldDisplayNameFormula, CeLocale.ceLocaleEnglishUS);
                                if (iField != null)
                                {
                                    break;
                                }
                            }
                            index++;
                        }
                    }
                    // A sortIndex at or past the current number of sorts adds a new sort, a
                    // sortIndex that falls on an existing group regroups that level, and any other
                    // index reorders the plain sorts.
                    if (dataDefinition.Sorts.Count <= sortIndex)
                    {
                        if (sortController.CanSortOn(iField))
                        {
                            var sort = new Sort();
                            sort.SortField = iField;
                            sort.Direction = sortDirectionEnum;
                            sortController.Add(sortIndex, sort);
                        }
                        else if (sortController.CanSortOn(resultFields[result]))
                        {
                            var sort = new Sort();
                            sort.SortField = resultFields[result];
                            sort.Direction = sortDirectionEnum;
                            sortController.Add(sortIndex, sort);
                        }
                    }
                    else if (GetNGroups() > sortIndex)
                    {
                        var groupController = dataDefController.GroupController;
                        var group = dataDefinition.Groups[sortIndex];
                        // The group is rebuilt only when its field really changes. Date fields get
                        // daily grouping and other types get default options, since options cloned
                        // from the old field may not suit the new type.
                        if (String.Compare(group.ConditionField.FormulaForm, iField.FormulaForm, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            var clonedGroup = group.Clone(true);
                            clonedGroup.ConditionField = iField;
                            var eType = clonedGroup.ConditionField.Type;
                            if (eType == CrFieldValueTypeEnum.crFieldValueTypeDate)
                            {
                                var option = new DateGroupOptions();
                                option.DateCondition = CrDateConditionEnum.crDateConditionDaily;
                                clonedGroup.Options = option;
                            }
                            else
                            {
                                clonedGroup.Options = new GroupOptions();
                            }
                            clonedGroup.ConditionField.Description = label;
                            clonedGroup.ConditionField.HeadingText = label;
                            try
                            {
                                groupController.Modify(sortIndex, clonedGroup);
                                // The group is rebuilt with the ascending default, so the sort
                                // tied to the new group field is turned descending afterwards.
                                if (dir == Rsort.DESC) //we need to remake this group sort to decending still...little scetchy way to do this
                                {
                                    foreach (ISCRSort s in dataDefinition.Sorts)
                                    {
                                        if (string.Equals(s.SortField.FormulaForm, iField.FormulaForm, StringComparison.OrdinalIgnoreCase))
                                        {
                                            sortController.ModifySortDirection(s, CrSortDirectionEnum.crDescendingOrder);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        index = sortIndex;
                        // If the field already has a sort at this index or a later one, it is
                        // moved to sortIndex instead of being added a second time.
                        for (; index < dataDefinition.Sorts.Count; index++)
                        {
                            if (string.Compare(dataDefinition.Sorts[index].SortField.Name, newValue, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                sortController.Move(dataDefinition.Sorts[index], sortIndex);
                                break;
                            }
                        }
                        // Not found, so a new sort is put in at sortIndex, and the sort that this
                        // pushes down to sortIndex + 1 is removed. This keeps the number of sorts
                        // the same.
                        if (index == dataDefinition.Sorts.Count)
                        {
                            var sort = dataDefinition.Sorts[sortIndex].Clone(true);
                            sort.SortField = iField;
                            sort.Direction = sortDirectionEnum;
                            sortController.Add(sortIndex, sort);
                            sortController.Remove(dataDefinition.Sorts[sortIndex + 1]);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        public void SetPrinter(string theDriver, string thePrinter, string thePort)
        {
            ThePrinter = thePrinter;
            try
            {
                var settings = new PrinterSettings();
                settings.PrinterName = thePrinter;
                PrintOptions.PrinterName = thePrinter;
                // For RFID labels the report is printed to a temporary file, so the raw printer
                // output can be kept in ZPLCommand and then the file is deleted. This means
                // setting the printer also runs a print job for these reports.
                if (RFIDReport) {
                    var fileName = string.Format("CM-RFID-{0}.zpl", Guid.NewGuid().ToString());
                    var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                    var setting = new PrinterSettings();
                    setting.PrinterName = ThePrinter;
                    setting.PrintToFile = true;
                    setting.PrintFileName = path;
                    PrintToPrinter(setting, setting.DefaultPageSettings, false);
                    ZPLCommand = File.ReadAllText(path);
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
                // On any failure, including the RFID capture, the printer name is cleared.
                // ThePrinter still holds the name that was asked for.
                PrintOptions.PrinterName = string.Empty;
            }

        }
        public string GetRptFriendlyName()
        {
            return RptFriendlyName;
        }
        public void SetRptFriendlyName(string n)
        {
            // A null or empty name is ignored, so the previous friendly name stays.
            if (!string.IsNullOrEmpty(n))
            {
                RptFriendlyName = n;
            }
        }
        #endregion Implementation of ICmCrystal
        /// <summary>
        /// The mapping does not always follow the enum names. pdf produces a native Crystal Reports
        /// file, word and doc produce tab-separated text, and text produces Word, while pdf1 and
        /// any unlisted value produce PDF.
        /// </summary>
        void MapExportType(Common.ExportOptions eo, CmExportFormat rEF, string outputFileName) {
            switch (rEF) {
                case CmExportFormat.pdf:
                    eo.ExportFormatType = Common.ExportFormatType.CrystalReport;
                    break;
                case CmExportFormat.xls:
                case CmExportFormat.excel:
                case CmExportFormat.xlsd:
                case CmExportFormat.xls2:
                    eo.ExportFormatType = Common.ExportFormatType.Excel;
                    var ef = Common.ExportOptions.CreateExcelFormatOptions();
                    ef.ShowGridLines = true;
                    eo.ExportFormatOptions = ef;
                    break;
                case CmExportFormat.xlsdo:
                case CmExportFormat.xlsdo2:
                    eo.ExportFormatType = Common.ExportFormatType.ExcelRecord;
                    var efo = Common.ExportOptions.CreateDataOnlyExcelFormatOptions();
                    eo.ExportFormatOptions = efo;
                    break;
                case CmExportFormat.word:
                case CmExportFormat.doc:
                    eo.ExportFormatType = Common.ExportFormatType.TabSeperatedText;
                    break;
                case CmExportFormat.text:
                    eo.ExportFormatType = Common.ExportFormatType.WordForWindows;
                    break;
                case CmExportFormat.csv1:
                    eo.ExportFormatType = Common.ExportFormatType.CharacterSeparatedValues;
                    var csv1 = Common.ExportOptions.CreateCharacterSeparatedValuesFormatOptions();
                    // csv1 uses no separator and no delimiter and leaves out report and group
                    // sections, so only the detail values are written.
                    csv1.SeparatorText = string.Empty;
                    csv1.Delimiter = string.Empty;
                    csv1.ExportMode = Common.CsvExportMode.Standard;
                    csv1.ReportSectionsOption = Common.CsvExportSectionsOption.DoNotExport;
                    csv1.GroupSectionsOption = Common.CsvExportSectionsOption.DoNotExport;
                    eo.ExportFormatOptions = csv1;
                    break;
                case CmExportFormat.web:
                    eo.ExportFormatType = Common.ExportFormatType.HTML40;
                    var htmlfro = Common.ExportOptions.CreateHTMLFormatOptions();
                    htmlfro.HTMLEnableSeparatedPages = false;
                    // The same output path is used for both the HTML file name and the base
                    // folder.
                    htmlfro.HTMLFileName = outputFileName;
                    htmlfro.HTMLBaseFolderName = outputFileName;
                    eo.ExportFormatOptions = htmlfro;
                    break;
                case CmExportFormat.webpg:
                    eo.ExportFormatType = Common.ExportFormatType.HTML32;
                    var htmlfr = Common.ExportOptions.CreateHTMLFormatOptions();
                    eo.ExportFormatOptions = htmlfr;
                    htmlfr.HTMLFileName = outputFileName;
                    htmlfr.HTMLBaseFolderName = outputFileName;
                    break;
                case CmExportFormat.rtf1:
                    eo.ExportFormatType = Common.ExportFormatType.RichText;
                    var pftfor = Common.ExportOptions.CreatePdfRtfWordFormatOptions();
                    eo.ExportFormatOptions = pftfor;
                    break;
                case CmExportFormat.csv:
                    eo.ExportFormatType = Common.ExportFormatType.CharacterSeparatedValues;
                    var csvo = Common.ExportOptions.CreateCharacterSeparatedValuesFormatOptions();
                    // csv writes comma-separated values wrapped in double quotes, with group
                    // sections written separately.
                    csvo.GroupSectionsOption = Common.CsvExportSectionsOption.ExportIsolated;
                    csvo.Delimiter = "\"";
                    csvo.ReportSectionsOption = Common.CsvExportSectionsOption.Export;
                    csvo.ExportMode = Common.CsvExportMode.Standard;
                    csvo.SeparatorText = ",";
                    eo.ExportFormatOptions = csvo;
                    break;
                case CmExportFormat.pdf1:
                    eo.ExportFormatType = Common.ExportFormatType.PortableDocFormat;
                    var pftfo = Common.ExportOptions.CreatePdfFormatOptions();
                    eo.ExportFormatOptions = pftfo;
                    break;
                case CmExportFormat.txtfile:
                    eo.ExportFormatType = Common.ExportFormatType.Text;
                    var tfo = Common.ExportOptions.CreateTextFormatOptions();
                    tfo.CharactersPerInch = 16;
                    // A LinesPerPage of 0 is meant to give text without page breaks, and 16
                    // characters per inch sets how wide the text columns are.
                    tfo.LinesPerPage = 0;
                    eo.ExportFormatOptions = tfo;
                    break;
                case CmExportFormat.xml:
                    eo.ExportFormatType = Common.ExportFormatType.Xml;
                    var xfo = Common.ExportOptions.CreateXmlExportFormatOptions();
                    xfo.ExportSelection = 0;
                    eo.ExportFormatOptions = xfo;
                    break;
                default:
                    eo.ExportFormatType = Common.ExportFormatType.PortableDocFormat;
                    break;
            }
        }
        public void Export(CmExportFormat rEF, string outputFileName)
        {
            
            var eo = new Common.ExportOptions();
            var diskOpts = Common.ExportOptions.CreateDiskFileDestinationOptions();
            // The format is mapped first, and the disk destination is set after it; both use the
            // same outputFileName.
            MapExportType(eo, rEF, outputFileName);
            eo.ExportDestinationType = Common.ExportDestinationType.DiskFile;
            diskOpts.DiskFileName = outputFileName;
            eo.ExportDestinationOptions = diskOpts;
            Export(eo);
            
        }
    }
}
