/*
 * Wraps a Crystal Reports document so callers can load a report file, point its tables at a
 * database, read and change formulas, the selection formula, groups and sorts, pick a printer and
 * export to disk. The expected order is SetRptName, then Open, which loads the file and raises the
 * open flag; several readers and editors return empty values or do nothing until that flag is set.
 * SetLogOnInfo rebuilds the shared connection info that SetTableLocation later reuses, and when
 * the report is open it re-points every table of the main report and its subreports. Reads mostly
 * go through the engine object model, while changes go through the ReportClientDocument
 * controllers. Many changes swallow exceptions, so a failed change is not reported to the caller.
 */
#pragma warning disable 1591
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;

using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer;
using CrystalDecisions.ReportAppServer.Controllers;
using CrystalDecisions.ReportAppServer.DataDefModel;
using CrystalDecisions.Shared;

using ValviVik.Crystal.Interface;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.Controllers;
using DataDefinition = CrystalDecisions.ReportAppServer.DataDefModel.DataDefinition;

using CrystalDecisions.ReportAppServer;

using System.Runtime.CompilerServices;

#endregion
namespace ValviVik.Crystal.Crystal2008
{
    [Serializable]
    public partial class CmCrystalReport : ReportDocument, ICmCrystal
    {
                        
        /// <summary>
        /// The open flag gates GetFormula, GetFormulaNames, SetFormula, SetStringFormula and the
        /// selection-formula methods, and decides whether SetLogOnInfo relocates tables; setting it
        /// by hand skips the Load that Open performs.
        /// </summary>
        public bool BOpen { get { return _bOpen; } set { _bOpen = value; } }
        public string RptName { get { return _rptName; } set { _rptName = value; } }

        #region ICmReportEntry Members
        /// <summary>
        /// Returns the text SetPrinter last captured by printing an RFID report to a temporary
        /// file.
        /// </summary>
        public string GetZPLCommand() { return ZPLCommand; }
        public bool IsRFIDReport() { return RFIDReport; }

        public CmCrystalReport()
        {
            // Starts with an empty connection info so SetTableLocation has a value to attach even
            // before SetLogOnInfo has run.
            connectionInfo = new ConnectionInfoClass();
            this.BOpen = false;
        }

        public string GetRptName() { return this.RptName; }
        /// <summary>
        /// Keeps the stored name and the base document's FileName in step, so Open and any later
        /// base-class use refer to the same file.
        /// </summary>
        public void SetRptName(string pRptName)
        {
            this.RptName = pRptName;
            this.FileName = RptName;
        }

        /// <summary>
        /// Lists the table names from the engine's database model in the order the report holds
        /// them; duplicates are kept as they appear.
        /// </summary>
        public List<string> GetTableNames()
        {
            List<string> names = new List<string>();

            foreach (CrystalDecisions.CrystalReports.Engine.Table t in Database.Tables)
            {
                names.Add(t.Name);
            }
            return names;
        }


        /// <summary>
        /// Builds one "Table.Field" entry per field of every table, for example table Orders with
        /// fields Id and Total gives "Orders.Id" and "Orders.Total".
        /// </summary>
        public List<string> GetTableAndFieldNames()
        {
            List<string> names = new List<string>();

            foreach (CrystalDecisions.CrystalReports.Engine.Table t in Database.Tables)
            {
                foreach (FieldDefinition f in t.Fields)
                {
                    names.Add(string.Format("{0}.{1}", t.Name, f.Name));
                }
            }

            return names;
        }

        /// <summary>
        /// Loads the file named by RptName; the open flag is raised only after Load returns, so a
        /// failed load leaves the report marked closed.
        /// </summary>
        public void Open()
        {
            try
            {
                Load(this.RptName);
            }
            catch (Exception ex)
            {
                // Wraps the load error with the report name so the caller can tell which file
                // failed, keeping the original as the inner exception.
                throw new Exception("Can't Load -> " + this.RptName, ex);
            }

            BOpen = true;
        }


        /// <summary>
        /// Reports whether the loaded report carries saved data; SetLogOnInfo does nothing when
        /// this is true.
        /// </summary>
        public bool SavedData() { return this.HasSavedData; }

