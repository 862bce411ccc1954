/*
 * Upgrades one database category's schema from the revision stored in its settings to the last
 * revision of that category's change list. The constructor chooses the list, the settings section,
 * and whether settings are read through GlobalSettings or through commands on the category's
 * database key. CheckDatabase first ensures a settings table exists, then loops on PendingChanges,
 * which GetFirstPendingChangeIndex derives from the stored revisions. Each pass checks the server
 * and either hands the work to a static upgrade handler or applies the changes itself. Each
 * change's ordinal is recorded in AttemptedRevision before it is saved. Nested commands switch
 * optional features, and two static members locate SQL script files.
 */
namespace ValviVik.CribMaster.Data.Schema
{
    using System;
    using System.Configuration;
    using System.Text;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.IO;
    using System.Diagnostics;
    using System.ComponentModel;

    using DevExpress.Data.Filtering;

    using ValviVik.CribMaster.Util;

    using Csla;
    using Csla.WORMapper;
    using Csla.WORMapper.Util;

    using Wilson.ORMapper;

	using ValviVik.CribMaster.Data.Util;


    [DatabaseReset("OnDatabaseReset", null, 1)]
    public partial class SchemaChangeMgr : TransactionableObject<SchemaChangeMgr>, ISimpleTransaction
    {    
        /// <summary>
        /// Equals the Revision of the first BaseSchemaChangeList entry, the value from which
        /// MinimumRevision is derived for the Base category.
        /// </summary>
        public const int MIN_GEN1_REVISION = 604;
        public const int LAST_GEN1_REVISION = 631;
        /// <summary>
        /// UpdateRevision treats a stored UpdateRevision2 value below this number as unusable and
        /// falls back to the legacy UpdateRevision key.
        /// </summary>
        public const int FIRST_GEN2_REVISION = 700;
        public const int LAST_96_REVISION = 815;
        
        /// <summary>
        /// True only for CNS, Pending or WH when DatabaseSettingsInitializer reports that category
        /// is not in the same schema as Base. It makes ReadSetting and WriteSetting go through
        /// commands on _databaseKey instead of GlobalSettings directly.
        /// </summary>
        bool _redirect;

        protected override bool TokenRequired
        {
            get { return false; }
        }

        /// <summary>
        /// Derives from InvalidOperationException, so callers that catch that type also catch
        /// upgrade refusals raised by CheckDatabase and GetFirstPendingChangeIndex.
        /// </summary>
        [Serializable]
        public class SchemaChangeException : InvalidOperationException
        {
            /// <summary>
            /// Internal, so only this assembly can raise it.
            /// </summary>
            internal SchemaChangeException(string message) : base (message)
            { }
        }

