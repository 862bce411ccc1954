/*
 * Maps one report record to the database through an object-relational mapper on CSLA business base
 * classes. The record holds scalar fields, read and written by member name through an indexer,
 * plus two child lists: one of per-function security rows and one of per-site access rows. The
 * Add/Remove methods only flag or unflag rows with DeferredDelete; OnSave drops flagged rows, sets
 * ReportSiteOption from whether site rows remain, and updates schedule objects before the base
 * save runs. A validation rule on ReportFilename gathers those schedules and the old file name, so
 * the save rewrites schedules only after that rule has run. Static helpers look reports up by file
 * name, read the highest sensitivity for a file, and build a section's report list filtered by
 * employee permission and optionally by site.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Wilson.ORMapper;
using System.Diagnostics.CodeAnalysis;
using Csla;
using Csla.WORMapper;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper.Util;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Ranger;
using System.Linq;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// DataObject(true) marks the type for design-time data binding tools; IComparable orders
    /// records by ReportId alone (see CompareTo).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public class Reports : PersistBase<Reports>, Util.IActiveRecord, Wilson.ORMapper.IObjectHelper, IComparable<Reports>
    {
        #region Methods
        /// <summary>
        /// Check whether the Site Id is assigned security
        /// </summary>
        /// <param name="nFunctionId">Search function id</param>
        /// <returns>true if security else false</returns>
        public bool IsAssignedSecurity(int nFunctionId)
        {
            // Scans the whole list and stops at the first row with this FunctionId. The
            // DeferredDelete flag is not checked, so a function removed through
            // RemoveReportSecurity still reads as assigned until OnSave drops the row.
            bool bHaveSecurity = false;
            foreach (ReportSecurity e in ReportSecurityList)
            {
                if (e.FunctionId == nFunctionId)
                {
                    bHaveSecurity = true;
                    break;
                }
            }
            return bHaveSecurity;
        }

        /// <summary>
        /// Returns the first row with the given FunctionId, flagged or not, or null when there is
        /// none; Add and Remove use it so a flagged row can be revived instead of duplicated.
        /// </summary>
        protected ReportSecurity FindReportSecurity(Int32 functionId)
        {
            foreach (ReportSecurity item in ReportSecurityList)
            {
                if (item.FunctionId == functionId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// A missing function gets a new child row that copies this record's ReportId; an existing
        /// row only loses its DeferredDelete flag. For example, removing function 7 and adding it
        /// again before a save keeps the original row and creates no second one, and adding an
        /// unflagged existing id does nothing.
        /// </summary>
        public void AddReportSecurity(Int32 functionId)
        {
            ReportSecurity p = FindReportSecurity(functionId);
            if (p == null)
            {
                ReportSecurity item = ReportSecurityList.AddNew();
                item.ReportId = ReportId;
                item.FunctionId = functionId;
            }
            else
            {
                if (p.DeferredDelete)
                {
                    p.DeferredDelete = false;
                }
            }
        }

        /// <summary>
        /// Only flags the row; an id that is not in the list is a no-op, and the row leaves the
        /// list when OnSave runs.
        /// </summary>
        public void RemoveReportSecurity(Int32 functionId)
        {
            ReportSecurity p = FindReportSecurity(functionId);
            if (p != null)
            {
                p.DeferredDelete = true;
            }
        }

        /// <summary>
        /// Site ids are compared with string ==, which is ordinal and case-sensitive, so "a" and
        /// "A" are different sites here.
        /// </summary>
        protected ReportSite FindReportSite(String siteId)
        {
            foreach (ReportSite item in SiteAccessList)
            {
                if (item.SiteID == siteId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Same revive-or-append rule as AddReportSecurity, but keyed by site id in SiteAccessList.
        /// </summary>
        public void AddReportSite(String siteId)
        {
            ReportSite p = FindReportSite(siteId);
            if (p == null)
            {
                ReportSite item = SiteAccessList.AddNew();
                item.ReportId = ReportId;
                item.SiteID = siteId;
            }
            else
            {
                if (p.DeferredDelete)
                {
                    p.DeferredDelete = false;
                }
            }
        }

        /// <summary>
        /// Flags the site row for OnSave to drop; an unknown site id is ignored.
        /// </summary>
        public void RemoveReportSite(String siteId)
        {
            ReportSite p = FindReportSite(siteId);
            if (p != null)
            {
                p.DeferredDelete = true;
            }
        }
        #endregion

        #region OnSave

        /// <summary>
        /// The order of steps matters: child lists are pruned and ReportSiteOption is set before
        /// base.OnSave persists the record, so the saved row and its children agree.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            // FieldExists is checked first, so a child list that was never touched is not created
            // just to be scanned; an untouched list keeps its rows.
            if (FieldManager.FieldExists(ReportSecurityListProperty))
            {
                //Delete the ReportSecurity
                for (int i = ReportSecurityList.Count - 1; i >= 0; i--)
                {
                    // The loop runs backward so that RemoveAt does not shift items still to be
                    // visited. With three rows flagged at indexes 1 and 2, index 2 is removed,
                    // then index 1, and index 0 stays.
                    if (ReportSecurityList[i].DeferredDelete)
                    {
                        ReportSecurityList.RemoveAt(i);
                    }
                }
            }

            if (FieldManager.FieldExists(SiteAccessListProperty))
            {
                //Delete the ReportSiteAccess
                for (int i = SiteAccessList.Count - 1; i >= 0; i--)
                {
                    if (SiteAccessList[i].DeferredDelete)
                    {
                        SiteAccessList.RemoveAt(i);
                    }
                }
                // Set to 1 when any site rows remain, else 0. The site-filtered list query treats
                // 1 as site-restricted and NULL or 0 as open to all sites. For example, removing
                // both of a report's two sites makes it 0. The value is left unchanged when the
                // site list was never touched.
                ReportSiteOption = (byte)(SiteAccessList.Count > 0 ? 1 : 0);
            }

            // The list is filled only by SyncRptNameWithSchedules. Each schedule swaps the old
            // report path for the current file name and is updated with the same transaction
            // object that the base save receives.
            if (AssociateRangerBOSchedules != null && AssociateRangerBOSchedules.Count > 0)
            {
                foreach (IRangerBO item in AssociateRangerBOSchedules)
                {
                    item.ModifyChosenReportPath(_oldReportPath, ReportFilename);
                    item.Update(transaction);
                }
            }

            // Runs last, after the child lists are pruned and ReportSiteOption is set.
            base.OnSave(transaction);
        }
        #endregion

        #region ValidationRules

        #region ReferentialIntegrityRules
        private static void AddClassReferentialIntegrityRules()
        {
            // Registers ReportSecurity and ReportSite as tables tied to this record by ReportId,
            // each with the Restrict rule.
            IMPLEMENT_RELATEDTABLEEX("ReportSecurity", "ReportId", IntegrityRule.Restrict);
            IMPLEMENT_RELATEDTABLEEX("ReportSite", "ReportId", IntegrityRule.Restrict);
        }

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        #endregion
        protected override void AddBusinessRules()
        {
            // Base rules are added first, then this record's rules. ReportName must be unique,
            // ReportSectionId must be nonzero and exist as a ReportSection key, and ReportFilename
            // gets a duplicate warning and the schedule sync.
            base.AddBusinessRules();
            ValidationRules.AddRule<Reports>(UniqueName, "ReportName");
            ValidationRules.AddRule(CustomRules.NonZeroValue, "ReportSectionId");
            ValidationRules.AddRule(ReportSection.KeyValueExists, "ReportSectionId");
            ValidationRules.AddRule<Reports>(RptNameWarningIfNotUnique, "ReportFilename");
            ValidationRules.AddRule<Reports>(SyncRptNameWithSchedules, "ReportFilename");
        }

        private static bool RptNameWarningIfNotUnique(Reports target, RuleArgs e)
        {
            // An empty or null file name skips the query. Otherwise the query looks for any other
            // record (ReportId differs) with the same file name.
            if (!string.IsNullOrEmpty(target._reportFilename) && GetFirst("ReportId <> {0} AND ReportFilename = {1}", "ReportId", target._reportId, target._reportFilename) != null)
            {
                e.Description = string.Format("Report with file name '{0}' already exists. Use of duplicate report names may cause problems and is not recommended.", target._reportFilename);
                // Warning severity reports the duplicate without making it an error, so a
                // duplicate file name is allowed but flagged.
                e.Severity = RuleSeverity.Warning;
                return false;
            }

            return true;
        }

        private static bool SyncRptNameWithSchedules(Reports target, RuleArgs e)
        {

            // Runs only for records already saved, since a new record has no schedules pointing at
            // an old name; it always returns true and is used for its side effect.
            if (!target.IsNew)
            {
                // Reads the ValueCache entry keyed by the field name, the same name the
                // ReportFilename setter passes to OnPropertyChanging, and uses it as the old path.
                var oldstrPath = target.ValueCache[nameof(_reportFilename)] as string;
                var assemblyQualifiedName = "ValviVik.CribMaster.BOL.Ranger.RangerBO, CMBOL";
                // The schedule type is loaded by assembly-qualified name at run time, so this
                // assembly needs no compile-time reference to it. Its public static
                // RangerBOsContainingReportName is called with the old path, and the result is
                // cast with as, so any other return type gives null.
                var rangerBOType = Type.GetType(assemblyQualifiedName);
                var loRangerBOs = MethodCaller.CallMethodIfImplemented(rangerBOType,
                                                          "RangerBOsContainingReportName",
                                                          BindingFlags.Static | BindingFlags.Public,
                                                          oldstrPath) as List<IRangerBO>;

                // A null or empty result leaves both properties as they were; a non-empty one arms
                // OnSave to rewrite those schedules.
                if (loRangerBOs != null && loRangerBOs.Count() > 0)
                {
                    target.AssociateRangerBOSchedules = loRangerBOs;
                    target._oldReportPath = oldstrPath;
                }
            }
            return true;
        }
        #endregion

        #region ObjectAuthorizationRules
        #endregion
        /// <summary>
        /// A child list loaded through GetRelatedChildList under the property registered just
        /// below; OnSave prunes it and derives ReportSiteOption from it.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public WORMapperBusinessListBase<ReportSite> SiteAccessList { get { return GetRelatedChildList<ReportSite>(SiteAccessListProperty); } }
        private static PropertyInfo<WORMapperBusinessListBase<ReportSite>> SiteAccessListProperty = RegisterProperty<WORMapperBusinessListBase<ReportSite>>(new PropertyInfo<WORMapperBusinessListBase<ReportSite>>("SiteAccessList"));
        /// <summary>
        /// Child list of per-function security rows, searched by FindReportSecurity and pruned in
        /// OnSave.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public WORMapperBusinessListBase<ReportSecurity> ReportSecurityList { get { return GetRelatedChildList<ReportSecurity>(ReportSecurityListProperty); } }
        private static PropertyInfo<WORMapperBusinessListBase<ReportSecurity>> ReportSecurityListProperty = RegisterProperty<WORMapperBusinessListBase<ReportSecurity>>(new PropertyInfo<WORMapperBusinessListBase<ReportSecurity>>("ReportSecurityList"));

        /// <summary>
        /// Null until SyncRptNameWithSchedules finds matching schedules; read only by OnSave.
        /// </summary>
        private List<IRangerBO> AssociateRangerBOSchedules
        {
            get;
            set;
        }
        /// <summary>
        /// The file name captured together with the schedules, passed to each schedule in OnSave as
        /// the path to replace.
        /// </summary>
        private string _oldReportPath
        {
            get;
            set;
        }

        #region Properties

        /// <summary>
        /// Both null and false count as active; only an explicit true makes the record inactive.
        /// </summary>
        bool Util.IActiveRecord.IsActiveRecord { get { return ReportInactive != (true); } }

        #region ReportId Property

        int _reportId;

        [DataObjectField(true, true), DisplayColumn("No.", 9), ReadOnly(true)]
        public int ReportId
        {
            get { return _reportId; }
            internal set
            {
                // The equality guard skips the change notifications when the value is the same.
                // OnPropertyChanging receives the property name, the old value and the field name,
                // and every setter below follows this same pattern.
                if (_reportId != value)
                {
                    OnPropertyChanging("ReportId", _reportId, "_reportId");
                    _reportId = value;
                    OnPropertyChanged("ReportId");
                }
            }
        }
        #endregion

        #region ReportSectionId Property

        /// <summary>
        /// Must be nonzero and match an existing ReportSection key (see AddBusinessRules); the list
        /// command filters by it.
        /// </summary>
        int _reportSectionId;

        [DisplayColumn("Report Section", 0)]
        public int ReportSectionId
        {
            get { return _reportSectionId; }
            set
            {
                if (_reportSectionId != value)
                {
                    OnPropertyChanging("ReportSectionId", _reportSectionId, "_reportSectionId");
                    _reportSectionId = value;
                    OnPropertyChanged("ReportSectionId");
                }
            }
        }
        #endregion

        #region ReportName Property

        string _reportName;

        [DisplayColumn("Report Name", 1)]
        public string ReportName
        {
            get { return _reportName; }
            set
            {
                if (_reportName != value)
                {
                    OnPropertyChanging("ReportName", _reportName, "_reportName");
                    _reportName = value;
                    OnPropertyChanged("ReportName");
                }
            }
        }
        #endregion

        #region ReportFilename Property

        /// <summary>
        /// Used only as a bare file name by the lookups, which strip any leading path before
        /// searching.
        /// </summary>
        string _reportFilename;

        [DisplayColumn("File Name", 2)]
        public string ReportFilename
        {
            get { return _reportFilename; }
            set
            {
                if (_reportFilename != value)
                {
                    OnPropertyChanging("ReportFilename", _reportFilename, "_reportFilename");
                    _reportFilename = value;
                    OnPropertyChanged("ReportFilename");
                }
            }
        }
        #endregion

        #region ReportSequence Property

        int? _reportSequence;

        [DisplayColumn("Seq", 4)]
        public int? ReportSequence
        {
            get { return _reportSequence; }
            set
            {
                if (_reportSequence != value)
                {
                    OnPropertyChanging("ReportSequence", _reportSequence, "_reportSequence");
                    _reportSequence = value;
                    OnPropertyChanged("ReportSequence");
                }
            }
        }
        #endregion

        #region ReportAutoSelect Property

        bool? _reportAutoSelect;

        [DisplayColumn("Auto-select", 8)]
        public bool? ReportAutoSelect
        {
            get { return _reportAutoSelect; }
            set
            {
                if (_reportAutoSelect != value)
                {
                    OnPropertyChanging("ReportAutoSelect", _reportAutoSelect, "_reportAutoSelect");
                    _reportAutoSelect = value;
                    OnPropertyChanged("ReportAutoSelect");
                }
            }
        }
        #endregion

        #region ReportDisableSort Property

        bool? _reportDisableSort;

        [DisplayColumn("No Sort", 5)]
        public bool? ReportDisableSort
        {
            get { return _reportDisableSort; }
            set
            {
                if (_reportDisableSort != value)
                {
                    OnPropertyChanging("ReportDisableSort", _reportDisableSort, "_reportDisableSort");
                    _reportDisableSort = value;
                    OnPropertyChanged("ReportDisableSort");
                }
            }
        }
        #endregion

        #region ReportHeader Property

        string _reportHeader;

        public string ReportHeader
        {
            get { return _reportHeader; }
            set
            {
                if (_reportHeader != value)
                {
                    OnPropertyChanging("ReportHeader", _reportHeader, "_reportHeader");
                    _reportHeader = value;
                    OnPropertyChanged("ReportHeader");
                }
            }
        }
        #endregion

        #region ReportFooter Property

        string _reportFooter;

        public string ReportFooter
        {
            get { return _reportFooter; }
            set
            {
                if (_reportFooter != value)
                {
                    OnPropertyChanging("ReportFooter", _reportFooter, "_reportFooter");
                    _reportFooter = value;
                    OnPropertyChanged("ReportFooter");
                }
            }
        }
        #endregion

        #region SensitivityLevel Property

        /// <summary>
        /// GetSensitivity returns the highest of these values across every record matching a file
        /// name, and 0 when all are null.
        /// </summary>
        int? _sensitivityLevel;

        [DisplayColumn("Sensitivity Level", 6)]
        public int? SensitivityLevel
        {
            get { return _sensitivityLevel; }
            set
            {
                if (_sensitivityLevel != value)
                {
                    OnPropertyChanging("SensitivityLevel", _sensitivityLevel, "_sensitivityLevel");
                    _sensitivityLevel = value;
                    OnPropertyChanged("SensitivityLevel");
                }
            }
        }
        #endregion

        #region ReportDescription Property

        string _reportDescription;

        [DisplayColumn("Description", 3)]
        public string ReportDescription
        {
            get { return _reportDescription; }
            set
            {
                if (_reportDescription != value)
                {
                    OnPropertyChanging("ReportDescription", _reportDescription, "_reportDescription");
                    _reportDescription = value;
                    OnPropertyChanged("ReportDescription");
                }
            }
        }
        #endregion

        #region InteractiveOption Property

        byte? _interactiveOption;

        [DisplayColumn("Interactive Only", 7)]
        public byte? InteractiveOption
        {
            get { return _interactiveOption; }
            set
            {
                if (_interactiveOption != value)
                {
                    OnPropertyChanging("InteractiveOption", _interactiveOption, "_interactiveOption");
                    _interactiveOption = value;
                    OnPropertyChanged("InteractiveOption");
                }
            }
        }
        #endregion

        #region ReportSiteOption Property

        /// <summary>
        /// Written by OnSave from the site list: 1 restricts the report to its sites, and NULL or 0
        /// leaves it unrestricted in the site-filtered list.
        /// </summary>
        byte? _reportSiteOption;

        public byte? ReportSiteOption
        {
            get { return _reportSiteOption; }
            set
            {
                if (_reportSiteOption != value)
                {
                    OnPropertyChanging("ReportSiteOption", _reportSiteOption, "_reportSiteOption");
                    _reportSiteOption = value;
                    OnPropertyChanged("ReportSiteOption");
                }
            }
        }
        #endregion

        #region ReportInactive Property

        /// <summary>
        /// The list queries keep rows where this is NULL or 0, matching IsActiveRecord.
        /// </summary>
        bool? _reportInactive;

        [DisplayColumn("Inactive", 10)]
        public bool? ReportInactive
        {
            get { return _reportInactive; }
            set
            {
                if (_reportInactive != value)
                {
                    OnPropertyChanging("ReportInactive", _reportInactive, "_reportInactive");
                    _reportInactive = value;
                    OnPropertyChanged("ReportInactive");
                }
            }
        }
        #endregion

        #region RenderCount Property

        int? _renderCount;

        /// <summary>
        /// The setter is internal, so only code in this assembly changes the count.
        /// </summary>
        [DisplayColumn("Render Count", 11), ReadOnly(true)]
        public int? RenderCount
        {
            get { return _renderCount; }
            internal set
            {
                if (_renderCount != value)
                {
                    OnPropertyChanging("RenderCount", _renderCount, "_renderCount");
                    _renderCount = value;
                    OnPropertyChanged("RenderCount");
                }
            }
        }
        #endregion
        #endregion

        #region Lifecycle Events
        protected Reports()
        { }

        /// <summary>
        /// Passes startTracking through to the base class.
        /// </summary>
        public Reports(bool startTracking)
            : base(startTracking)
        { }
        #endregion

        #region IObjectHelper implementation
        /// <summary>
        /// Returns the boxed int key; GetPrimaryKeyMember names the matching indexer case.
        /// </summary>
        public override Object GetPrimaryKeyValue()
        {
            return _reportId;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reportId";
        }

        /// <summary>
        /// The mapper reads and writes fields by member name through this indexer. Every mapped
        /// field needs a case in both get and set; a name missing from either throws an exception
        /// that includes the name.
        /// </summary>
        Object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reportId": return _reportId;
                    case "_reportSectionId": return _reportSectionId;
                    case "_reportName": return _reportName;
                    case "_reportFilename": return _reportFilename;
                    case "_reportSequence": return _reportSequence;
                    case "_reportAutoSelect": return _reportAutoSelect;
                    case "_reportDisableSort": return _reportDisableSort;
                    case "_reportHeader": return _reportHeader;
                    case "_reportFooter": return _reportFooter;
                    case "_sensitivityLevel": return _sensitivityLevel;
                    case "_reportDescription": return _reportDescription;
                    case "_interactiveOption": return _interactiveOption;
                    case "_reportSiteOption": return _reportSiteOption;
                    case "_reportInactive": return _reportInactive;
                    case "_renderCount": return _renderCount;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null value is ignored and the field keeps its current value, so
                // a NULL column for a non-nullable int leaves the field as it is instead of
                // failing the cast. Outside loading, null cast to int throws.
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_reportId":
                        // These are unboxing casts, so the value must be the exact boxed type: a
                        // boxed long for an int field throws InvalidCastException.
                        _reportId = (int)value;
                        break;
                    case "_reportSectionId":
                        _reportSectionId = (int)value;
                        break;
                    case "_reportName":
                        _reportName = (string)value;
                        break;
                    case "_reportFilename":
                        _reportFilename = (string)value;
                        break;
                    case "_reportSequence":
                        _reportSequence = (int?)value;
                        break;
                    case "_reportAutoSelect":
                        _reportAutoSelect = (bool?)value;
                        break;
                    case "_reportDisableSort":
                        _reportDisableSort = (bool?)value;
                        break;
                    case "_reportHeader":
                        _reportHeader = (string)value;
                        break;
                    case "_reportFooter":
                        _reportFooter = (string)value;
                        break;
                    case "_sensitivityLevel":
                        _sensitivityLevel = (int?)value;
                        break;
                    case "_reportDescription":
                        _reportDescription = (string)value;
                        break;
                    case "_interactiveOption":
                        _interactiveOption = (byte?)value;
                        break;
                    case "_reportSiteOption":
                        _reportSiteOption = (byte?)value;
                        break;
                    case "_reportInactive":
                        _reportInactive = (bool?)value;
                        break;
                    case "_renderCount":
                        _renderCount = (int?)value;
                        break;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion


        #region Custom Commands
        #region User
        public static SQLFilterBuilder GetRptFileNameFilter(string rptFileName)
        {
            // Matches a record whose file name equals the name, or is LIKE
            // DatabaseHelper.LikeCharacter followed by a backslash and the name. When that
            // character is the database wildcard, a stored path ending in \Report1.rpt also
            // matches Report1.rpt.
            SQLFilterBuilder filter = new SQLFilterBuilder();
            filter.AppendFormat("ReportFilename={0} OR ReportFilename LIKE {1}", rptFileName, DatabaseHelper.LikeCharacter.ToString() + "\\" + rptFileName);
            return filter;
        }

        public static Reports GetWithRptFileName(string rptFileName)
        {
            // Check if path is full path like C:\Program Files\CribMaster\x3\Report1.rpt
            // If so, just get the file name
            int nIndex = rptFileName.LastIndexOf('\\');
            // Keeps only the text after the last backslash: "x\y\Report1.rpt" becomes
            // "Report1.rpt", and a name with no backslash gives -1 and stays as it is. A null name
            // throws here.
            if (nIndex > -1) rptFileName = rptFileName.Substring(nIndex + 1);

            SQLFilterBuilder filter = GetRptFileNameFilter(rptFileName);

            // Returns the first match under "ReportId"; the validation rule above treats a
            // GetFirst result of null as no match.
            return Reports.GetFirst(filter.GetFilterString(), "ReportId", filter.Parameters);
        }

        //CR515
        public static int GetSensitivity(string rptFileName)
        {
            int sensitivity = 0;

            // Check if path is full path like C:\Program Files\CribMaster\x3\Report1.rpt
            // If so, just get the file name
            int nIndex = rptFileName.LastIndexOf('\\');
            // The same path stripping as GetWithRptFileName, so both lookups match by bare file
            // name.
            if (nIndex > -1) rptFileName = rptFileName.Substring(nIndex + 1);


            SQLFilterBuilder filter = GetRptFileNameFilter(rptFileName);
            // Prepends the SELECT so the shared filter becomes a full query. If the exact name and
            // a path ending in it match records with levels 2 and 5, the result is 5.
            filter.Insert(0, "Select Max(SensitivityLevel) FROM Reports Where ");
            DataTable results = SQLCommandDataTableParams.Execute(filter.GetFilterString(), Reports.DatabaseKey, filter.Parameters);
            if (results.Rows.Count > 0)
            {
                // MAX over no matching rows still returns one row holding NULL, so this check is
                // what keeps the result at 0 when nothing matches.
                if (!System.DBNull.Value.Equals(results.Rows[0][0]))
                {
                    sensitivity = Convert.ToInt32(results.Rows[0][0]);
                }
            }
            return sensitivity;
        }
        #endregion

        #region Load/Save/Delete
        // Used by the crystal report's response file
        // So leave this code here.
        [Serializable]
        internal class GetEmployeeFilteredReportListCommand : CommandWithArg<IList<Reports>, GetEmployeeFilteredReportListCommand, string, int, bool>
        {
            /// <summary>
            /// Passes on the three command arguments: the first goes to EMPLOYEE.Get, the second is
            /// the section id, and the third turns site filtering on.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                _result = GetEmployeeFilteredReportScheduleList(EMPLOYEE.Get(_arg), _arg2, _arg3);
            }

            private static IList<Reports> GetEmployeeFilteredReportScheduleList(EMPLOYEE e, int sectionId, bool EnableSiteFilter)
            {
                // When this is true, the per-report HasPermission checks below are skipped and
                // every active report in the section is returned.
                bool SecurityAllowed = ReportSecurity.HasAllReportPermissions();

                // For security to work, need to pass employee
                if (e == null) e = EMPLOYEE.Get(EMPLOYEE.GetCurrentUserId());

                // If neither the given employee nor the current user resolves to an employee,
                // neither branch runs and this empty list is returned.
                var list = WORMapperEditableRootList<Reports>.Create();
                if (EnableSiteFilter == false)
                {
                    if (e != null)
                    {
                        SQLFilterBuilder filter = new SQLFilterBuilder();
                        // Active reports in the section only; an inactive value of NULL counts as
                        // active, as in IsActiveRecord.
                        filter.AppendFormat("REPORTSECTIONID={0} AND (REPORTINACTIVE IS NULL OR REPORTINACTIVE=0)", sectionId);
                        WORMapperReadOnlyListBase<Reports> results = Reports.GetReadOnlyList(filter.GetFilterString(), "ReportId", filter.Parameters);

                        if (SecurityAllowed)
                        {
                            // This branch returns the read-only result itself with AllowEdit set,
                            // not the editable list built above.
                            results.AllowEdit = true;
                            return results;
                        }
                        else
                        {
                            // Without full permission, each report is kept only if the employee's
                            // HasPermission accepts it.
                            foreach (Reports item in results)
                            {
                                if (e.HasPermission(item))
                                {
                                    list.Add(item);
                                }
                            }
                        }
                        return list;
                    }
                }
                else if (e != null)
                {

                    // Site filtering runs two queries. This one finds active reports with no site
                    // restriction (site option NULL or 0); filter1 finds site-restricted reports
                    // (option 1) that have a ReportSite row the employee can reach.
                    String filterString = string.Format("REPORTSECTIONID={0} AND (REPORTINACTIVE IS NULL OR REPORTINACTIVE=0) AND (REPORTSITEOPTION IS NULL OR REPORTSITEOPTION = 0)", sectionId);

                    StringBuilder filter1 = new StringBuilder();
                    filter1.Append(string.Format("REPORTSECTIONID={0} AND (REPORTINACTIVE IS NULL OR REPORTINACTIVE=0) AND REPORTSITEOPTION = 1 AND (EXISTS (SELECT * FROM reportsite WHERE Reports.ReportId=ReportSite.ReportId", sectionId, e.Id));
                    object filterParameter;
                    if (!GlobalSettingsCache.CribSecurity)
                    {
                        // Without crib security, the site row must be the employee's site or a
                        // site whose SITEPROFILE parent is that site. For example, with employee
                        // site A and a site row B whose parent is A, the report is included. Each
                        // appended tail closes the two parentheses left open by the first part.
                        filter1.Append(" AND (ReportSite.SITEID={0} OR EXISTS (SELECT * FROM SITEPROFILE WHERE SITEPROFILE.SITEID=ReportSite.SITEID AND SITEPROFILE.PARENTSITEID={0}))))");
                        filterParameter = e.EmployeeSiteID ?? string.Empty;
                    }
                    else
                    {
                        // With crib security, the site row must appear in VEMPLOYEESITE for this
                        // employee with a nonzero siteaccessoption, so the parameter is the
                        // employee id.
                        filter1.Append(" AND EXISTS (select * from VEMPLOYEESITE t2 where ReportSite.SITEID=t2.siteid AND t2.employeeid={0} AND t2.siteaccessoption <> 0)))");
                        filterParameter = e.Id;
                    }

                    WORMapperReadOnlyListBase<Reports> noSiteFilterReports = Reports.GetReadOnlyList(filterString);
                    WORMapperReadOnlyListBase<Reports> siteFilteredReports = Reports.GetReadOnlyList(filter1.ToString(), "ReportId", new object[] { filterParameter });

                    // Site-restricted reports are added first and unrestricted ones after, with or
                    // without the permission check.
                    if (SecurityAllowed)
                    {
                        list.AddRange(siteFilteredReports);
                        list.AddRange(noSiteFilterReports);
                    }
                    else
                    {
                        // Both groups are filtered by HasPermission, in the same order as above.
                        foreach (Reports withoutSiteItem in siteFilteredReports)
                        {
                            if (e.HasPermission(withoutSiteItem))
                            {
                                list.Add(withoutSiteItem);
                            }
                        }

                        foreach (Reports siteOptionItem in noSiteFilterReports)
                        {
                            if (e.HasPermission(siteOptionItem))
                            {
                                list.Add(siteOptionItem);
                            }
                        }
                    }
                    return list;
                }
                return list;
            }
        }
        #endregion

        #endregion



        #region IComparable Members

        /// <summary>
        /// Compares ReportId alone, so two records with the same id compare equal whatever their
        /// other fields; 3 against 7 gives -1.
        /// </summary>
        public int CompareTo(Reports other)
        {
            if (_reportId == other._reportId)
            { return 0; }
            else if (_reportId > other._reportId)
            { return 1; }
            else
            { return -1; }
        }

        #endregion
    }
}