        /// <summary>
        /// Builds a fresh connection info for the chosen provider and, if the report is open,
        /// attaches it to every table; it returns the connection info, or null when the report has
        /// saved data and nothing was changed.
        /// </summary>
        public Object SetLogOnInfo(string serverName, string databaseName,  string userID, string password, string provider)
        {
                      

            if ( !this.SavedData() )
            {

                // Replacing the shared field here means later SetTableLocation calls use these
                // logon details rather than the earlier ones.
                connectionInfo = new ConnectionInfoClass();
                PropertyBag paramProperties = new PropertyBagClass();
                PropertyBag crExpEngineProperties = new PropertyBagClass();

                // SQL Server providers are matched by the exact name "SQLOLEDB" or a
                // case-insensitive "SQLNCLI" prefix; a null provider throws at the StartsWith
                // check, and a null serverName throws at ToUpperInvariant.
                if ((provider == "SQLOLEDB") || provider.StartsWith("SQLNCLI", StringComparison.CurrentCultureIgnoreCase))
                {
                    paramProperties.Add("Data Source", serverName.ToUpperInvariant());
                    paramProperties.Add("Initial Catalog", databaseName);

                    // With no user ID the logon falls back to integrated security instead of a
                    // user name and password.
                    if (String.IsNullOrEmpty(userID))
                    {
                        paramProperties.Add("Integrated Security", true);
                    }

                    // The locale identifier comes from the current thread culture, so the same
                    // call can yield different logon properties on machines with different
                    // regional settings.
                    paramProperties.Add("Locale Identifier", System.Globalization.CultureInfo.CurrentCulture.LCID.ToString());
                    paramProperties.Add("OLE DB Services", "-5");
                    paramProperties.Add("Provider", provider);
                    paramProperties.Add("Database Type", "OLE DB (ADO)");
                    crExpEngineProperties.Add("Database DLL", "crdb_ado.dll");
                    crExpEngineProperties.Add("QE_DatabaseType", "OLE DB (ADO)");
                    crExpEngineProperties.Add("QE_LogonProperties", paramProperties);
                    crExpEngineProperties.Add("QE_ServerDescription", "Enter description of your server");
                    crExpEngineProperties.Add("QE_SQLDB", true);
                    crExpEngineProperties.Add("Server Name", serverName.ToUpperInvariant());
                    crExpEngineProperties.Add("SSO Enabled", false);
                }
                else if (provider == "Microsoft.Jet.OLEDB.4.0")
                {
                    // For the Jet provider databaseName is the data source itself and serverName
                    // is ignored.
                    paramProperties.Add("Data Source", databaseName);
                    paramProperties.Add("Locale Identifier", System.Globalization.CultureInfo.CurrentCulture.LCID.ToString());
                    paramProperties.Add("OLE DB Services", "-6");
                    paramProperties.Add("Provider", provider);
                    paramProperties.Add("Database Type", "OLE DB (ADO)");
                    crExpEngineProperties.Add("Database DLL", "crdb_ado.dll");
                    crExpEngineProperties.Add("QE_DatabaseType", "OLE DB (ADO)");
                    crExpEngineProperties.Add("QE_LogonProperties", paramProperties);
                    crExpEngineProperties.Add("QE_SQLDB", true);
                }
                else
                {   //  Oracle
                    if (!String.IsNullOrEmpty(databaseName))
                    {
                        paramProperties.Add("Data Source", databaseName.Trim());
                    }

                    paramProperties.Add("Locale Identifier", System.Globalization.CultureInfo.CurrentCulture.LCID.ToString());
                    paramProperties.Add("OLE DB Services", "-5");
                    paramProperties.Add("Provider", "OraOLEDB.Oracle");
                    paramProperties.Add("Database Type", "OLE DB (ADO)");
                    paramProperties.Add("Use DSN Default Properties", false);
                    crExpEngineProperties.Add("Database DLL", "crdb_ado.dll");
                    crExpEngineProperties.Add("QE_DatabaseName", String.Empty);
                    crExpEngineProperties.Add("QE_DatabaseType", "OLE DB (ADO)");
                    crExpEngineProperties.Add("QE_LogonProperties", paramProperties);
                    crExpEngineProperties.Add("QE_SQLDB", true);

                    if (!String.IsNullOrEmpty(databaseName))
                    {
                        crExpEngineProperties.Add("QE_ServerDescription", databaseName.Trim());
                    }

                    crExpEngineProperties.Add("SSO Enabled", false);
                }

                // The logon properties are nested inside the engine properties under
                // QE_LogonProperties, so both bags must be filled before they are attached here.
                connectionInfo.Attributes = crExpEngineProperties;

                // The user name is set only when one was given, so integrated-security logons
                // leave it unset; the password is assigned even when null or empty.
                if (!String.IsNullOrEmpty(userID))
                {
                    connectionInfo.UserName = userID.Trim();
                }

                connectionInfo.Password = password;
                connectionInfo.Kind = CrConnectionInfoKindEnum.crConnectionInfoKindCRQE;


                // Table locations can only be changed on a loaded document, so before Open only
                // the connection info is built and returned.
                if (_bOpen)
                {
                    foreach (ISCRTable t in ReportClientDocument.Database.Tables)
                    {
                        // Each table is cloned, given the new connection and swapped in through
                        // the controller, which keeps the table's structure while changing where
                        // it reads from.
                        ISCRTable nt = t.Clone(true);
                        nt.ConnectionInfo = connectionInfo;
                        ReportClientDocument.DatabaseController.SetTableLocation(t, nt);
                    }
                    // Subreports keep their own table lists, so each one is re-pointed by name
                    // through the subreport controller as well.
                    foreach (string s in ReportClientDocument.SubreportController.GetSubreportNames())
                    {

                        foreach (ISCRTable t in ReportClientDocument.SubreportController.GetSubreportDatabase(s).Tables)
                        {
                            ISCRTable nt = t.Clone(true);
                            nt.ConnectionInfo = connectionInfo;
                            ReportClientDocument.SubreportController.SetTableLocation(s, t, nt);
                        }
                    }
                }
                // VerifyDatabase runs whether or not tables were relocated.
                this.VerifyDatabase();
                return connectionInfo;
            }


            return null;
        }

