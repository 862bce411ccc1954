/*
 * Defines the work order template record: its table columns, the lookups and child lists attached
 * to it, its validation and delete rules, and the steps that create, revise and save it. A new
 * template gets its ID from WODefIDGenerator in DataPortal_Create. CreateNewWODefRevision runs
 * CreateNewRevisionCommand in one transaction. The command deactivates the current row and inserts
 * a copy with the next revision number, copying its task links and task items and moving its
 * schedules. Update recomputes the estimated cost from WODefTaskList and TaskItemList whenever
 * either loaded list has changes, then saves again. The mapper reads and writes columns through
 * the string indexer by field name, the same names the setters pass to OnPropertyChanging and that
 * BlockDuplicateWODef checks with IsDirtyField.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Util = ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Util;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using Csla.Validation;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Business object representing the WODef table.
	/// </summary>
	[Serializable()]
    [Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Add, "WO Template:Add")]
    [Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.View, "WO Template:View")]
    [Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Edit, "WO Template:Edit")]
    [Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Delete, "WO Template:Delete")]

    [System.ComponentModel.DisplayName("Work Order Template")]
    [System.ComponentModel.DataObject(true)]
public class WODef : PersistBase<WODef>, ISupportCustomFields, IUserValuePrefix, IUserTableDataCache, IActiveRecord, IPrimaryDescription, IUserTableContext, IExtendedDescription, Wilson.ORMapper.IObjectHelper, System.IComparable<WODef>
{

    #region Business Methods

    /// <summary>
    /// Each lookup helper is built on first read and then reused; it resolves a description column
    /// in another table for a key held in this record.
    /// </summary>
    private LightWeightDescription<EMPLOYEE> _ownerName;
    private LightWeightDescription<INVENTRY> _outputItemDescription;

    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
    public string OwnerName
    {
        get
        {
            // The helper is built once for the EMPLOYEE Name column, and each read passes it the
            // current _wODefOwner as the key.
            if (_ownerName == null)
            {
                _ownerName = new LightWeightDescription<EMPLOYEE>("Name");
            }
            return _ownerName.GetDescription(_wODefOwner);
        }
    }

    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
    public Csla.NameValueListBase<short, string>.NameValuePair WOTypeObject
    {
        get
        {
            // With no type number the property is null; otherwise the matching pair is fetched
            // from WOTypeList by key.
            if (WOTypeNo != null)
            {
                return WOTypeList.GetList().GetItemByKey(WOTypeNo.GetValueOrDefault());
            }
            else
            { return null; }
        }

        set
        {
            if (value == null)
            {
                WOTypeNo = null;
            }
            else
            {
                // Pair keys are short while the stored column is byte, so the key is narrowed and
                // then assigned through WOTypeNo, which raises the change notifications.
                WOTypeNo = (byte)value.Key;
            }
        }
    }

    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
    public string OutputItemDescription
    {
        get
        {
            // This is the same lazy lookup as OwnerName, reading INVENTRY Description1 for
            // _outputItemNumber.
            if (_outputItemDescription==null)
            { _outputItemDescription = new LightWeightDescription<INVENTRY>("Description1"); }
            return _outputItemDescription.GetDescription(_outputItemNumber);
        }
    }

    public WORMapperBusinessListBase<TaskItem> TaskItemList
    {
        get
        {
        // The list is loaded once and stored with LoadProperty, so later reads return the same
        // instance along with its unsaved edits.
        WORMapperBusinessListBase<TaskItem> retval = ReadProperty(TaskItemListProperty);
            if (retval == null)
            {
                // The query picks up items owned directly by this template plus items of any task
                // linked to it through WODEFTASK, ordered by TASKITEMNUMBER. WODefNo is passed
                // twice because each placeholder takes its own argument.
                retval = WORMapperBusinessBase<TaskItem>.GetList("WODEFNO={0} OR EXISTS (SELECT * FROM WODEFTASK WHERE WODEFNO={1} AND TASKITEM.TASKNO = WODEFTASK.TASKNO)", "TASKITEMNUMBER", WODefNo, WODefNo);
                LoadProperty(TaskItemListProperty, retval);
            }
            return retval;
        }
    }

    private UserTableDataCache _userTableDataCache;

    UserTableDataCache IUserTableDataCache.UserTableDataCache
    {
        get
        {
            if (_userTableDataCache == null)
            {
                // The field is assigned before the load call. IsCacheLoaded therefore already
                // reports true, and any read of this property made during LoadUserTableDataCache
                // returns this instance instead of starting a second load.
                _userTableDataCache = new UserTableDataCache();
                UserTableInfo.LoadUserTableDataCache(this);
            }

            return _userTableDataCache;
        }
    }

    bool IUserTableDataCache.IsCacheLoaded
    {
        get
        {
            return _userTableDataCache != null;
        }
    }

    bool IActiveRecord.IsActiveRecord
    {
        get
        {
            // A template counts as active exactly when its inactive flag is clear.
            return !_wODefInactive;
        }
    }

    string IPrimaryDescription.PrimaryDescription
    {
        get
        {
            // The text joins ID, description and revision. For example, ID PUMP, description
            // Rebuild and revision 2 give 'PUMP - Rebuild (Rev. 2)'. A null, 0 or 1 revision adds
            // no suffix, and an empty ID leaves the text starting with ' - '.
            StringBuilder sb = new StringBuilder();

            if (!String.IsNullOrEmpty(WODefID))
            { sb.Append(WODefID); }


            if (!String.IsNullOrEmpty(WODefDescription))
            {
                sb.Append(" - ");
                sb.Append(WODefDescription);
            }

            if (WODefRevision > 1)
            {
                sb.AppendFormat(" (Rev. {0})", WODefRevision);
            }

            return sb.ToString();

        }

    }



    UserTableInfo.context IUserTableContext.UserTableContext
    {
        // Ties this record to the work order user-table context.
        get { return UserTableInfo.context.fWO; }
    }

    public string GetExtendedDescription()
    {
        // Unlike PrimaryDescription, an unsaved record shows '*New*' in place of its generated ID
        // and never shows the revision; for example, a new template described Rebuild reads '*New*
        // - Rebuild'.
        StringBuilder sb = new StringBuilder();

        if (IsNew)
        { sb.Append("*New*"); }
        else
        { sb.Append(WODefID); }

        if (!String.IsNullOrEmpty(WODefDescription))
        {
            sb.Append(" - ");
            sb.Append(WODefDescription);
        }

        return sb.ToString();
    }

    #region Overrides

    /// <summary>
    /// Create new record in WODef table.
    /// </summary>
    protected override void DataPortal_Create()
    {

        base.DataPortal_Create();
        // WODefIDGenerator overrides KeyValueExists to test a candidate ID against every WODef
        // row, active or inactive.
        WODefIDGenerator wODefIDGenerator = new WODefIDGenerator();
        WODefID = wODefIDGenerator.GetNextKey<WODef>();
        DateCreated = DateTimeHelper.CurrentTime;
        // New templates start at revision 0, and CreateNewRevisionCommand numbers later revisions
        // from the highest one stored.
        WODefRevision = 0;
        // The generated ID is recorded with CacheValue under the same field name that IsDirtyField
        // checks in OnSave and BlockDuplicateWODef.
        CacheValue("_wODefID", WODefID);
        WODefInactive = false;
    }
 
    #region Table Operations
    public WODef CreateNewWODefRevision()
    {
        // The returned object is the new revision, not this one. This instance was marked inactive
        // and saved inside the command before Refresh(this) runs.
        WODef result = CreateNewRevisionCommand.Execute(this);
        Refresh(this);
        return result;


    }

    /// <summary>
    /// Command to create a new version of an existing WODef record. Works the same way as new User table records
    /// copying contents of user fields to the new record. Also copies the WODefTask and TaskItem child records of WODef
    /// to the new record and moves the WODefSchedule records over to it.  This command runs in a database transaction.
    /// </summary>
    [Serializable]
    class CreateNewRevisionCommand : TransactionalCommand<CreateNewRevisionCommand, WODef>
    {

        protected override void Execute(TransactionContext context)
        {

            // _arg holds the template being revised on entry and the new revision on exit, which
            // is what CreateNewWODefRevision receives.
            WODef wodef = _arg;

            // The current row is deactivated and saved first. BlockDuplicateWODef counts only
            // active rows with the same ID, and the new revision below reuses this ID.
            wodef.WODefInactive = true;
            wodef.Update(context);
            WODef newWODef = WODef.Create();
            newWODef.WODefID = wodef.WODefID;
            // The new number is one past the highest revision stored under this ID; for example,
            // rows with revisions 0 and 1 give 2. If Max yields no value, GetValueOrDefault makes
            // it 0 and the new row gets 1.
            newWODef.WODefRevision = WODef.Max<int>("WODefRevision", "WODEFID={0}", wodef.WODefID).GetValueOrDefault() + 1;
            newWODef.WODefComment = wodef.WODefComment;
            newWODef.WODefDescription = wodef.WODefDescription;
            newWODef.WODefEstimatedCost = wodef.WODefEstimatedCost;
            newWODef.WODefOwner = wodef.WODefOwner;
            UserTableInfo.CopyUserFields(wodef, newWODef);
            if (wodef.CustomFieldCount > 0) { wodef.CustomFields.CopyTo(newWODef.CustomFields, 0); }


            // The new row is saved before the child inserts so that it has its own WODefNo to
            // write into them.
            newWODef.Update(context);


            // Task links are duplicated with their sequences, so both revisions list the same
            // tasks in the same order.
            string insertSql = "INSERT INTO WODEFTASK (WODefNo, TaskNo, TaskSequence) SELECT {0}, TaskNo, TaskSequence FROM WODEFTask WHERE WODefNo = {1}";
            context.ExecuteCommand(insertSql, newWODef.WODefNo, wodef.WODefNo);

            string strSelectCustomFields = DataDictionary.GetCustomFieldSelectList("TASKITEM");
            // The custom field column list is spliced into both the insert list and the select
            // list, and the doubled braces survive String.Format as {0} and {1} for ExecuteCommand
            // to fill. Only items owned directly by the old template are copied. Items that
            // TaskItemList reaches through a linked task are not copied, and the new revision
            // still reaches them through the copied WODEFTASK rows.
            insertSql = String.Format("INSERT INTO TASKITEM (WODefNo, TaskItemNumber, TaskItemQuantity, ActionCode {0}) SELECT {{0}}, TaskItemNumber, TaskItemQuantity, ActionCode {0} FROM TASKITEM WHERE TASKITEM.WODEFNO = {{1}}", strSelectCustomFields);
            context.ExecuteCommand(insertSql, newWODef.WODefNo, wodef.WODefNo);

            // Schedules are moved rather than copied, so after the command they belong only to the
            // new revision.
            context.ExecuteCommand("UPDATE WODEFSCHEDULE SET WODEFNO = {0} WHERE WODEFNO = {1}", newWODef.WODefNo, wodef.WODefNo);


            _arg = newWODef;
        }



    }



    #endregion

    #endregion

    #region Validation Rules


    #region Referential Integrity Rules

    /// <summary>
    /// Declares how rows in other tables that point at a template are treated on delete. Task
    /// links, schedules and task items are marked Cascade, while WO rows using the template are
    /// marked Prevent.
    /// </summary>
    static void AddClassReferentialIntegrityRules()
    {

        IMPLEMENT_RELATEDTABLEEX("WODefTask", "WODefNo", IntegrityRule.Cascade);
        IMPLEMENT_RELATEDTABLEEX("WO", "WODefNo", IntegrityRule.Prevent);
        IMPLEMENT_RELATEDTABLEEX("WODefSchedule", "WODefNo", IntegrityRule.Cascade);

        IMPLEMENT_RELATEDTABLEEX("TaskItem", "WODefNo", IntegrityRule.Cascade);



        // For LinkedFiles and TableAuditHistory, the text after the newline adds a condition on a
        // fixed table type or table name to the key column match. Audit rows are matched as a
        // string key and marked Ignore.
        IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=14", IntegrityRule.Delete);
        IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='WODEF'", IntegrityRule.Ignore | IntegrityRule.StringKey);

    }

    protected override void AddReferentialIntegrityRules()
    {
        AddClassReferentialIntegrityRules();


    }
    #endregion


    protected override void AddBusinessRules()
    {
        base.AddBusinessRules();
        // StringRequired handles an empty ID, which is why BlockDuplicateWODef skips that case.
        ValidationRules.AddRule(CommonRules.StringRequired, "WODefID");
        ValidationRules.AddRule<WODef>(BlockDuplicateWODef, "WODefID");
        // Changing WODefInactive re-runs the WODefID rules, so reactivating an old template is
        // checked for an active duplicate.
        ValidationRules.AddDependentProperty("WODefInactive", "WODefID");
       
        // add user val rules
        ValviVik.CribMaster.Data.Validation.UserFieldRules.AddValidationRules(this, ValidationRules, ValviVik.CribMaster.Data.Util.UserTableInfo.context.fAny);
        // User field rules are added for the fAny context rather than the fWO context returned by
        // IUserTableContext.
        ValviVik.CribMaster.Data.Validation.UserFieldRules.AddDynamicFilteringValidationRules(this, ValidationRules, ValviVik.CribMaster.Data.Util.UserTableInfo.context.fAny);

    }
    #endregion

    protected static bool BlockDuplicateWODef(WODef target, RuleArgs e)
    {
        // The rule passes unless a query finds a clash. Empty IDs and inactive templates pass at
        // once, since only active templates must have unique IDs.
        bool result = true;
        if (!String.IsNullOrEmpty(target.WODefID) && !target.WODefInactive)
        {
            // The database is queried only for new records or when the ID or inactive flag has
            // changed, so an unchanged saved template runs no count on each check.
            if (target.IsNew || target.IsDirtyField("_wODefID") || target.IsDirtyField("_wODefInactive"))
            {
                int count;
                if (target.IsNew)
                {
                    // A new record has no row of its own to exclude, so every active row with the
                    // ID counts; a null inactive column counts as active.
                    count = WODef.Count("WODEFID={0} AND (WODEFINACTIVE IS NULL OR WODEFINACTIVE=0)", target.WODefID);
                }
                else
                {
                    // An existing record excludes its own row. For example, editing template 7 to
                    // ID A1 while active template 5 already has A1 gives a count of 1 and breaks
                    // the rule.
                    count = WODef.Count("WODEFID={0} AND WODEFNO<>{1} AND (WODEFINACTIVE IS NULL OR WODEFINACTIVE=0)", target.WODefID, target.WODefNo);
                }

                if (count > 0)
                {
                    e.Description = String.Format("Active template with ID '{0}' already exists", target.WODefID);
                    result = false;
                }
            }

        }

        return result;
    }


    #region Optimistic Concurrency

    private string _outputItemNumber;
    private string _drawingNumber;
    private string _specialInstructions;

    /// <summary>
    /// The cost is the sum of each linked task's estimated cost, with a null counted as 0, plus
    /// each task item's own computed cost. For example, tasks costing 10 and null plus one item
    /// costing 5 give 15. TaskItemList queries the database on its first read.
    /// </summary>
    public decimal ComputeEstimatedCost()
    {
        decimal estimatedCost = 0;
        foreach (WODefTask task in WODefTaskList)
        {
            estimatedCost += task.TaskEstimatedCost.GetValueOrDefault(0);
        }
        foreach (TaskItem taskItem in TaskItemList)
        {
            estimatedCost += taskItem.ComputeEstimatedCost();
        }
        return estimatedCost;
    }
    public void RecomputeEstimatedCost()
    {
        // The setter raises change notifications only when the new total differs from the stored
        // one.
        WODefEstimatedCost = ComputeEstimatedCost();

    }

    public bool IsWOType(WOTypes type)
    {
        // A null type compares as 0.
        return WOTypeNo.GetValueOrDefault(0) == (byte)type;
    }
    #endregion

    public static WODef FromTask(Task task)
    {
        // Takes the highest revision with the task's ID whose inactive column is not true; if
        // there is none, a new template is created. Either way, the ID and description are then
        // taken from the task.
        WODef result = WODef.GetFirst("WODEFID={0} AND NOT (WODEFINACTIVE={1})", "WODEFREVISION DESC", task.TaskID, true );
        if (result == null)
        {
            result = WODef.Create();
        }
        result.WODefID = task.TaskID;
        result.WODefDescription = task.TaskDescription;

        // The description is cut to the column width; for example, a 60-character task description
        // with a 50-character column keeps the first 50 characters.
        int wodefDescriptionMaxSize = DatabaseHelper.GetColumnSize(typeof(WODef), "WODefDescription");
        if (result.WODefDescription != null && result.WODefDescription.Length > wodefDescriptionMaxSize) { result.WODefDescription = result.WODefDescription.Substring(0, wodefDescriptionMaxSize); }



        // Only a new template gets the task's comment, the current user as owner and a single link
        // to the task at sequence 0. An existing template keeps its own values and task list.
        if (result.IsNew)
        {
            result.WODefComment = task.TaskComment;
            result.WODefOwner = EMPLOYEE.GetCurrentUserId();
            WODefTask newChild = WODefTask.CreateChild();
            newChild.TaskNo = task.TaskNo;
            newChild.TaskSequence = 0;
            result.WODefTaskList.Add(newChild);
        }
        return result;

    }

    public WODefTask AppendTaskID(string taskID)
    {
        // An already linked task is matched by ID, ignoring case, and returned as is, so the same
        // task is not added twice.
        WODefTask wodefTask = WODefTaskList.FirstOrDefault<WODefTask>(x => string.Equals(x.TaskID, taskID, StringComparison.CurrentCultureIgnoreCase));
        if (wodefTask == null)
        {
            // An active task with the ID is looked up first. If there is none and the text is a
            // whole number, it is tried as a task number through Task.Get.
            Task task = Task.GetFirst("TASKID={0} AND (TASKINACTIVE IS NULL OR TASKINACTIVE=0)", String.Empty, taskID);
            int taskNo;
            if ((task == null) && int.TryParse(taskID, out taskNo))
            {
                task = Task.Get(taskNo);
            }

            if (task != null)
            {
                wodefTask = WODefTask.CreateChild();
                wodefTask.TaskNo = task.TaskNo;
                // The new link goes after the current last one: sequences 0 and 3 give 4, an empty
                // list gives 0, and a null sequence counts as 0.
                wodefTask.TaskSequence = (short)(WODefTaskList.Count == 0 ? 0 : WODefTaskList.Max(x => x.TaskSequence ?? (short)0) + 1);
                WODefTaskList.Add(wodefTask);
            }
        }
        // The result is null when no task matches either lookup.
        return wodefTask;
    }

    [Browsable(false)]
    public string UserValuePrefix
    {
        get { return "WODef"; }
    }


    public override void Update(TransactionContext transaction)
    {
        bool shouldRecomputeCost = false;
        // FieldExists is checked first so that a list never read is not loaded just to test it.
        // The test runs before base.Update so it reflects the child edits that this call saves.
        if ((FieldManager.FieldExists(WODefTaskListProperty) && WODefTaskList.IsDirty) || (FieldManager.FieldExists(TaskItemListProperty) && TaskItemList.IsDirty))
        { shouldRecomputeCost = true; }

        base.Update (transaction);
        
        if (shouldRecomputeCost)
        {
            // After saving, the total is recomputed and the record is saved again in the same
            // transaction, so the stored WODefEstimatedCost matches the saved children.
            RecomputeEstimatedCost();
            this.Update(transaction);
        }
    }
    
    protected override void OnSave(TransactionContext transaction)    
    {
		   base.OnSave (transaction);
            // When a new record is saved with its ID field marked dirty, that ID is passed to
            // KeyGenerator.SetNextKey.
            if (IsNew && IsDirtyField("_wODefID"))
            { KeyGenerator.SetNextKey<WODef>(_wODefID); }
    }




    #endregion

    protected WODef()
    { /* Require use of factory methods */ }

    public WODef(bool startTracking)
    : base(startTracking) { }

    #region Field Editing
    //Private declarations of all fields in table

    private int _wODefNo;
    /// <summary>
    /// Backing fields carry the member names used by the indexer, GetPrimaryKeyMember and
    /// IsDirtyField, so renaming one means changing all of those strings.
    /// </summary>
    private string _wODefID;
    private string _wODefDescription;
    private DateTime? _dateCreated;
    private string _wODefOwner;
    private string _wODefComment;
    private int? _wODefRevision;
    /// <summary>
    /// This field is non-nullable; a null column leaves it false, because the indexer drops nulls
    /// while loading.
    /// </summary>
    private bool _wODefInactive;
    private decimal? _wODefEstimatedCost;
    private string _wODefUser1;
    private string _wODefUser2;
    private string _wODefUser3;
    private string _wODefUser4;
    private string _wODefUser5;
    private string _wODefUser6;
    private byte? _wOTypeNo;

    //Public Properties

    [DataObjectField(true, true), ValviVik.CribMaster.Util.DisplayColumn("No.", 8), ReadOnly(true)]
    public int WODefNo { get { return _wODefNo; } internal set { if (_wODefNo != value) { OnPropertyChanging("WODefNo", _wODefNo, "_wODefNo"); _wODefNo = value; OnPropertyChanged("WODefNo"); } } }

    /// <summary>
    /// Every setter compares first. Only on a change does it call OnPropertyChanging with the
    /// backing field name, assign, and call OnPropertyChanged. The indexer writes fields directly
    /// without either call.
    /// </summary>
    [ValviVik.CribMaster.Util.DisplayColumn("Template ID", 0)]
    public string WODefID { get { return _wODefID; } set { if (_wODefID != value) { OnPropertyChanging("WODefID", _wODefID, "_wODefID"); _wODefID = value; OnPropertyChanged("WODefID"); } } }

    [ValviVik.CribMaster.Util.DisplayColumn("Description", 1)]
    public string WODefDescription { get { return _wODefDescription; } set { if (_wODefDescription != value) { OnPropertyChanging("WODefDescription", _wODefDescription, "_wODefDescription"); _wODefDescription = value; OnPropertyChanged("WODefDescription"); } } }

    /// <summary>
    /// After assignment the field is passed by ref to StripMilliseconds, so the adjusted value is
    /// what is stored and read back.
    /// </summary>
    [ValviVik.CribMaster.Util.DisplayColumn("Created", 3), ReadOnly(true)]
    public DateTime? DateCreated { get { return _dateCreated; } internal set { if (_dateCreated != value) { OnPropertyChanging("DateCreated", _dateCreated, "_dateCreated"); _dateCreated = value; ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateCreated); OnPropertyChanged("DateCreated"); } } }

    [ValviVik.CribMaster.Util.DisplayColumn("Owner", 4)]
    public string WODefOwner { get { return _wODefOwner; } set { if (_wODefOwner != value) { OnPropertyChanging("WODefOwner", _wODefOwner, "_wODefOwner"); _wODefOwner = value; OnPropertyChanged("WODefOwner"); } } }

    [ValviVik.CribMaster.Util.DisplayColumn("Comment", 5)]
    public string WODefComment { get { return _wODefComment; } set { if (_wODefComment != value) { OnPropertyChanging("WODefComment", _wODefComment, "_wODefComment"); _wODefComment = value; OnPropertyChanged("WODefComment"); } } }

    /// <summary>
    /// Revision, creation date and estimated cost have internal setters, so code outside this
    /// assembly cannot set them.
    /// </summary>
    [ReadOnly(true)]
    public int? WODefRevision { get { return _wODefRevision; } internal set { if (_wODefRevision != value) { OnPropertyChanging("WODefRevision", _wODefRevision, "_wODefRevision"); _wODefRevision = value; OnPropertyChanged("WODefRevision"); } } }

    [ValviVik.CribMaster.Util.DisplayColumn("Inactive", 7)]
    public bool WODefInactive { get { return _wODefInactive; } set { if (_wODefInactive != value) { OnPropertyChanging("WODefInactive", _wODefInactive, "_wODefInactive"); _wODefInactive = value; OnPropertyChanged("WODefInactive"); } } }

    [ValviVik.CribMaster.Util.DisplayColumn("Cost (est)", 2), ReadOnly(true)]
    public decimal? WODefEstimatedCost { get { return _wODefEstimatedCost; } internal set { if (_wODefEstimatedCost != value) { OnPropertyChanging("WODefEstimatedCost", _wODefEstimatedCost, "_wODefEstimatedCost"); _wODefEstimatedCost = value; OnPropertyChanged("WODefEstimatedCost"); } } }

    public string WODefUser1 { get { return _wODefUser1; } set { if (_wODefUser1 != value) { OnPropertyChanging("WODefUser1", _wODefUser1, "_wODefUser1"); _wODefUser1 = value; OnPropertyChanged("WODefUser1"); } } }

    public string WODefUser2 { get { return _wODefUser2; } set { if (_wODefUser2 != value) { OnPropertyChanging("WODefUser2", _wODefUser2, "_wODefUser2"); _wODefUser2 = value; OnPropertyChanged("WODefUser2"); } } }

    public string WODefUser3 { get { return _wODefUser3; } set { if (_wODefUser3 != value) { OnPropertyChanging("WODefUser3", _wODefUser3, "_wODefUser3"); _wODefUser3 = value; OnPropertyChanged("WODefUser3"); } } }

    public string WODefUser4 { get { return _wODefUser4; } set { if (_wODefUser4 != value) { OnPropertyChanging("WODefUser4", _wODefUser4, "_wODefUser4"); _wODefUser4 = value; OnPropertyChanged("WODefUser4"); } } }

    public string WODefUser5 { get { return _wODefUser5; } set { if (_wODefUser5 != value) { OnPropertyChanging("WODefUser5", _wODefUser5, "_wODefUser5"); _wODefUser5 = value; OnPropertyChanged("WODefUser5"); } } }

    public string WODefUser6 { get { return _wODefUser6; } set { if (_wODefUser6 != value) { OnPropertyChanging("WODefUser6", _wODefUser6, "_wODefUser6"); _wODefUser6 = value; OnPropertyChanged("WODefUser6"); } } }

    public byte? WOTypeNo { get { return _wOTypeNo; } set { if (_wOTypeNo != value) { OnPropertyChanging("WOTypeNo", _wOTypeNo, "_wOTypeNo"); _wOTypeNo = value; OnPropertyChanged("WOTypeNo"); } } }

    [ValviVik.CribMaster.Util.DisplayColumn("Output Item Number", -1)]
    public string OutputItemNumber
    {
        get { return _outputItemNumber; }
        set
        {
            if (_outputItemNumber != value)
            {
                OnPropertyChanging("OutputItemNumber", _outputItemNumber, "_outputItemNumber");
                _outputItemNumber = value;
                OnPropertyChanged("OutputItemNumber");
            }
        }
    }

    [ValviVik.CribMaster.Util.DisplayColumn("Drawing Number", -1)]
    public string DrawingNumber
    {
        get { return _drawingNumber; }
        set
        {
            if (_drawingNumber != value)
            {
                OnPropertyChanging("DrawingNumber", _drawingNumber, "_drawingNumber");
                _drawingNumber = value;
                OnPropertyChanged("DrawingNumber");
            }
        }
    }

    [ValviVik.CribMaster.Util.DisplayColumn("Special Instructions", -1)]
    public string SpecialInstructions
    {
        get { return _specialInstructions; }
        set
        {
            if (_specialInstructions != value)
            {
                OnPropertyChanging("SpecialInstructions", _specialInstructions, "_specialInstructions");
                _specialInstructions = value;
                OnPropertyChanged("SpecialInstructions");
            }
        }
    }

    private DateTime? _wodefAdddate;

    private string _wodefAdduid;

    private DateTime? _wodefUpdatedate;

    private string _wodefUpdateuid;

    /// <summary>
    /// The add and update stamps are read-only to callers, and both dates go through
    /// StripMilliseconds the same way as DateCreated.
    /// </summary>
    [ReadOnly(true)]
    public DateTime? WodefAdddate
    {
        get { return _wodefAdddate; }
        internal set
        {
            if (_wodefAdddate != value)
            {
                OnPropertyChanging("WodefAdddate", _wodefAdddate, "_wodefAdddate");
                _wodefAdddate = value;
                ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _wodefAdddate);
                OnPropertyChanged("WodefAdddate");
            }
        }
    }

    [ReadOnly(true)]
    public string WodefAdduid
    {
        get { return _wodefAdduid; }
        internal set
        {
            if (_wodefAdduid != value)
            {
                OnPropertyChanging("WodefAdduid", _wodefAdduid, "_wodefAdduid");
                _wodefAdduid = value;
                OnPropertyChanged("WodefAdduid");
            }
        }
    }

    [ReadOnly(true)]
    public DateTime? WodefUpdatedate
    {
        get { return _wodefUpdatedate; }
        internal set
        {
            if (_wodefUpdatedate != value)
            {
                OnPropertyChanging("WodefUpdatedate", _wodefUpdatedate, "_wodefUpdatedate");
                _wodefUpdatedate = value;
                ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _wodefUpdatedate);
                OnPropertyChanged("WodefUpdatedate");
            }
        }



    }

    [ReadOnly(true)]
    public string WodefUpdateuid
    {
        get { return _wodefUpdateuid; }
        internal set
        {
            if (_wodefUpdateuid != value)
            {
                OnPropertyChanging("WodefUpdateuid", _wodefUpdateuid, "_wodefUpdateuid");
                _wodefUpdateuid = value;
                OnPropertyChanged("WodefUpdateuid");
            }
        }
    }
    #endregion

    /// <summary>
    /// The key value and the key member name both refer to _wODefNo, which the indexer also serves
    /// under that name.
    /// </summary>
    public override object GetPrimaryKeyValue()
   {
       return _wODefNo;
   }


   protected override string GetPrimaryKeyMember()
   {
       return "_wODefNo";
   }

    // Index Access

   object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Maps each mapper member name to its field; any other name goes to
                // IObjectHelperUnknownGet.
                switch(memberName)
                {
                    case "_wODefNo": return _wODefNo;
                    case "_wODefID": return _wODefID;
                    case "_wODefDescription": return _wODefDescription;
                    case "_dateCreated": return _dateCreated;
                    case "_wODefOwner": return _wODefOwner;
                    case "_wODefComment": return _wODefComment;
                    case "_wODefRevision": return _wODefRevision;
                    case "_wODefInactive": return _wODefInactive;
                    case "_wODefEstimatedCost": return _wODefEstimatedCost;
                    case "_wODefUser1": return _wODefUser1;
                    case "_wODefUser2": return _wODefUser2;
                    case "_wODefUser3": return _wODefUser3;
                    case "_wODefUser4": return _wODefUser4;
                    case "_wODefUser5": return _wODefUser5;
                    case "_wODefUser6": return _wODefUser6;
                    case "_wOTypeNo": return _wOTypeNo;
                    case "_outputItemNumber": return _outputItemNumber;
                    case "_drawingNumber": return _drawingNumber;
                    case "_specialInstructions": return _specialInstructions;
                    case "_wodefAdddate": return _wodefAdddate;
                    case "_wodefAdduid": return _wodefAdduid;
                    case "_wodefUpdatedate": return _wodefUpdatedate;
                    case "_wodefUpdateuid": return _wodefUpdateuid;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // While loading, a null value is dropped and the field keeps its current value, so
                // null columns can reach non-nullable fields such as _wODefInactive. Outside
                // loading, a null for _wODefNo or _wODefInactive throws on the unboxing cast.
                if(value == null && IsLoading)
                {
                    return;
                }
                // These assignments bypass the property setters, so values set here raise no
                // change notifications.
                switch(memberName)
                {
                    case "_wODefNo": _wODefNo = (int)value; return;
                    case "_wODefID": _wODefID = (string)value; return;
                    case "_wODefDescription": _wODefDescription = (string)value; return;
                    case "_dateCreated": _dateCreated = (DateTime?)value; return;
                    case "_wODefOwner": _wODefOwner = (string)value; return;
                    case "_wODefComment": _wODefComment = (string)value; return;
                    case "_wODefRevision": _wODefRevision = (int?)value; return;
                    case "_wODefInactive": _wODefInactive = (bool)value; return;
                    case "_wODefEstimatedCost": _wODefEstimatedCost = (decimal?)value; return;
                    case "_wODefUser1": _wODefUser1 = (string)value; return;
                    case "_wODefUser2": _wODefUser2 = (string)value; return;
                    case "_wODefUser3": _wODefUser3 = (string)value; return;
                    case "_wODefUser4": _wODefUser4 = (string)value; return;
                    case "_wODefUser5": _wODefUser5 = (string)value; return;
                    case "_wODefUser6": _wODefUser6 = (string)value; return;
                    case "_wOTypeNo": _wOTypeNo = (byte?)value; return;
                    case "_outputItemNumber": _outputItemNumber = (string)value; return;
                    case "_drawingNumber": _drawingNumber = (string)value; return;
                    case "_specialInstructions": _specialInstructions = (string)value; return;
                    case "_wodefAdddate": _wodefAdddate = (DateTime?)value; return;
                    case "_wodefAdduid": _wodefAdduid = (string)value; return;
                    case "_wodefUpdatedate": _wodefUpdatedate = (DateTime?)value; return;
                    case "_wodefUpdateuid": _wodefUpdateuid = (string)value; return;
                    default:
                        // Unlisted names go to IObjectHelperUnknownSet.
                        IObjectHelperUnknownSet(memberName, value);
                        return;
                }
            }
        }

    /// <summary>
    /// Each related child list is fetched through GetRelatedChildList with its registered property;
    /// the referential rules above cover these tables on delete.
    /// </summary>
    [Browsable(false)]
    public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
    {
        get
        {
            return this.GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty);
        }
    }

    [Browsable(false), ReadOnly(true)]
    public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
    {
        get
        {
            return this.GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty);
        }
    }

    [Browsable(false)]
    public WORMapperBusinessListBase<WODefSchedule> WODefScheduleList
    {
        get
        {
            return GetRelatedChildList<WODefSchedule>(WODefScheduleListProperty);
        }
    }

    public WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefTask> WODefTaskList
    {
        get
        {
            return this.GetRelatedChildList<ValviVik.CribMaster.Data.WODefTask>(WODefTaskListProperty);
        }
    }

    #region Comparer
    /// <summary>
    /// Compares the WODefNo property only.
    /// </summary>
    public int CompareTo(WODef other)
    {
        // Orders only by WODefNo; for example, 5 against 7 gives -1 and equal numbers give 0.
        if (this._wODefNo == other._wODefNo) return 0;

        if (this._wODefNo > other._wODefNo) return 1;
        return -1;

    }
    #endregion



    /// <summary>
    /// These registered managed properties hold the lazily loaded lists. ReadProperty,
    /// LoadProperty, GetRelatedChildList and FieldManager.FieldExists in Update all work through
    /// them.
    /// </summary>
    private static Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.TaskItem>> TaskItemListProperty = Csla.BusinessBase<WODef>.RegisterProperty<WORMapperBusinessListBase<TaskItem>>(new Csla.PropertyInfo<WORMapperBusinessListBase<TaskItem>>("TaskItemList"));
    private static Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.LinkedFiles>> LinkedFilesListProperty = Csla.BusinessBase<ValviVik.CribMaster.Data.WODef>.RegisterProperty<WORMapperBusinessListBase<ValviVik.CribMaster.Data.LinkedFiles>>(new Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.LinkedFiles>>("LinkedFilesList"));
    private static Csla.PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = Csla.BusinessBase<WODef>.RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new Csla.PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
    private static Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefSchedule>> WODefScheduleListProperty = Csla.BusinessBase<WODef>.RegisterProperty<WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefSchedule>>(new Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefSchedule>>("WODefScheduleList"));
    private static Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefTask>> WODefTaskListProperty = Csla.BusinessBase<WODef>.RegisterProperty<WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefTask>>(new Csla.PropertyInfo<WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefTask>>("WODefTaskList"));

    /// <summary>
    /// Key generator used by DataPortal_Create to propose new template IDs.
    /// </summary>
    private class WODefIDGenerator : ValviVik.CribMaster.Data.Util.KeyGeneratorHelper
    {
        public override bool KeyValueExists<T>(string key)
        {
            // Any row with the ID counts, active or inactive and of any revision, so a candidate
            // ID matching any stored revision is reported as taken.
            return WODef.Count("WODefID={0}", key) > 0;

        }
    }
    }
}