        /// <summary>
        /// Both defaults suit the Base category; the constructor replaces them for CNS, Pending and
        /// WH.
        /// </summary>
        private string _databaseKey = "Base";
        private string _revisionSection = "Database";
        /// <summary>
        /// Holds a reference to one of the static arrays, not a copy, so every manager of the same
        /// category sees the same entries.
        /// </summary>
        private IList<SchemaChange> _schemaChangeList;

        
        /// <summary>
        /// Example: SchemaCategory.WH gives key "WH", section "WHDatabase" and WHSchemaChangeList,
        /// with redirection whenever WH is not in Base's schema. Base keeps the field defaults and
        /// never redirects. Any other category value throws NotImplementedException.
        /// </summary>
        public SchemaChangeMgr(SchemaCategory category)
            : base()
        {
            switch (category)
            {
                case SchemaCategory.Base:
                    _databaseKey = "Base";
                    _schemaChangeList = BaseSchemaChangeList;
                    break;
                    
                case SchemaCategory.CNS:
                    _databaseKey = "CNS";
                    _schemaChangeList = CNSSchemaChangeList;
                    _revisionSection = "CNSDatabase";
                    _redirect = !DatabaseSettingsInitializer.InSameSchema(SchemaCategory.Base, SchemaCategory.CNS);
                    break;
                    
                case SchemaCategory.Pending:   
                    _databaseKey = "Pending";
                    _schemaChangeList = PendingSchemaChangeList;
                    _revisionSection = "PendingDatabase";
                    _redirect = !DatabaseSettingsInitializer.InSameSchema(SchemaCategory.Base, SchemaCategory.Pending);
                    break;
                
                case SchemaCategory.WH:
                    _databaseKey = "WH";
                    _schemaChangeList = WHSchemaChangeList;
                    _revisionSection = "WHDatabase";
                    _redirect = !DatabaseSettingsInitializer.InSameSchema(SchemaCategory.Base, SchemaCategory.WH);
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }
        /// <summary>
        /// Names the type CheckDatabase instantiates when no upgrade handler has been assigned.
        /// </summary>
        public static string AutomaticUpgradeProvider
        {
            get
            {
                string strResult = System.Configuration.ConfigurationManager.AppSettings["SchemaUpgradeProvider"];

                // A missing or empty setting becomes string.Empty, the value CheckDatabase
                // compares against before refusing to upgrade.
                if (string.IsNullOrEmpty(strResult))
                {
                    strResult = string.Empty;
                }
                return strResult;
            }
        }

        protected internal override string DatabaseKey
        {
            get { return _databaseKey; }
        }

        internal string RevisionSection
        {
            get { return _revisionSection; }
        }

        /// <summary>
        /// Static, so one handler serves every manager in the process. Once CheckDatabase creates
        /// it from the configured type, later managers reuse it.
        /// </summary>
        private static IUpgradeDatabaseSchema _upgrader;
        public static IUpgradeDatabaseSchema SchemaUpgradeInterface
        {
            get { return _upgrader; }
            set {_upgrader = value;}
        }

        [Browsable(false)]
        public IList<SchemaChange> SchemaChangeList
        {
            get { return _schemaChangeList; }
        }

        /// <summary>
        /// Without redirection, reads through GlobalSettings. With redirection, runs
        /// GlobalSettings.ReadCommand against this category's database key, passing a single key
        /// name built from section and subkey, so the value comes from the category's own database.
        /// Missing keys yield nDefault.
        /// </summary>
        private int ReadSetting(string section, string subkey, int nDefault)
        {
            int nResult;

            if (!_redirect)
            {
                nResult = GlobalSettings.ReadSetting(section, subkey, nDefault);
            }
            else
            {
                nResult = Csla.WORMapper.CommandWithArg<int, GlobalSettings.ReadCommand, string, string, int>.Execute(_databaseKey, GlobalSettings.KeyNameFromPair(section, subkey), nDefault);
            }
            return nResult;
        }

        /// <summary>
        /// Write counterpart of ReadSetting, choosing between GlobalSettings and a WriteCommand on
        /// _databaseKey by the same _redirect flag.
        /// </summary>
        private void WriteSetting(string section, string subkey, int nValue)
        {
            if (!_redirect)
            {
                GlobalSettings.WriteSetting(_revisionSection, subkey, nValue);
            }
            else
            {
                Csla.WORMapper.CommandWithArg<bool, GlobalSettings.WriteCommand, string, string, int>.Execute(_databaseKey, GlobalSettings.KeyNameFromPair(section, subkey), nValue);
            }
        }
        
        /// <summary>
        /// Stored under "Revision" and 0 when never written. After the upgrade loop, CheckDatabase
        /// throws when this exceeds the list's last revision.
        /// </summary>
        public int CompatibilityRevision
        {
            get { return  ReadSetting(_revisionSection, "Revision", 0); }
        }
     
        public int UpdateRevision
        {
            get 
            { 
                // The generation-2 revision is kept under "UpdateRevision2"; 0 when absent.
                int nResult = ReadSetting(_revisionSection, "UpdateRevision2", 0);

                // Any value below 700, including the default 0, counts as no generation-2
                // revision, and the legacy key's value is returned instead.
                if (nResult < FIRST_GEN2_REVISION)
                {
                    // Reading this property saves an audit change for GlobalSettings, so the
                    // getter has database side effects every time it falls back.
                    CheckGlobalSettingsAuditable();

                    if (nResult == 0)
                    {
                        // Writes the 0 explicitly so the UpdateRevision2 key exists from then on.
                        WriteSetting(_revisionSection, "UpdateRevision2", 0);
                    }
                    nResult = LegacyUpdateRevision;
                }
                return nResult;
            }
        }

        /// <summary>
        /// Saves an EnableAuditSchemaChange for GlobalSettings at revision 0 through
        /// SimpleSchemaChangeProxy, which does not touch AttemptedRevision. The category passed is
        /// CNS for the CNS key and Pending for every other key.
        /// </summary>
        private void CheckGlobalSettingsAuditable()
        {
            var change = new EnableAuditSchemaChange("GlobalSettings", ChangeType.DCM_ENABLEAUDIT, 0, DatabaseKey.Equals("CNS") ? SchemaCategory.CNS : SchemaCategory.Pending);
            new SimpleSchemaChangeProxy(this, change).Save();
        }

        /// <summary>
        /// Runs before any revision is read, because the revision properties need a settings table
        /// in the target database.
        /// </summary>
        private void CheckGlobalSettingsTable()
        {
            // Only non-Base keys are checked and bootstrapped here.
            if (!string.Equals(DatabaseKey, "Base", StringComparison.OrdinalIgnoreCase))
            {
                var context = TransactionContext.GetTransactionContext(DatabaseKey);

                // Nothing is created when GLOBALSETTINGS already exists, so repeated calls are
                // cheap once the table is present.
                if (!SchemaChange.IsExistentTable(context, "GLOBALSETTINGS"))
                {
                    var change = new SQLFileSchemaChange("cGlobalSettings.sql", ChangeType.DCM_EXECFILE, 0);
                    new SimpleSchemaChangeProxy(this, change).Save();

                    // On Oracle an extra script follows the table script, run in the same
                    // revision-0 way.
                    if (context.IsOracleDatabase())
                    {
                        change = new SQLFileSchemaChange("CrtSeqTr.sql", ChangeType.DCM_EXECFILE, 0);
                        new SimpleSchemaChangeProxy(this, change).Save();
                    }

                    // Only CNS and Pending also get the three TableAudit tables; WH gets just the
                    // settings table.
                    if (string.Equals(DatabaseKey, "CNS", StringComparison.OrdinalIgnoreCase) || 
						string.Equals(DatabaseKey, "Pending", StringComparison.OrdinalIgnoreCase))
                    {
                        change = new SQLFileSchemaChange("cTableAudit.sql", ChangeType.DCM_EXECFILE, 0);
                        new SimpleSchemaChangeProxy(this, change).Save();

                        change = new SQLFileSchemaChange("cTableAuditField.sql", ChangeType.DCM_EXECFILE, 0);
                        new SimpleSchemaChangeProxy(this, change).Save();

                        change = new SQLFileSchemaChange("cTableAuditHistory.sql", ChangeType.DCM_EXECFILE, 0);
                        new SimpleSchemaChangeProxy(this, change).Save();
                    }
                }
            }
        }

        [Browsable(false)]
        public int LegacyUpdateRevision
        {
            get
            {
                // -2 marks a key that has never been written, distinct from the -1 meaning "no
                // revision".
                int nResult = ReadSetting(_revisionSection, "UpdateRevision", -2);

                if (nResult == -2)
                {
                    // Seeds the key with -1 so later reads see -1 rather than the sentinel. A
                    // fresh database therefore reports -1, which GetFirstPendingChangeIndex
                    // accepts only when MinimumRevision is 0.
                    WriteSetting(_revisionSection, "UpdateRevision", -1);
                    nResult = -1;
                }
                return nResult;
            }

            protected set
            {
                WriteSetting(_revisionSection, "UpdateRevision", value);
            }
        }

        [Browsable(false)]
        public int LegacyAttemptedRevision
        {
            // Written by a previous generation of the software. Any value other than -1 makes
            // GetFirstPendingChangeIndex refuse to continue.
            get { return ReadSetting(_revisionSection, "AttemptedRevision", -1); }
        }

        public int AttemptedRevision
        {
            // -1 means no change is in progress. Otherwise it holds the RevisionOrdinalNumber of
            // the change last started, and the next pass resumes there.
            get { return ReadSetting(_revisionSection, "AttemptedRevision2", -1); }
            set { WriteSetting(_revisionSection, "AttemptedRevision2", value); }
        }

        public bool UpgradeDisabled
        {
            get
            {
                // Any non-zero Options/DisableDatabaseUpgrade value blocks upgrades in
                // CheckDatabase.
                if (ReadSetting("Options", "DisableDatabaseUpgrade", 0) != 0)
                {
                    return true;
                }
                return false;
            }
        }

        public int NewUpdateRevision
        {
            get
            {
                // Last entry's revision, for example 932 for Base, 8 for WH and CNS, and 17 for
                // Pending. An empty list would throw here.
                return SchemaChangeList[SchemaChangeList.Count - 1].Revision;
            }
        }

        public int NewCompatibilityRevision
        {
            get
            {
                // Falls back to the stored compatibility revision when no entry is flagged.
                int result = CompatibilityRevision;

                // Start with last revision in list
                for (int i = SchemaChangeList.Count - 1; i > 0; i--)
                {
                    if (SchemaChangeList[i].IsCompatibilityChange)
                    {
                        result = i;
                        break;
                    }
                }
                return result;
            }
        }

        [Browsable(false)]
        public IList <SchemaChange> PendingChanges
        {
            get
            {
                // May throw SchemaChangeException and may write settings, because it reads
                // UpdateRevision.
                int nStart = GetFirstPendingChangeIndex();
                
                // -1 (nothing to do) or an index past the end both produce null, which is what
                // ends CheckDatabase's loop.
                if (nStart >= 0 && nStart < SchemaChangeList.Count)
                {
                    // Returns a new list from the starting index to the end, so callers can
                    // iterate it while settings change underneath.
                    List<SchemaChange> changes = new List<SchemaChange>(SchemaChangeList.Count - nStart);
                    while (nStart < SchemaChangeList.Count)
                    {
                        changes.Add(SchemaChangeList[nStart++]);
                    }
                    return changes;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Linear search matching RevisionOrdinalNumber. It returns -1 when no entry matches, which
        /// makes PendingChanges null and lets CheckDatabase stop without upgrading.
        /// </summary>
        private int FindRevisionOrdinalIndex(int nOrdinalRevision)
        {
            for (int nIndex = 0; nIndex < SchemaChangeList.Count; nIndex++)
            {
                if ((int) SchemaChangeList[nIndex].RevisionOrdinalNumber == nOrdinalRevision)
                {
                    return nIndex;
                }
            }
            return -1;
        }

        private int GetFirstPendingChangeIndex()
        {
            int result = -1;
            // Read first because it may seed settings and enable GlobalSettings auditing.
            int legRev = UpdateRevision;
            int attempted = LegacyAttemptedRevision;
            
            // An in-progress marker left by a previous generation stops everything, even if this
            // list could continue.
            if (attempted != -1)
            {
                throw new SchemaChangeException(string.Format("Database upgrade is already in progress using a previous generation of CribMaster software and cannot be upgrade by this application. The revision index in progress is [{0}].", attempted));
            }
            // Example: for Base the minimum is 603, so a stored 700 passes while 500 or -1 throws.
            // For WH, CNS and Pending the minimum is 0, so -1 (never upgraded) is allowed.
            if (legRev < MinimumRevision && !(legRev == -1 && MinimumRevision == 0))
            {
                throw new SchemaChangeException(string.Format("Database at revision level {0} cannot be upgrade by this application. The minimum supported revision level is {1}", legRev, MinimumRevision));
            }

            int nChange = AttemptedRevision;

            // A change that was started but not cleared resumes from its own entry instead of the
            // revision scan.
            if (nChange != -1)
            {
                result = FindRevisionOrdinalIndex(nChange);
            }
            else
            {
                // Example: Base at 931 starts at the first revision-932 entry, and Base at 932
                // finds nothing and returns -1.
                for (int nIndex = 0; nIndex < SchemaChangeList.Count; ++nIndex)
                {
                    if (SchemaChangeList[nIndex].Revision > legRev)
                    {
                        result = nIndex;
                        break;
                    }
                }
            }
            return result;
        }

        [Browsable(false)]
        public int MinimumRevision
        {
            // Example: the first Base revision is 604, giving 603, and a first revision of 1 gives
            // 0.
            get { return SchemaChangeList[0].Revision - 1; }
        }

        public void CheckDatabase()
        {
            // Must run before PendingChanges, whose revision reads need the settings table.
            CheckGlobalSettingsTable();

            IList<SchemaChange> changeList;

            // Re-reads PendingChanges on each pass. The loop ends only when no change is in
            // progress and no entry's revision exceeds the stored update revision. A handler
            // status other than cancelled or automatic simply repeats the checks.
            while ((changeList = PendingChanges) != null)
            {
                // Rejects Access and old SQL Server versions before any change is attempted.
                CheckDatabaseVersion();
                if (UpgradeDisabled)
                {
                    throw new SchemaChangeException("Database upgrade is not currently enabled");
                }
                // Replication subscribers are refused before any handler is consulted.
                if (DatabaseHelper.IsReplicable(DatabaseKey))
                {
                    throw new SchemaChangeException("Database is currently a replication subscriber and cannot be upgraded");
                }
                if (SchemaChangeMgr.SchemaUpgradeInterface == null)
                {
                    // Without an assigned handler or a configured provider type the upgrade cannot
                    // proceed.
                    if (SchemaChangeMgr.AutomaticUpgradeProvider == string.Empty)
                    {
                        throw new SchemaChangeException("Database upgrade required and no handler provided");
                    }

                    // If the type name cannot be resolved, Type.GetType returns null and
                    // CreateInstance throws. The created handler is stored statically for later
                    // managers.
                    SchemaChangeMgr.SchemaUpgradeInterface = (IUpgradeDatabaseSchema)Activator.CreateInstance(Type.GetType(SchemaChangeMgr.AutomaticUpgradeProvider));
                }

                // The handler decides how to upgrade. Cancelled aborts, and automatic applies the
                // current pending list here.
                switch (SchemaChangeMgr.SchemaUpgradeInterface.UpgradeDatabase(this))
                {
                    case SchemaUpgradeStatus.cancelled:
                        throw new SchemaChangeException("Database upgrade cancelled by user");
                    case SchemaUpgradeStatus.automatic:
                        AutomaticUpgrade(changeList);
                        break;
                }
            }
                        
            int nUpdateRevision = NewUpdateRevision;
            int nCompatRevision = CompatibilityRevision;

            // After upgrading, a stored compatibility revision above the list's last revision
            // means this software is too old for the database.
            if (nUpdateRevision < nCompatRevision)
            {
                throw new SchemaChangeException(string.Format("This database requires CribMaster compatibility level {0} or greater", nUpdateRevision));
            }

            // Raises a property-changed notification for all properties, since the revision values
            // read from settings may now differ.
            OnUnknownPropertyChanged();
        }

        /// <summary>
        /// Collects the referential field sizes each mapped entity type reports and resizes those
        /// fields. It returns true when any resize was requested, even if one failed, and false
        /// when there is no object space or nothing to resize.
        /// </summary>
        internal bool CheckForeignKeySizes()
        {
            var result = false;
            var fieldSizes = new Dictionary<string, int>();
            var changes = new List<ChangeFieldSizeSchemaChange>();
            var stopWatch = new Stopwatch();

            stopWatch.Start();

            // A null object space means the key is not configured, and nothing is checked.
            var space = Csla.WORMapper.Cfg.GetObjectSpace(DatabaseKey);

            if (space == null)
            {
                return false;
            }

            foreach (var typeName in DatabaseHelper.GetMappedEntityTypes(DatabaseKey))
            {
                var tableName = space.Context.Mappings[typeName].Table;

                // Entities without a table, and session-data tables, are skipped.
                if (string.IsNullOrEmpty(tableName) || tableName.EndsWith("SESSIONDATA", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var t = Type.GetType(space.Context.Mappings[typeName].Type, false, false);
                // Calls a public static CheckReferentialFieldSizes found through the type
                // hierarchy by reflection. It expects a Dictionary keyed "TABLE.FIELD" with the
                // required size.
                var dict = t.GetMethod("CheckReferentialFieldSizes", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Invoke(null, null) as 
                    Dictionary<string, int>;

                foreach (var s in dict)
                {
                    // When two entity types report the same key, the later one's size wins.
                    fieldSizes[s.Key] = s.Value;
                }

            }
            if (fieldSizes.Count > 0)
            {
                result = true;

                try
                {
                    foreach (var d in fieldSizes)
                    {
                        // Example: the key "EMPLOYEE.ID" yields table EMPLOYEE and field ID.
                        var temp = d.Key.Split('.');

                        // Each resize is stamped with the list's last revision.
                        changes.Add(new ChangeFieldSizeSchemaChange(temp[0], temp[1], d.Value, NewUpdateRevision));
                    }

                    foreach (var change in changes)
                    {
                        // Execute records each change in AttemptedRevision before saving it.
                        Execute(change, true);
                    }
                }
                catch (Exception ex)
                {
                    StaticLogger<Util.Utilities.Logger>.LogError("Failed to resize field: {0}", ex.Message);
                    // On failure the in-progress marker is cleared, so the next CheckDatabase does
                    // not try to resume at the resize change.
                    WriteSetting(_revisionSection, "AttemptedRevision2", -1);
                }
            }
            return result;
        }       

        [SerializableAttribute]
        public class CheckDatabaseVersionCommand : TransactionalCommand<CheckDatabaseVersionCommand, bool>
        {
            /// <summary>
            /// The version probe runs without an automatic transaction, and the setter refuses any
            /// change.
            /// </summary>
            public override bool AutoBeginTrans
            {
                get { return false; }
                set { throw new NotSupportedException(); }
            }
            
            protected override void Execute(TransactionContext context)
            {
                if (context.IsAccessDatabase())
                {
                    throw new NotSupportedException("Access databases are not supported");
                }
                if (context.IsSQLDatabase())
                {
                    // SERVERPROPERTY('PRODUCTVERSION') returns the version as text, such as
                    // "9.00.1399.06".
                    string version = context.ExecuteScalar("SELECT SERVERPROPERTY('PRODUCTVERSION')").ToString();

                    // Major versions 7 and 8 are rejected, so "8.00.2039" fails while
                    // "9.00.1399.06" passes. Non-SQL Server, non-Access providers pass without a
                    // version check.
                    if  (version.StartsWith("8.") || version.StartsWith("7.")) 
                    {
                        throw new NotSupportedException("SQL Server version 2005 is required by this application. SQL 2000 and earlier are not supported");
                    }
                }
            }
        }

        private void CheckDatabaseVersion()
        {
            Csla.WORMapper.TransactionalCommand<CheckDatabaseVersionCommand, bool>.Execute(false);
        }

        private void AutomaticUpgrade(IList<SchemaChange> changeList)
        {
            // Records each change's ordinal before saving it. If a save throws, AttemptedRevision
            // still points at that change and the next CheckDatabase resumes from it.
            foreach (SchemaChange change in changeList)
            {
                AttemptedRevision = change.RevisionOrdinalNumber;
                new SchemaChangeProxy(this, change).Save();
            }
        }

        public static void OnDatabaseReset(string databaseKey)
        {
			// Enum.IsDefined with a string is case-sensitive, so only keys spelled exactly like a
			// SchemaCategory member trigger a check. Any other key is ignored.
			if(Enum.IsDefined(typeof(SchemaCategory),databaseKey))
			{
	            SchemaChangeMgr schMgr = new SchemaChangeMgr((SchemaCategory)Enum.Parse(typeof(SchemaCategory), databaseKey, true));

    	        schMgr.CheckDatabase();			
			}
        }

        /// <summary>
        /// Applies one change outside the pending list. SingleRevision is set on the proxy, and the
        /// change is recorded as in progress first, just as in AutomaticUpgrade.
        /// </summary>
        public void Execute(SchemaChange change, bool bSingleRevision)
        {
            SchemaChangeProxy proxy = new SchemaChangeProxy(this, change);

            proxy.SingleRevision = bSingleRevision;
            AttemptedRevision = change.RevisionOrdinalNumber;
            proxy.Save();
        }

        private static void AddFIFOCostType(TransactionContext context)
        {
            // Adds the FIFO price type only when it is missing, so enabling FIFO repeatedly does
            // not duplicate it.
            if (context.GetObject<PriceType>((short)PriceTypeID.FIFO) == null)
            {
                PriceType type = PriceType.Create();

                type.PriceTypeMember = (short) PriceTypeID.FIFO;
                type.PriceTypeDesc = "FIFO";
                type.Update(context);
            }
        }
        
        [SerializableAttribute]
        public class EnableCribGroupsCommand : TransactionalCommand<EnableCribGroupsCommand, bool>
        {
            protected override void Execute(TransactionContext context)
            {
                // Enabling first runs the removal script, then the add script, so re-enabling
                // starts from a clean state. Disabling runs only the removal script.
                if (_arg)
                {
                    // Crib groups are refused on Access and Oracle.
                    if (context.IsAccessDatabase() || context.IsOracleDatabase())
                    {
                        throw new InvalidOperationException();
                    }
                    SchemaChange.ExecuteSQLFile(context, "RemoveCribGroups.sql");
                    SchemaChange.ExecuteSQLFile(context, "AddCribGroups.sql");
                }
                else
                {
                    SchemaChange.ExecuteSQLFile(context, "RemoveCribGroups.sql");
                }
            }
        }

        [SerializableAttribute]
        public class EnableFIFOCommand : TransactionalCommand<EnableFIFOCommand, bool>
        {
            protected override void Execute(TransactionContext context)
            {
                // Enabling removes any existing FIFO objects, installs the three FIFO scripts, and
                // then ensures the FIFO price type row exists. Disabling only removes them.
                if (_arg)
                {
                    if (context.IsAccessDatabase())
                    {
                        throw new InvalidOperationException();
                    }
                    SchemaChange.ExecuteSQLFile(context, "RemoveFIFO.sql");
                    SchemaChange.ExecuteSQLFile(context, "sp_MoveFIFO.tsq");
                    SchemaChange.ExecuteSQLFile(context, "sp_TransFIFO.tsq");
                    SchemaChange.ExecuteSQLFile(context, "trg_TransFIFO.tsq");
                    SchemaChangeMgr.AddFIFOCostType(context);
                }
                else
                {
                    SchemaChange.ExecuteSQLFile(context, "RemoveFIFO.sql");
                }
            }
        }

        [SerializableAttribute]
        public class EnableViewTechnologyCommand : TransactionalCommand<EnableViewTechnologyCommand, bool>
        {
            protected override void Execute(TransactionContext context)
            {
                // Only a true argument does anything; false leaves the database unchanged.
                if (_arg)
                {
                    if (context.IsAccessDatabase())
                    {
                        throw new InvalidOperationException();
                    }

                    // Adds the 30-character custom field VTZONENAME to CRIB under the View
                    // Technologies Interface group.
                    DataDictionary.CreateCustomField("CRIB", "VTZONENAME", "Virtual Crib Zone", 30, true, true, "View Technologies Interface");

                    if (GlobalSettingsCache.Get("VT", "EnableInterface", false))
                    {
                        WORMapperReadOnlyListBase<RFID> rfids = WORMapperBusinessBase<RFID>.GetReadOnlyList("EmployeeID <> 'NULL' or ItemNumber <> 'NULL' or SerialID <> 'NULL' or CribBin <> 'NULL'", "", "");
                        string query = string.Empty;

                        // Builds in memory a header line followed by one comma-separated RFIDNo
                        // and RFIDMember row per RFID the query returns.
                        StringBuilder file = new StringBuilder("id, itemNumber");

                        file.AppendLine(query);

                        foreach (RFID rf in rfids)
                        {
                            query = String.Format(rf.RFIDNo.ToString() + "," + rf.RFIDMember + ",");
                            file.AppendLine(query);
                        }
                    } 
                }
            }
        }

        [SerializableAttribute]
        public class EnableMobileViewCommand : TransactionalCommand<EnableMobileViewCommand, bool>
        {
            protected override void Execute(TransactionContext context)
            {
                if (_arg)
                {
                    if (context.IsAccessDatabase())
                    {
                        throw new InvalidOperationException();
                    }

                    // Five tables times five fields gives 25 custom fields when enabled.
                    string[] table = new string[] { "EMPLOYEE", "STATION", "ASSET", "CRIB", "ITEMSERIAL" };

                    string[,] field = new string[,] 
                    {
                        {"UDFMVSerialNumber", "MV Serial #", "30"},
                        {"UDFMVLocation", "MV Location", "128"},
                        {"UDFMVLocationTime", "MV Location Time", "30"},
                        {"UDFMVTemperature", "MV Temperature", "10"},
                        {"UDFMVTagId", "MV Tag Id", "15"}
                    }; 
                                                                                            
                    for (int i = 0; i <= table.GetUpperBound(0); i++)
                    {
                        for (int j = 0; j <= field.GetUpperBound(0); j++)
                        {
                            // Remove(0, 3) drops the first three characters of each name. For
                            // example, "UDFMVSerialNumber" becomes MVSerialNumber with caption "MV
                            // Serial #" and size 30.
                            DataDictionary.CreateCustomField(table[i], field[j, 0].Remove(0, 3), field[j, 1], int.Parse(field[j, 2]), true, true, "MobileView Interface");
                        }
                    }

                }
            }
        }
        
        [SerializableAttribute]
        public class EnableSQLChangeTrackingViewCommand : TransactionalCommand<EnableSQLChangeTrackingViewCommand, bool, int>
        {
            protected override void Execute(TransactionContext context)
            {
                // The first argument turns change tracking on or off. The second gives the
                // retention period in days used when turning it on.
                string sqlAfter = "ALTER DATABASE {0} SET CHANGE_TRACKING = OFF";
                string sqlBefore = "ALTER TABLE {0} DISABLE CHANGE_TRACKING";
                string sqlBefore2 = "ALTER TABLE {0} ENABLE CHANGE_TRACKING WITH (TRACK_COLUMNS_UPDATED = ON)";
                string settingEnabled = "ALTER DATABASE {0} SET CHANGE_TRACKING = ON (CHANGE_RETENTION = {1} DAYS, AUTO_CLEANUP = ON)";
                string sql = "SELECT t.name FROM sys.change_tracking_tables tt join sys.tables t on t.object_id = tt.object_id";
                string sqlEnabled = "SELECT count(*) FROM sys.change_tracking_databases WHERE database_id=DB_ID('{0}')";
                string sqlChangeVersion = "SELECT compatibility_level from sys.databases where name='{0}'";
                // A missing Base database name becomes an empty string, so the escaping below has
                // input to work on.
                string availableTable = Csla.WORMapper.Cfg.GetDatabaseName(SchemaCategory.Base.ToString()) ?? string.Empty;
                // Closing brackets are doubled for the bracketed identifier, and single quotes are
                // doubled for the string literal used in the catalog queries.
                string databaseIdentifier = "[" + availableTable.Replace("]", "]]") + "]";
                string databaseLiteral = availableTable.Replace("'", "''");
                var sqlTable = new List<string>(new[] { "EMPLOYEE", "STATION", "CRIB", "EMPLOYEECRIB", "INVENTRY", "LINKEDFILES", 
                    "CHECKOUT", "USER1", "USER2", "USER3", "USER4", "USER5", "USER6" });

                if (context.IsAccessDatabase() || context.IsOracleDatabase())
                {
                    throw new InvalidOperationException();
                }
                try
                {
                    // compatibility_level is a tinyint, hence the byte cast. Example: level 90
                    // throws, while 100 or higher continues.
                    if ((byte)SQLCommandScalar.Execute(string.Format(sqlChangeVersion, databaseLiteral)) < 100)
                    {
                        throw new Exception("Change Tracking requires a minimum Database Compatibility Level set to SQL Server 2008 (100)");
                    }
                    else if ((int)(SQLCommandScalar.Execute(string.Format(sqlEnabled, databaseLiteral))) > 0)
                    {
                        // SQL Server will not turn off database-level change tracking while tables
                        // still have it enabled, so each tracked table is disabled first, then the
                        // database. This also clears the settings before re-enabling them.
                        foreach (var ct in SQLCommandDataEnumerableObject.Execute(sql))
                        {
                            SQLCommand.Execute(string.Format(sqlBefore, "[" + Convert.ToString(ct[0]).Replace("]", "]]") + "]"));
                        }
                        SQLCommand.Execute(string.Format(sqlAfter, databaseIdentifier));
                    }
                    // Enabling applies the retention days in the second argument at database
                    // level, then enables column-update tracking on each of the 13 listed tables.
                    if (_arg)
                    {
                        SQLCommand.Execute(string.Format(settingEnabled, databaseIdentifier, _arg2));
                        foreach (string ct in sqlTable)
                        {
                            SQLCommand.Execute(string.Format(sqlBefore2, ct));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // SQL Server errors are wrapped in a message about version and permissions.
                    // Other exceptions, including the compatibility-level one above, propagate
                    // unchanged.
                    if (ex.GetBaseException() is System.Data.SqlClient.SqlException)
                    {
                        throw new Exception("Make sure your SQL Server version supports Change Tracking and User is granted permission to alter database." + "\n" + "A minimum Database Compability Level: SQL Server 2008 (100) is required." + "\n\n" + "Server message: " + ex.Message + "\n" + ex.StackTrace);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }
        

        [SerializableAttribute]
        public class EnableBinApproximateQtyCommand : TransactionalCommand<EnableBinApproximateQtyCommand, bool>
        {
            protected override void Execute(TransactionContext context)
            {
                // Only a true argument adds the 6-character STATION ApproximateQuantity custom
                // field.
                if (_arg)
                {
                    DataDictionary.CreateCustomField("STATION", "ApproximateQuantity", "Approximate Qty", 6, true, true, "General", null, (short)IncreaseOption.Bin);
                }
            }
        }

        [SerializableAttribute]
        public class ExtendItemAccessCodesCommand : TransactionalCommand<ExtendItemAccessCodesCommand, bool>
        {
            protected override void Execute(TransactionContext context)
            {
                // The extension script runs only when enabling, and Access is refused.
                if (_arg)
                {
                    if (context.IsAccessDatabase())
                    {
                        throw new InvalidOperationException();
                    }
                    SchemaChange.ExecuteSQLFile(context, "u_ExtendItemAccessCodes.sql");
                }
                // Runs whether the argument is true or false. It deletes the Inventory binary
                // image rows named ACCESSCODE or ACCESSCODEEX through the default database key
                // rather than this command's context.
                try
                {
                    SQLFilterBuilder builder = new SQLFilterBuilder();

                    builder.Append("DELETE BINARYIMAGE WHERE 1=1");
                    builder.AppendWhereSQL(Token.AND, "IMAGESOURCETYPE = {0}", (int)ImageSource.Inventory);
                    builder.AppendFormat(" AND ( FILENAME = {0} OR FILENAME = {1})", "ACCESSCODE", "ACCESSCODEEX");
                    SQLCommandParams.Execute(builder.GetFilterString(), Csla.WORMapper.DatabaseHelper.DefaultDatabaseKey, builder.Parameters);
                }
                catch (Exception ex)
                {
                    // A failed delete is only logged as information, so the command still
                    // succeeds.
                    ValviVik.CribMaster.Util.StaticLogger<Util.Utilities.Logger>.LogInfo("Unable to reset Access Code column defaults. Reason {0} ", ex.Message);
                }
            }
        }
     
        public static string SQLPath
        {
            get
            {
                // Checks the SQLPath app setting first, then the local settings cache, then a
                // "SQL" folder beside the executing assembly.
                string sqlPath = ConfigurationManager.AppSettings["SQLPath"];

                if (string.IsNullOrEmpty(sqlPath))
                {
                    sqlPath = LocalSettingsCache.Get("Settings", "SQLPath", string.Empty);
                }

                if (string.IsNullOrEmpty(sqlPath))
                {
                    sqlPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "SQL");
                }

                return sqlPath;
            }
        }

        public static string GetSQLFilePath(string filename, Wilson.ORMapper.Provider provider)
        {
            string folder;

            // Chooses a script subfolder by provider: ACCESS, ORACLE for both Oracle providers,
            // MSSQL for both SQL Server providers. Any other provider throws
            // NotSupportedException.
            switch (provider)
            {
                case Provider.Access:
                    folder = "ACCESS";
                    break;

                case Provider.Oracle:
                case Provider.OracleNoND:
                    folder = "ORACLE";
                    break;

                case Provider.SqlServer:
                case Provider.SqlServerNoND:
                    folder = "MSSQL";
                    break;

                default:
                    throw new NotSupportedException(string.Format("Database type '{0}' not supported", provider));
            }

            // Example: "cToolBag.sql" on SqlServer resolves to SQLPath\MSSQL\cToolBag.sql.
            return Path.Combine(Path.Combine(SQLPath, folder), filename);
        }
    }
}