        /// <summary>
        /// Renames one table of the main report and re-points it with the current connection info;
        /// subreport tables are not touched and an unknown name does nothing.
        /// </summary>
        public void SetTableLocation(string table, string newTable)
        {
            ISCRTable oldOne = null;

            foreach (ISCRTable t in ReportClientDocument.Database.Tables)
            {
                // The first table whose name matches case-insensitively is used; later duplicates
                // are ignored.
                if (t.Name.Equals(table, StringComparison.CurrentCultureIgnoreCase))
                {
                    oldOne = t;
                    break;
                }
            }

            if (oldOne != null)
            {
                ISCRTable nt = oldOne.Clone(true);
                nt.Alias = newTable;
                nt.Name = newTable;

                // Only the last dot-separated part of the qualified name is replaced, for example
                // "db.dbo.Orders" with newTable "Orders_Old" becomes "db.dbo.Orders_Old", and a
                // name with no dot becomes "Orders_Old".
                int lastindex = nt.QualifiedName.LastIndexOf(".");
                if (lastindex > -1)
                {
                    nt.QualifiedName = nt.QualifiedName.Substring(0, lastindex + 1) + newTable;
                }
                else
                {
                    nt.QualifiedName = newTable;
                }

                // Uses whatever connection info SetLogOnInfo last built, or the empty one from the
                // constructor if it has not run yet.
                nt.ConnectionInfo = connectionInfo;

                ReportClientDocument.DatabaseController.SetTableLocation(oldOne, nt);
                VerifyDatabase();
            }
        }

        /// <summary>
        /// Returns the text of the first formula whose name matches case-insensitively, or an empty
        /// string when the report is closed or no formula matches.
        /// </summary>
        public string GetFormula(string FormulaName)
        {
            if (_bOpen)
            {
                foreach (FormulaFieldDefinition formula in DataDefinition.FormulaFields)
                {
                    if (String.Compare(formula.Name, FormulaName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return formula.Text;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Returns an empty array when the report is closed, otherwise one entry per formula field
        /// in collection order.
        /// </summary>
        public string[] GetFormulaNames()
        {
            int i = 0;
            string[] fnames = new string[0];
            if (_bOpen)
            {

                fnames = new string[DataDefinition.FormulaFields.Count];
                foreach (FormulaFieldDefinition formula in DataDefinition.FormulaFields)
                {
                    fnames[i++] = formula.Name;
                }
            }
            return fnames;
        }

        /// <summary>
        /// Replaces a formula's text by building a new formula that copies name, syntax and type
        /// and then calling Modify; nothing happens when the report is closed or the name is not
        /// found.
        /// </summary>
        public void SetFormula(string FormulaName, string NewValue)
        {
            if (_bOpen)
            {
                foreach (ISCRFormulaField formula in ReportClientDocument.DataDefController.DataDefinition.FormulaFields)
                {
                    if (String.Compare(formula.Name, FormulaName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        FormulaField nf = new FormulaFieldClass();
                        nf.Name = formula.Name;
                        nf.Syntax = formula.Syntax;
                        nf.Type = formula.Type;
                        nf.Text = NewValue;

                        // Modify swaps the whole formula object, which is why name, syntax and
                        // type are copied over before only the text changes.
                        ReportClientDocument.DataDefController.FormulaFieldController.Modify(formula, nf);

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Like SetFormula, but stores the value as a quoted string literal so callers can pass
        /// plain text.
        /// </summary>
        public void SetStringFormula(string FormulaName, string NewValue)
        {
            if (_bOpen)
            {
                foreach (ISCRFormulaField formula in ReportClientDocument.DataDefController.DataDefinition.FormulaFields)
                {
                    if (String.Compare(formula.Name, FormulaName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        FormulaField nf = new FormulaFieldClass();
                        nf.Name = formula.Name;
                        nf.Syntax = formula.Syntax;
                        nf.Type = formula.Type;
                        // Inner quotes are doubled and the result wrapped in quotes, so He said
                        // "hi" becomes "He said ""hi""", and a null value becomes "".
                        nf.Text = "\"" + (NewValue ?? string.Empty).Replace("\"", "\"\"") + "\"";

                        ReportClientDocument.DataDefController.FormulaFieldController.Modify(formula, nf);

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Counts groups through the engine's data definition, which works whether or not the open
        /// flag is set.
        /// </summary>
        public int GetNGroups()
        {
            return (this.DataDefinition.Groups).Count;
        }
        /// <summary>
        /// Gets number of parameters.
        /// </summary>
        public int GetNParams()
        {
            int paramCount = 0;
            foreach (ParameterFieldDefinition pField in DataDefinition.ParameterFields)
            {
                // Parameters whose names start with "Pm-" are left out of the count; the prefix
                // check is case-sensitive.
                if (!pField.ParameterFieldName.StartsWith("Pm-"))
                {
                    paramCount++;
                }
            }

            return paramCount;
        }

        /// <summary>
        /// Returns the record selection formula, or an empty string when the report is closed or
        /// reading the formula throws.
        /// </summary>
        public string GetSelectionFormula()
        {
            string formula;
            if (_bOpen)
            {

                try
                {
                    formula = this.DataDefinition.RecordSelectionFormula;
                }
                catch
                {
                    formula = "";
                }
            }
            else
            {
                return "";
            }

            return formula;
        }


        /// <summary>
        /// Adds a condition to the record selection rather than replacing it; a null or empty
        /// condition and a closed report leave the selection as it was.
        /// </summary>
        public void SetSelectionFormula(string NewFormula)
        {
            if (string.IsNullOrEmpty(NewFormula))
            {
                return;
            }
            if (_bOpen)
            {

                string currentFormula = GetSelectionFormula();

                // remove spaces
                if (!string.IsNullOrEmpty(currentFormula)) currentFormula = currentFormula.Trim();


                string aFormula;
                if (string.IsNullOrEmpty(currentFormula))
                {
                    aFormula = NewFormula;
                }
                else
                {
                    // Each side is wrapped in parentheses so operator precedence in either part
                    // cannot change the other, for example "{A} = 1" and "{B} > 2" become "({A} =
                    // 1) AND ({B} > 2)"; repeated calls keep ANDing more conditions on.
                    aFormula = String.Format("({0}) AND ({1})", currentFormula, NewFormula);
                }

                try
                {
                    // If the engine rejects the combined text the exception is swallowed and the
                    // selection stays as it was before the call.
                    this.ReportClientDocument.
                        DataDefController.RecordFilterController.SetFormulaText(aFormula);
                }
                catch (Exception)
                {
                }

            } // if (_bOpen).... 

        }

        /// <summary>
        /// Returns the position of the first sort whose field name matches case-insensitively, or
        /// -1 when no sort uses it.
        /// </summary>
        private int IsSortField(string field)
        {
            for (int i = 0; i < ReportClientDocument.DataDefController.DataDefinition.Sorts.Count; i++)
            {
                if (string.Compare(ReportClientDocument.DataDefController.DataDefinition.Sorts[i].SortField.Name, field, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public void ClearGroups(string[] sequences)
        {
            // The wanted count is the index of the first "{}" among the first four entries, or 4
            // if none; for example {"{T.A}", "{T.B}", "{}", "{}"} gives 2.
            int numFields = 4;

            for (int i = 0; i < 4; i++)
            {
                if (sequences[i] == "{}")
                {
                    numFields = i;
                    break;
                }
            }


            DataDefController dd = ReportClientDocument.DataDefController;
            DataDefinition defn = dd.DataDefinition;
            GroupController gct = dd.GroupController;
            ISCRFields results = defn.ResultFields;

            var ngroup = this.GetNGroups();
            for (int j = 0; j < ngroup; j++)
            {
                // A group needs attention when its level is beyond the wanted count or its
                // condition field differs from the entry for that level; in the example above, a
                // group 0 on {T.B} qualifies.
                if (j >= numFields || string.Compare(((ISCRGroup)defn.Groups[j]).ConditionField.FormulaForm, sequences[j], StringComparison.OrdinalIgnoreCase) != 0)
                {
                    for (int i = 0; i < numFields; i++)
                    {
                        if (string.Compare(((ISCRGroup)defn.Groups[j]).ConditionField.FormulaForm, sequences[i], StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            for (int n = 0; n < results.Count; n++)
                            {
                                bool bGood = false;
                                {
                                    if ((dd.SortController.CanSortOn(results[n])) &&
                                        (results[n].Type == CrFieldValueTypeEnum.crFieldValueTypeStringField)
                                    )
                                    {
                                        for (int i2 = 0; i2 < numFields; i2++)
                                        {
                                            if (string.Compare(results[n].FormulaForm, sequences[i2], StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                bGood = true;
                                            }
                                        }
                                        for (int j2 = 0; j2 < ngroup; j2++)
                                        {
                                            if (string.Compare(results[n].FormulaForm, ((ISCRGroup)defn.Groups[j2]).ConditionField.FormulaForm, StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                bGood = true;
                                            }
                                        }

                                        if (!bGood && n < results.Count)
                                        {
                                            // The group is cloned and only its condition field
                                            // changed, so the group's other settings carry over
                                            // when Modify replaces it.
                                            CrystalDecisions.ReportAppServer.DataDefModel.Group d = ((ISCRGroup)defn.Groups[j]).Clone(true);
                                            d.ConditionField = results[n];
                                            try
                                            {
                                                gct.Modify(j, d);
                                            }
                                            catch (Exception ex)
                                            {
                                                ex.GetType();
                                                // If Modify rejects this candidate the search moves
                                                // on to the next result field; the first accepted
                                                // one ends the search.
                                                continue;
                                            }
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                        if (string.Compare(((ISCRGroup)defn.Groups[j]).ConditionField.FormulaForm, sequences[i], StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            ISCRTables tables = ((ISCRDatabase)ReportClientDocument.DataDefController.Database).Tables;
                            for (int k = 0; k < tables.Count; k++)
                            {
                                bool bGood = false;
                                foreach (ISCRField item in tables[k].DataFields)
                                {
                                    bGood = false;
                                    if ((dd.SortController.CanSortOn(item)) && (item.Type == CrFieldValueTypeEnum.crFieldValueTypeStringField))
                                    {
                                        for (int n = 0; n < numFields && !bGood; n++)
                                        {
                                            if (string.Compare(item.FormulaForm, sequences[n], StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                bGood = true;
                                            }
                                        }
                                        for (int j2 = 0; j2 < ngroup && !bGood; j2++)
                                        {
                                            if (string.Compare(item.FormulaForm, ((ISCRGroup)defn.Groups[j2]).ConditionField.FormulaForm, StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                bGood = true;
                                            }
                                        }
                                        if (!bGood)
                                        {
                                            CrystalDecisions.ReportAppServer.DataDefModel.Group t = ((ISCRGroup)defn.Groups[j]).Clone(true);
                                            t.ConditionField = item;
                                            try
                                            {
                                                gct.Modify(j, t);
                                                // A successful Modify leaves the flag false and
                                                // leaves the field loop; a rejected one sets the
                                                // flag so the next field is tried.
                                                break;
                                            }
                                            catch (Exception)
                                            {
                                                bGood = true;
                                            }
                                        }
                                    }
                                }
                                // A false flag after the field loop stops the table search, which
                                // is the state a successful Modify leaves behind.
                                if (!bGood) { break; }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the field named by dataName at position sortIndex, either as a new sort, by
        /// replacing the group at that level, or by moving or replacing an existing sort; a
        /// dataName without a dot does nothing.
        /// </summary>
        public void SetNthSortField(int sortIndex,
                                    string dataName,
                                    RSort dir, string label)
        {

            int fieldIndex = 0;
            var i = dataName.IndexOf(".");
            if (i > -1)
            {

                // The name is split at the first dot, so "Orders.Customer" gives table "Orders"
                // and field "Customer", and "a.b.c" gives table "a" and field "b.c".
                var tableName = dataName.Substring(0, i);

                var fieldName = dataName.Substring(i + 1, dataName.Length - i - 1);

                CrSortDirectionEnum sortDirection = CrSortDirectionEnum.crAscendingOrder;
                if (dir == RSort.Descending)
                {
                    sortDirection = CrSortDirectionEnum.crDescendingOrder;
                }
                DataDefController dc = ReportClientDocument.DataDefController;
                SortController sc = dc.SortController;
                DataDefinition defn = dc.DataDefinition;
                ISCRFields results = defn.ResultFields;
                ISCRTables tables = this.ReportClientDocument.DataDefController.Database.Tables;
                ISCRField sortField = null;
                try
                {
                    sortField = null;
                    int i2;
                    // Result fields are searched first by field name alone, taking only database
                    // fields; the table name is not compared here.
                    for (i2 = 0; i2 < results.Count; i2++)
                    {
                        if (results[i2].Kind == CrFieldKindEnum.crFieldKindDBField
                            &&
                            String.Compare(results[i2].Name, fieldName, StringComparison.OrdinalIgnoreCase) == 0
                            )
                        {
                            fieldIndex = i2;
                            sortField = results[i2];
                            break;
                        }
                    }
                    // When no result field matched, the table's own data fields are searched by
                    // English display name, and fieldIndex is set to -1 to show the field is not
                    // among the results.
                    if (i2 == results.Count)
                    {
                        fieldIndex = -1;

                        i2 = 0;
                        while (i2 < tables.Count && sortField == null)
                        {
                            if (String.Compare(tables[i2].Name, tableName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                sortField = tables[i2].DataFields.FindField(
                                    fieldName, CrFieldDisplayNameTypeEnum.crFieldDisplayNameName, CeLocale.ceLocaleEnglishUS);
                                if (sortField != null)
                                    break;
                            }
                            i2++;
                        }

                    }
                    // A sortIndex at or beyond the current sort count adds a new sort there,
                    // provided the controller accepts the field.
                    if (defn.Sorts.Count <= sortIndex)
                    {


                        bool canSort = dc.SortController.CanSortOn(sortField);


                        if (canSort)
                        {
                            var SortToInsert = new SortClass();
                            SortToInsert.SortField = sortField;

                            SortToInsert.Direction = sortDirection;

                            dc.SortController.Add(sortIndex, SortToInsert);
                        }
                        else if (dc.SortController.CanSortOn(results[fieldIndex]))
                        {
                            var SortToInsert = new SortClass();
                            SortToInsert.SortField = results[fieldIndex];

                            SortToInsert.Direction = sortDirection;

                            dc.SortController.Add(sortIndex, SortToInsert);
                        }
                    }
                    else if (GetNGroups() > sortIndex)
                    {
                        GroupController gc = dc.GroupController;
                        var group = defn.Groups[sortIndex];
                        if (string.Compare(group.ConditionField.FormulaForm, sortField.FormulaForm, StringComparison.OrdinalIgnoreCase) != 0)
                        {

                            var GroupToInsert = group.Clone(true);
                            GroupToInsert.ConditionField = sortField;
                            // Date fields get daily grouping; every other type gets default group
                            // options, which discards any options the cloned group had.
                            if (GroupToInsert.ConditionField.Type == CrFieldValueTypeEnum.crFieldValueTypeDateField)
                            {
                                var theDateCondition = new DateGroupOptionsClass();
                                theDateCondition.DateCondition = CrDateConditionEnum.crDateConditionDaily;
                                GroupToInsert.Options = theDateCondition;
                            }
                            else
                            {
                                GroupToInsert.Options = new GroupOptionsClass();
                            }
                            // The label becomes both the description and the heading text of the
                            // group's condition field.
                            GroupToInsert.ConditionField.Description = label;
                            GroupToInsert.ConditionField.HeadingText = label;
                            try
                            {
                                gc.Modify(sortIndex, GroupToInsert);

                                // A group is created in ascending order, so for a descending
                                // request the first sort on the same field is flipped after Modify
                                // succeeds.
                                if (dir == RSort.Descending)
                                {
                                    foreach (ISCRSort s in defn.Sorts)
                                    {
                                        if (string.Equals(s.SortField.FormulaForm,
                                            sortField.FormulaForm, StringComparison.OrdinalIgnoreCase))
                                        {
                                            sc.ModifySortDirection(s, CrSortDirectionEnum.crDescendingOrder);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ex.GetType();
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the sort list is searched from sortIndex onward and a matching
                        // sort is moved to sortIndex, keeping that sort's existing direction.
                        i2 = sortIndex;
                        while (i2 < defn.Sorts.Count)
                        {
                            if (string.Compare(defn.Sorts[i2].SortField.Name, fieldName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                sc.Move(defn.Sorts[i2], sortIndex);
                                break;
                            }
                            i2++;
                        }
                        // With no match, a clone of the sort at sortIndex is given the new field
                        // and direction and inserted at sortIndex, which pushes the old one to
                        // sortIndex + 1, where it is removed.
                        if (i2 == defn.Sorts.Count)
                        {
                            ISCRSort sortToInsert = defn.Sorts[sortIndex].Clone(true);
                            sortToInsert.SortField = sortField;
                            sortToInsert.Direction = sortDirection;
                            sc.Add(sortIndex, sortToInsert);
                            sc.Remove(defn.Sorts[sortIndex + 1]);
                        }
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        
        #region Printer Methods


        /// <summary>
        /// Records the printer name and routes the report to it; for RFID reports it also prints
        /// once to a temporary file and keeps the file's text for GetZPLCommand.
        /// </summary>
        public void SetPrinter(string theDriver, string thePrinter, string thePort)
        {
            ThePrinter = thePrinter;
            try
            {
                var ps = new PrinterSettings();
                ps.PrinterName = thePrinter;
                PrintOptions.PrinterName = thePrinter;

                if (RFIDReport)
                {
                    // A GUID in the file name keeps concurrent calls from sharing a temporary
                    // file.
                    var thePrinterFileName = string.Format("CM-RFID-{0}.zpl", Guid.NewGuid().ToString());
                    var p = Path.Combine(Path.GetTempPath(), thePrinterFileName);

                    PrinterSettings ps2 = new PrinterSettings();
                    ps2.PrinterName = ThePrinter;
                    ps2.PrintToFile = true;
                    ps2.PrintFileName = p;
                    // Printing with PrintToFile set sends the printer driver's output to the
                    // temporary file instead of the device, which is what gets read back here.
                    PrintToPrinter(ps2, ps2.DefaultPageSettings, false);

                    ZPLCommand = File.ReadAllText(p);

                    File.Delete(p);
                }
            }
            catch (Exception)
            {
                // On any failure the report's printer name is cleared, while the ThePrinter value
                // stored above is kept.
                PrintOptions.PrinterName = string.Empty;
            }
        }


        #endregion

       

        public string GetRptFriendlyName()
        {
            return this.RptFriendlyName;
        }

        /// <summary>
        /// A null or empty name is ignored so the current friendly name is kept.
        /// </summary>
        public void SetRptFriendlyName(string n)
        {
            if (!string.IsNullOrEmpty(n))
            {
                this.RptFriendlyName = n;
            }
        }
        #endregion

        /// <summary>
        /// Sets the export format type and, for some formats, its options from the requested
        /// format; any value not listed falls back to PortableDocFormat.
        /// </summary>
        private void MapExportType(ExportOptions eo, CmExportFormat rEF, string outputFileName)
        {
            if (rEF == CmExportFormat.PDF)
            {
                eo.ExportFormatType = ExportFormatType.CrystalReport;
            }
            else if (rEF == CmExportFormat.Excel 
                || rEF == CmExportFormat.ExcelRecord 
                || rEF == CmExportFormat.ExcelDataOnly
                || rEF == CmExportFormat.ExcelWorkbook
                )
            {
                eo.ExportFormatType = ExportFormatType.Excel;
                // The Excel family shares one format type with grid lines shown.
                var eco = ExportOptions.CreateExcelFormatOptions();
                eco.ShowGridLines = true;
                eo.ExportFormatOptions = eco;               
            }
            else if (rEF == CmExportFormat.ExcelNoFormat
                || rEF == CmExportFormat.ExcelWorkbookNoFormat
                )
            {
                eo.ExportFormatType = ExportFormatType.ExcelRecord;
                // The no-format Excel variants use record-style Excel with data-only options.
                var eco = ExportOptions.CreateDataOnlyExcelFormatOptions();
                eo.ExportFormatOptions = eco;
            }
            else if (rEF == CmExportFormat.Access
                || rEF == CmExportFormat.AccessNoFormat
                )
            {
                eo.ExportFormatType = ExportFormatType.TabSeperatedText;
            }
            else if (rEF == CmExportFormat.Word)
            {
                eo.ExportFormatType = ExportFormatType.WordForWindows;
            }
            else if (rEF == CmExportFormat.DelimitedText)
            {
                eo.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                var eco = ExportOptions.CreateCharacterSeparatedValuesFormatOptions();
                // Delimited text uses empty separator and delimiter strings and leaves out both
                // report and group sections.
                eco.SeparatorText = string.Empty;
                eco.Delimiter = string.Empty;
                eco.ExportMode = CsvExportMode.Standard;
                eco.ReportSectionsOption = CsvExportSectionsOption.DoNotExport;
                eco.GroupSectionsOption = CsvExportSectionsOption.DoNotExport;

                eo.ExportFormatOptions = eco;
            }
            else if (rEF == CmExportFormat.HTML)
            {
                eo.ExportFormatType = ExportFormatType.HTML40;
                var ho = ExportOptions.CreateHTMLFormatOptions();

                ho.HTMLEnableSeparatedPages = false;
                // HTML export uses the output file name as both the HTML file name and its base
                // folder name.
                ho.HTMLFileName = outputFileName;
                ho.HTMLBaseFolderName = outputFileName;
                eo.ExportFormatOptions = ho;
            }
            else if (rEF == CmExportFormat.WebPage)
            {
                eo.ExportFormatType = ExportFormatType.HTML32;
                var ho = ExportOptions.CreateHTMLFormatOptions();
                eo.ExportFormatOptions = ho;

                ho.HTMLFileName = outputFileName;
                ho.HTMLBaseFolderName = outputFileName;

            }
            else if (rEF == CmExportFormat.RTF)
            {
                eo.ExportFormatType = ExportFormatType.RichText;
                var ro = ExportOptions.CreatePdfRtfWordFormatOptions();
                eo.ExportFormatOptions = ro;
            }
            else if (rEF == CmExportFormat.Text)
            {
                // Text export produces comma-separated, double-quote-delimited values with report
                // sections included and group sections exported as isolated blocks.
                eo.ExportFormatType = ExportFormatType.CharacterSeparatedValues;
                var set = ExportOptions.CreateCharacterSeparatedValuesFormatOptions();

                set.GroupSectionsOption = CsvExportSectionsOption.ExportIsolated;
                set.Delimiter = "\"";
                set.ReportSectionsOption = CsvExportSectionsOption.Export;
                set.ExportMode = CsvExportMode.Standard;
                set.SeparatorText = ",";
                eo.ExportFormatOptions = set;
            }
            else if (rEF == CmExportFormat.RichText)
            {
                eo.ExportFormatType = ExportFormatType.PortableDocFormat;
                var po = ExportOptions.CreatePdfFormatOptions();
                eo.ExportFormatOptions = po;
            }
            else if (rEF == CmExportFormat.NoFormatting)
            {
                eo.ExportFormatType = ExportFormatType.Text;
                var to = ExportOptions.CreateTextFormatOptions();
                // Plain text export is set to 16 characters per inch, with lines per page set to
                // 0.
                to.CharactersPerInch = 16;
                to.LinesPerPage = 0;
                eo.ExportFormatOptions = to;

            }
            else if (rEF == CmExportFormat.XML)
            {
                eo.ExportFormatType = ExportFormatType.Xml;
                var xo = ExportOptions.CreateXmlExportFormatOptions();
                xo.ExportSelection = 0;

                eo.ExportFormatOptions = xo;
            }
            else
            {
                eo.ExportFormatType = ExportFormatType.PortableDocFormat;
            }
        }


        /// <summary>
        /// Exports to the disk file outputFileName in the mapped format; format options are set
        /// before the destination, and the base Export writes the file.
        /// </summary>
        public void Export(CmExportFormat rEF, string outputFileName)
        {
            var qq = new ExportOptions();

            var dfd = ExportOptions.CreateDiskFileDestinationOptions();

            MapExportType(qq, rEF, outputFileName);

            qq.ExportDestinationType = ExportDestinationType.DiskFile;
            dfd.DiskFileName = outputFileName;
            qq.ExportDestinationOptions = dfd;
            this.Export(qq);
        }



    }

}

#pragma warning restore 1591
