/*
 * Work order business object over the WO table, built on the CSLA/WORMapper base. It holds the
 * persisted fields and derived lookups for asset, template and employees, plus the validation,
 * permission and side-effect rules. Static helpers create, price, schedule and change the status
 * of work orders inside a TransactionContext. A work order from a template is saved first so it
 * has a WONo, because InitializeWO then inserts child rows by SQL keyed on that number; the header
 * fields follow in a second Update. Saving passes through the OnSave, Update and OnSelfSaved
 * overrides, and every status change made outside plain field edits funnels into the bool
 * SetStatus overload, which also prices the work order, closes location history and advances the
 * linked maintenance schedule.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using ValviVik.CribMaster.Data.Properties;
using CACResource = ValviVik.CribMaster.Data.Properties.Resource;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.NameValueLists;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Validation;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using CommonRules = Csla.Validation.CommonRules;

namespace ValviVik.CribMaster.Data
{
  /// <summary>
  /// The attributes give the default sort (ascending WONo), the display name and the four security
  /// rights that gate add, delete, edit and view. The interfaces let generic screens ask a work
  /// order for custom fields, descriptions, active state and user-field context, and compare work
  /// orders by WONo.
  /// </summary>
  [Serializable()]
  [ValviVik.CribMaster.Util.DefaultSort("WONo", ValviVik.CribMaster.Util.DefaultSortType.Ascending)]
  [System.ComponentModel.DataObject(true)]
  [System.ComponentModel.DisplayName("Work Order")]
  [Permission(PermissionType.Add, "Work Order:Add")]
  [Permission(PermissionType.Delete, "Work Order:Delete")]
  [Permission(PermissionType.Edit, "Work Order:Edit")]
  [Permission(PermissionType.View, "Work Order:View")]
  public class WO :
     PersistBase<WO>,
      ISupportCustomFields,
      ValviVik.CribMaster.Data.Util.IExtendedDescription,
      IActiveRecord,
      IPrimaryDescription,
      IUserValuePrefix,
    IUserTableContext,
    IUserTableDataCache,
      IObjectHelper,
      IComparable<WO>
  {
    #region Private Fields
    /// <summary>
    /// Description lookups, one per foreign key, created on the first read of the matching
    /// description property and reused for the object's lifetime.
    /// </summary>
    private ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE> _createdByDescription;
    private ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE> _assignedToDescription;
    private ValviVik.CribMaster.Data.Util.LightWeightDescription<WOLocation> _woLocationDescription;
    private ValviVik.CribMaster.Data.Util.LightWeightDescription<INVENTRY> _outputItemDescription;
    /// <summary>
    /// Set by OnWOStatusNoChanged when the status is edited on the client; Update reads it to
    /// decide whether the save must go through SetStatus so status history and its side effects are
    /// recorded.
    /// </summary>
    private bool _clientStatusChange;
    /// <summary>
    /// Backing store for IUserTableDataCache; it stays null until the first read, and IsCacheLoaded
    /// reports exactly that.
    /// </summary>
    private UserTableDataCache _userTableDataCache;
    /// <summary>
    /// Primary key. GetPrimaryKeyValue and CompareTo use it, and the SQL helpers insert child rows
    /// keyed on it, so the row must already be saved before those helpers run.
    /// </summary>
    private int _wONo;
    /// <summary>
    /// User-visible work order number; holds NEW_WOID on unsaved objects when numbers are
    /// generated, until OnSave replaces it.
    /// </summary>
    private string _wOID;
    private int? _wODefNo;
    private int? _assetNo;
    private string _wODescription;
    private DateTime? _dateCreated;
    private DateTime? _dateAssigned;
    private DateTime? _dateRequired;
    private byte? _wOStatusNo;
    private string _createdByEmployee;
    private string _assignedToEmployee;
    private decimal? _downTime;
    private int? _runUnits;
    private string _reasonCode;
    private string _wOComment;
    private DateTime? _dateClosed;
    private string _wOCraftCode;
    private string _wOCloseComment;
    private decimal? _wOCost;
    private byte? _wOTypeNo;
    private string _wOUser1;
    private string _wOUser2;
    private string _wOUser3;
    private string _wOUser4;
    private string _wOUser5;
    private string _wOUser6;
    private int? _wOBatchId;
    private decimal? _wOAdditionalCost;
    private string _outputItemNumber;
    private string _drawingNumber;
    private string _specialInstructions;
    private int? _requestedQuantity;
    private int? _actualQuantity;
    private decimal? _wOCostOvr;
    private string _wOLocationID;
    private int? _reservationNo;
    private int? _partsCrib;
    private byte? _wOPriority;
    private DateTime? _woAdddate;
    private string _woAdduid;
    private DateTime? _woUpdatedate;
    private string _woUpdateuid;
    /// <summary>
    /// Copies of the linked asset's ID, description and location; RefreshAssetLookups fills them
    /// and the read-only display properties near the end of the class return them.
    /// </summary>
    private string _assetID;
    private string _assetDescription;
    private string _assetLocation;
    #endregion

    #region Business Rule
    /// <summary>
    /// Placeholder WOID for unsaved work orders when WOIDs are generated; OnSave treats it like an
    /// empty WOID and replaces it, and GetExtendedDescription shows it for new objects.
    /// </summary>
    public const string NEW_WOID = "*New*";
    /// <summary>
    /// Builds an unsaved copy for "create like". The copy gets a fresh WOID, the current user and
    /// time as creator, cleared close and location data, reset tasks, and only the items not tied
    /// to a task. The source object is not modified.
    /// </summary>
    public WO CreateLike()
    {
      WO result = base.CopyForCreate();

      // With manual entry allowed the copy previews the next generated key without consuming it;
      // otherwise it carries the placeholder and the real number is drawn when it is saved.
      if (AllowWOIDDataEntry == false)
      {
        result.WOID = NEW_WOID;

      }
      else
      {
        result.GetNextWOID(false);
      }
      result.CreatedByEmployee = EMPLOYEE.GetCurrentUserId();
      // Creation time comes from DateTimeHelper so the later due-date test compares against this
      // new time, not the source's.
      result.DateCreated = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
      result.DateClosed = null;
      result.WOCloseComment = null;
      result.WOLocationID = null;
      result.ReservationNo = null;
      // Tests the source's status, not the copy's: an assigned source keeps its employee and gets
      // DateAssigned equal to the new creation time; anything else drops the assignment and
      // restarts as Open.
      if (false == IsWOStatus(WOStatus.Statuses.Assigned))
      {
        result.AssignedToEmployee = null;
        result.DateAssigned = null;
        result.WOStatusNo = (byte)WOStatus.Statuses.Open;
      }
      else
      {
        result.DateAssigned = result.DateCreated;
      }
      // A due date earlier than the new creation time is moved WODueDays days (default 7) past
      // creation, e.g. setting 7 gives due seven days after now. A null DateRequired compares
      // false and stays null, and a setting of 0 or less keeps the old date.
      if (result.DateRequired < result.DateCreated)
      {
        int defaultDays = GlobalSettingsCache.Get("Options", "WODueDays", 7);
        if (defaultDays > 0)
        {
          result.DateRequired = result.DateCreated.Value.AddDays(defaultDays);
        }
      }
      // Caches the copied status under the _wOStatusNo field name, the name Update and the status
      // rules pass to IsDirtyField.
      result.CacheValue("_wOStatusNo", result.WOStatusNo);

      // Tasks are copied with completion state and close comments cleared, so every task on the
      // copy starts open.
      foreach (WOTask task in WOTaskList)
      {
        WOTask newTask = task.CopyForCreate(true);
        newTask.WOTaskCloseComment = null;
        newTask.WOTaskComplete = false;
        newTask.DateCompleted = null;
        result.WOTaskList.Add(newTask);
      }

      // Only items whose TaskNo is null or 0 are copied by this loop; items that belong to a task
      // are left out.
      foreach (WOTaskItem taskItem in WOTaskItemList)
      {
        if (taskItem.TaskNo.GetValueOrDefault(0) == 0)
        {
          WOTaskItem newItem = taskItem.CopyForCreate(true);
          newItem.WOTIComplete = false;
          newItem.WOTIStatusDate = null;
          newItem.ActualQuantity = null;
          newItem.ActualActionCode = null;
          result.WOTaskItemList.Add(newItem);
        }
      }

      return result;
    }
    /// <summary>
    /// Resolves user text to a work order: text that parses as an integer is treated as the WONo
    /// key, anything else as a WOID, taking the first match ordered by WONO. A WOID made only of
    /// digits, such as "123", is therefore looked up as WONo 123. Returns whatever Get or GetFirst
    /// return when nothing matches.
    /// </summary>
    public static WO ResolveWOID(string WOID)
    {
      int woNo;
      WO result = null;
      if (false == Int32.TryParse(WOID, out woNo))
      {
        result = WO.GetFirst("WOID={0}", "WONO", WOID);
      }
      else
      {
        result = WO.Get(woNo);
      }
      return result;
    }
    /// <summary>
    /// Runs before the row is written. For a new work order with generated numbering it draws and
    /// consumes the next WOID when the field is empty or still the placeholder. It then throws
    /// InvalidOperationException rather than save with an empty WOID.
    /// </summary>
    protected override void OnSave(TransactionContext transaction)
    {

      if (this.IsNew && !AllowWOIDDataEntry)
      {
        if (string.IsNullOrEmpty(WOID) || WOID.Equals(NEW_WOID))
        {
          GetNextWOID(true);
        }
      }
      if (string.IsNullOrEmpty(WOID))
      {
        throw new InvalidOperationException("Valid Work Order ID could not be generated or was not provided");
      }
      // A changed WOLocationID becomes a location-history entry stamped with the current user and
      // time, without a nested save because forceUpdate is false.
      if (IsDirtyField("_wOLocationID"))
      {
        RecordWOLocation(transaction, _wOLocationID, EMPLOYEE.GetCurrentUserId(), Csla.WORMapper.Util.DateTimeHelper.CurrentTime, LocationFlags.None, false);
      }
      else if (this.FieldManager.FieldExists(WOLocationHistoryListProperty))
      {
        // Otherwise, when the history list was loaded and edited directly, the location of a dirty
        // row marked current is copied back into WOLocationID. The FieldExists test above avoids
        // loading the list just to inspect it.
        if (WOLocationHistoryList.IsDirty)
        {
          foreach (WOLocationHistory history in WOLocationHistoryList)
          {
            if (history.IsCurrentLocation && history.IsDirty)
            {
              WOLocationID = history.WOLocationId;
            }
          }
        }
      }
      // The base save runs last so the WOID and location set above are part of the written row.
      base.OnSave(transaction);
    }
    /// <summary>
    /// Saves the work order and its children, then does the follow-up work the change implies:
    /// labor for a newly assigned employee, run units pushed to the asset, cached child lists
    /// dropped, and status history written.
    /// </summary>
    public override void Update(TransactionContext transaction)
    {
      // When the task list was loaded and edited, the cached task-item list is cleared after
      // saving so the next read fetches the rows that go with the new tasks.
      bool recreateTasks = false;
      if (FieldManager.FieldExists(WOTaskListProperty))
      {
        if (WOTaskList.IsDirty == true)
        {
          recreateTasks = true;
        }
      }
      // The status to record is captured before the steps below can rewrite the field; a null
      // status counts as Open here.
      byte statusNo = WOStatusNo.GetValueOrDefault((byte)WOStatus.Statuses.Open);
      bool isNew = base.IsNew;
      bool recordStatus = false;
      object oStatusNo;
      // For a client-side status edit, writes the out value from IsDirtyField back into
      // _wOStatusNo through the indexer, while statusNo keeps the edited value for the SetStatus
      // call after saving. If the field is not actually dirty, the client flag is dropped.
      if (_clientStatusChange)
      {
        if (IsDirtyField("_wOStatusNo", out oStatusNo))
        {
          ((IObjectHelper)this)["_wOStatusNo"] = oStatusNo;
        }
        else
        {
          _clientStatusChange = false;
        }
      }
      // Normal path, taken when there is no pending client status change and the object either
      // already exists or has a status. Example: a new object with WOStatusNo null gives statusNo
      // Open, which is not equal to null, so it takes the else branch and recordStatus becomes
      // true.
      if ((!_clientStatusChange) &&
         ((isNew == false) ||
         (statusNo == WOStatusNo)))
      {
        // An assigned work order whose assignee changed gets a labor row for the new employee
        // through the static AddEmployee, which saves again only when a row was added.
        if (IsWOStatus(WOStatus.Statuses.Assigned) && IsDirtyField("_assignedToEmployee"))
        {
          EMPLOYEE result = WORMapperBusinessBase<EMPLOYEE>.Get(this.AssignedToEmployee);
          if (result != null)
          {
            // The employee is looked up by ID first; an unknown ID adds nothing.
            AddEmployee(transaction, this, result);
          }
        }
      }
      else
      {
        recordStatus = true;
      }
      base.Update(transaction);
      // Pushes the run-units reading to the asset only when the flag set by OnRunUnitsChanged or
      // OnWOStatusNoChanged is on and the asset still reports a change. The flag is then cleared
      // so a second save does not repeat the update.
      if (AssetObject != null && RunUnits.HasValue &&
        UpdateAssetRunUnits &&
        AssetObject.IsRunUnitsChange(RunUnits.Value))
      {
        AssetObject.ComputeNextRunUnits(RunUnits.GetValueOrDefault());
        AssetObject.Update(transaction);
        UpdateAssetRunUnits = false;
      }

      if (recreateTasks)
      {
        ClearChildProperty(WOTaskItemListProperty);
      }
      // A status change goes through SetStatus, which reloads the work order by WONo from the
      // transaction, applies the status side effects and writes history; Refresh then reloads this
      // object and the cached history list is dropped.
      if (recordStatus == true)
      {
        SetStatus(transaction, WONo, (WOStatus.Statuses)statusNo, EMPLOYEE.GetCurrentUserId(), Csla.WORMapper.Util.DateTimeHelper.Now, AssignedToEmployee);
        Refresh(this);
        ClearChildProperty(WOStatusHistoryListProperty);
      }
      else if (isNew == true)
      {
        // A new work order whose status did not go through SetStatus still gets its starting
        // status written to history.
        RecordStatusHistory(transaction, WONo, statusNo, EMPLOYEE.GetCurrentUserId(), Csla.WORMapper.Util.DateTimeHelper.Now);
        ClearChildProperty(WOStatusHistoryListProperty);
      }
    }
    /// <summary>
    /// After a new work order with a manually entered WOID is saved, that WOID is passed to the key
    /// generator's SetNextKey for the work order's type group.
    /// </summary>
    protected override void OnSelfSaved(TransactionContext transaction)
    {
      if (IsNew && AllowWOIDDataEntry)
      {
        WOIDGenerator generator = new WOIDGenerator(this);
        // The generator is built on this object so the key group follows the current type.
        generator.SetNextKey<WO>(this.WOID);
      }
      base.OnSelfSaved(transaction);
    }
    /// <summary>
    /// Declares, for each table that references a work order, what deleting a work order does to
    /// those rows; the flag names read as cascade delete, clear the key, block the delete
    /// (reservations) or ignore (audit history).
    /// </summary>
    private static void AddClassReferentialIntegrityRules()
    {
      IMPLEMENT_RELATEDTABLEEX("WOTask", "WONo", IntegrityRule.Delete | IntegrityRule.Cascade);
      IMPLEMENT_RELATEDTABLEEX("WOTaskItem", "WONo", IntegrityRule.Delete | IntegrityRule.Cascade);
      IMPLEMENT_RELATEDTABLEEX("WOLabor", "WONo", IntegrityRule.Delete | IntegrityRule.Cascade);
      IMPLEMENT_RELATEDTABLEEX("WODefSchedule", "WONo", IntegrityRule.Delete | IntegrityRule.SetNull);
      IMPLEMENT_RELATEDTABLEEX("WOLocationHistory", "WONo", IntegrityRule.Delete | IntegrityRule.Cascade);
      IMPLEMENT_RELATEDTABLEEX("Reservation", "ReservationWONo", IntegrityRule.Delete | IntegrityRule.Restrict);
      IMPLEMENT_RELATEDTABLEEX("TRANS", "WONo", IntegrityRule.Delete | IntegrityRule.SetNull);
      IMPLEMENT_RELATEDTABLEEX("WOStatusHistory", "WONo", IntegrityRule.Delete | IntegrityRule.Cascade);
      IMPLEMENT_RELATEDTABLEEX("PODetail", "WONo", IntegrityRule.Delete | IntegrityRule.SetNull);
      IMPLEMENT_RELATEDTABLEEX("PendingOrder", "WONo", IntegrityRule.Delete | IntegrityRule.Cascade);
      // String-key entries carry an extra condition after the newline that narrows which rows of
      // the shared table belong to work orders.
      IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=13", IntegrityRule.Delete | IntegrityRule.Cascade | IntegrityRule.StringKey);
      IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='WO'", IntegrityRule.Ignore | IntegrityRule.StringKey);
    }

    /// <summary>
    /// Hooks the rules above into the base class's integrity registration.
    /// </summary>
    protected override void AddReferentialIntegrityRules()
    {
      AddClassReferentialIntegrityRules();
    }
    #endregion

    #region Custom code

    #region Construction
    /// <summary>
    /// Called when prototype is being created
    /// </summary>
    protected override void DataPortal_Create()
    {
      // After the base defaults, a new work order is created by the current user now, with status
      // Open and the scheduled maintenance type. With generated numbers the placeholder WOID is
      // written to the field directly, skipping change tracking.
      base.DataPortal_Create();
      this.CreatedByEmployee = EMPLOYEE.GetCurrentUserId();
      this.DateCreated = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
      this.WOStatusNo = (byte)WOStatus.Statuses.Open;
      this.WOTypeNo = (byte)WOTypes.ScheduledMaintenance;
      if (AllowWOIDDataEntry == false)
      {
        this._wOID = NEW_WOID;
      }
      // The due date defaults to WODueDays days after creation (7 when unset); a setting of 0 or
      // less leaves DateRequired empty.
      int defaultDays = GlobalSettingsCache.Get("Options","WODueDays",7);
      if (defaultDays > 0)
      {
        this.DateRequired = this.DateCreated.Value.AddDays(defaultDays);
      }
      // Records the starting status as the cached value of _wOStatusNo, the field later
      // IsDirtyField checks on the status look at.
      this.CacheValue("_wOStatusNo", this.WOStatusNo);
    }

    /// <summary>
    /// Protected so instances come from the factory methods and the data portal rather than direct
    /// construction.
    /// </summary>
    protected WO()
    {
    }

    public WO(bool startTracking)
      : base(startTracking)
    {
    }

    #endregion
    #region Default New Object by Component
    /// <summary>
    /// Create a new Work Order specifying the WO Type (default: Service Request)
    /// </summary>
    /// <param name="isServiceRequest"></param>
    /// <returns></returns>
    public static WO CreateNewServiceRequest(bool isServiceRequest = true)
    {
      // Builds on WO.Create, so all DataPortal_Create defaults apply before the type is chosen.
      WO result = WO.Create();
      result.ClearConcurrencyCache();
      if (isServiceRequest == true)
      {
        result.WOTypeNo = (byte)global::ValviVik.CribMaster.Data.WOTypes.ServiceRequest;
      }
      else
      {
        // When not a service request the type comes from DefaultWOtype: 0 gives type 0 and any
        // other value n gives type n - 1, e.g. a setting of 3 gives type 2.
        result.WOTypeNo = (byte)(GlobalSettingsCache.Get("Options", "DefaultWOtype", 0) == 0 ? 0 : GlobalSettingsCache.Get("Options", "DefaultWOtype", 1) - 1);
      }
      // The object is marked clean after the type is chosen so it starts without pending edits;
      // the status is cached again because setting a service-request type can change the status
      // through EnforceDefaultStatusSROption.
      result.MarkClean();
      result.CacheValue("_wOStatusNo", result.WOStatusNo);
      return result;
    }


    #endregion

    #region Static Methods
    /// <summary>
    /// Create a Work Order given a Template and an existing event/asset
    /// </summary>
    /// <param name="woDef"></param>
    /// <param name="asset"></param>
    /// <returns></returns>
    public static WO Create(TransactionContext context, int? woDefNo, int? assetNo, string empId, WOTypes woType, string reasonCode, int? reservationNo, int? woDueDays)
    {
      // Template and asset are loaded from their keys; the template must exist, because
      // InitializeWO reads its members without a null check.
      WODef woDef = WODef.Get(woDefNo);
      Asset asset = Asset.Get(assetNo);
      WO wo = WO.Create(context, woDef, asset);
      // A non-negative woDueDays wins, otherwise WODueDays (default 7) applies. Example: woDueDays
      // null or -1 with setting 7 gives due 7 days after creation, while woDueDays 0 leaves
      // DateRequired as DataPortal_Create set it.
      int? dueDaysDefault = woDueDays.GetValueOrDefault(-1) >= 0 ? woDueDays : GlobalSettingsCache.Get("Options", "WODueDays", 7);
      if (dueDaysDefault != 0)
      {
        wo.DateRequired = wo.DateCreated.Value.AddDays(dueDaysDefault.GetValueOrDefault());
      }
      // Status, reason, creator and type set here overwrite the defaults from Create; InitializeWO
      // may still replace the type with the template's.
      wo.WOStatusNo = (byte)WOStatus.Statuses.Open;
      wo.ReasonCode = reasonCode;
      wo.CreatedByEmployee = empId;
      wo.WOTypeNo = (byte)woType;
      // Template copying runs after the first save inside WO.Create because it inserts task and
      // link rows keyed on wo.WONo; the final Update writes the copied header fields and the
      // reservation number.
      WO.InitializeWO(context, wo, woDef, asset);
      wo.ReservationNo = reservationNo;
      wo.Update(context);
      return wo;
    }
    /// <summary>
    /// Creates a work order with default values and saves it at once so it has a WONo for the SQL
    /// inserts that follow.
    /// </summary>
    public static WO Create(TransactionContext context, WODef woDef, Asset asset)
    {
      WO result = WO.Create();
      result.Update(context);
      return result;
    }
    /// <summary>
    /// Copies a template onto a saved work order: description, comment, user fields, type, tasks,
    /// items, links, craft, manufacturing data and the template's custom field values. Rows written
    /// by SQL (tasks, items, links, item quantities) go into the transaction at once, while header
    /// fields wait for the caller's next Update.
    /// </summary>
    public static void InitializeWO(TransactionContext context, WO wo, WODef woDef, Asset asset)
    {
      wo.WODefNo = woDef.WODefNo;
      wo.WODescription = woDef.WODefDescription;
      // The template comment is appended after a CRLF when the work order already has one, e.g.
      // "Check oil" plus "Replace filter" gives "Check oil\r\nReplace filter"; an empty template
      // comment leaves the comment unchanged.
      if (false == string.IsNullOrEmpty(woDef.WODefComment))
      {
        if (string.IsNullOrEmpty(wo.WOComment) == false)
        {
          wo.WOComment += "\r\n";
        }
        else
        {
          wo.WOComment = "";
        }
        wo.WOComment += woDef.WODefComment;
      }
      // The combined comment is cut to the WOComment column size so a long template comment cannot
      // make the save fail on length.
      wo.WOComment = DatabaseHelper.LimitTextToColumnSize(typeof(WO), "WOComment", wo.WOComment);
      // User fields come from the template first and then, when an asset is given, from the asset,
      // so asset values land last; the asset's current run units become the work order's reading.
      UserTableInfo.CopyUserFields(woDef, wo);
      if (asset != null)
      {
        wo.AssetObject = asset;
        UserTableInfo.CopyUserFields(wo.AssetObject, wo, UserTableInfo.context.fAny, false);
        wo.RunUnits = asset.AssetRunUnits;
      }
      int woNo = wo.WONo;
      // A template without a type keeps whatever type the work order already has.
      if (woDef.WOTypeNo.HasValue)
      {
        wo.WOTypeNo = woDef.WOTypeNo;
      }
      // woNo was read before this point, so the inserts use the key of the row saved earlier.
      AppendWODefTasks(context, woNo, woDef.WODefNo);
      // Template links are copied only when WOAppendLinks is on, which it is by default.
      if (GlobalSettingsCache.Get("Options", "WOAppendLinks", true))
      {
        AppendWODefLinks(context, woNo, woDef.WODefNo);
      }
      // An empty craft code defaults to the craft of the template's first task, by sequence, whose
      // task has a craft; an existing craft is kept.
      if (string.IsNullOrEmpty(wo.WOCraftCode))
      {
        wo.WOCraftCode = GetDefaultWODefCraft(woDef.WODefNo);
      }
      // Manufacturing work orders also take the template's output item, drawing number and special
      // instructions, appended after a CRLF like the comment but without a length limit.
      if (wo.WOTypeNo == (byte)WOTypes.Manufacturing)
      {
        wo.OutputItemNumber = woDef.OutputItemNumber;
        wo.DrawingNumber = woDef.DrawingNumber;
        if (false == string.IsNullOrEmpty(wo.SpecialInstructions))
        {
          wo.SpecialInstructions += "\r\n";
        }
        else
        {
          wo.SpecialInstructions = "";
        }
        wo.SpecialInstructions += woDef.SpecialInstructions;
        // Quantities are scaled only for a requested quantity above 1; a quantity of 1 or none
        // leaves the template quantities as inserted.
        if (wo.RequestedQuantity > 1)
        {
          WO.SetWOItemQuantity(context, wo.WONo, wo.RequestedQuantity.Value);
        }
      }
      // Write to W.O. Field Data to wo.UserDataList
      wo.FieldList.CopyValuesFrom(woDef.FieldList.GetValueList());
    }
    /// <summary>
    /// Sets each matching task item's TaskQuantity to quantity times the template task-item
    /// quantity, with one SQL dialect for OleDb, one for Oracle and MySql, and one for other
    /// providers. Only rows with ITEMTYPE 0 and a non-zero issue option on their action code are
    /// touched. It multiplies the template quantity, not the current one, so repeated calls do not
    /// compound: template 2 with quantity 5 gives 10 each time.
    /// </summary>
    public static void SetWOItemQuantity(TransactionContext context, int woNo, int quantity)
    {
      string command;
      if (context.Provider == Provider.OleDb)
      {
        command = string.Format("UPDATE ((WOTASKITEM WTI INNER JOIN TASKITEM TI ON WTI.TASKITEMNO = TI.TASKITEMNO) INNER JOIN ACTIONCODE ON TI.ACTIONCODE = ACTIONCODE.ACTIONCODE) INNER JOIN INVENTRY ON WTI.ITEMNUMBER = INVENTRY.ITEMNUMBER SET TASKQUANTITY = {0} * TI.TASKITEMQUANTITY WHERE WTI.WONO={1} AND ITEMTYPE=0 AND ACTIONCODE.ISSUEOPTION <> 0", quantity, woNo);
      }
      else if (context.Provider == Provider.Oracle || context.Provider == Provider.MySql)
      {
        command = string.Format("UPDATE (SELECT TASKQUANTITY, TASKITEMQUANTITY FROM WOTASKITEM WTI, TASKITEM TI, ACTIONCODE, INVENTRY WHERE  WTI.TASKITEMNO = TI.TASKITEMNO AND TI.ACTIONCODE = ACTIONCODE.ACTIONCODE AND WTI.ITEMNUMBER = INVENTRY.ITEMNUMBER AND WTI.WONO={0} AND ITEMTYPE=0 AND ACTIONCODE.ISSUEOPTION <> 0) SET TASKQUANTITY = {1} * TASKITEMQUANTITY", woNo, quantity);
      }
      else
      {
        command = string.Format("UPDATE WOTASKITEM SET TASKQUANTITY = {0} * TI.TASKITEMQUANTITY FROM ((WOTASKITEM WTI INNER JOIN TASKITEM TI ON WTI.TASKITEMNO = TI.TASKITEMNO) INNER JOIN ACTIONCODE ON TI.ACTIONCODE = ACTIONCODE.ACTIONCODE) INNER JOIN INVENTRY ON WTI.ITEMNUMBER = INVENTRY.ITEMNUMBER WHERE WTI.WONO={1} AND ITEMTYPE=0 AND ACTIONCODE.ISSUEOPTION <> 0", quantity, woNo);
      }
      context.ExecuteCommand(command);
    }
    /// <summary>
    /// Copies every linked file of the template, found by template key and template table type, to
    /// the work order under its WONo and the work-order table type, keeping description, file name
    /// and print codes.
    /// </summary>
    public static void AppendWODefLinks(TransactionContext context, int woNo, int woDefNo)
    {
      string command = String.Format("INSERT INTO LINKEDFILES (KeyName, Description, FileName, TableType, PrintCodes) SELECT '{0}', Description, FileName, {1}, PrintCodes FROM LINKEDFILES WHERE KEYNAME = '{2}' AND TableType = {3} ", woNo, (int)NotesTableTypes.ttWO, woDefNo, (int)NotesTableTypes.ttWODef);
      context.ExecuteCommand(command);
    }
    /// <summary>
    /// Returns the craft of the template's first task, ordered by TaskSequence then WODefTaskNo,
    /// whose task has a craft code, or null when none has one.
    /// </summary>
    public static string GetDefaultWODefCraft(int woDefNo)
    {
      WODefTask defTask = WORMapperBusinessBase<WODefTask>.GetFirst("WODefTask.WODefNo = {0} AND EXISTS(SELECT * FROM TASK WHERE WODEFTASK.TASKNO=TASK.TASKNO AND TASK.CRAFTCODE IS NOT NULL)", "TaskSequence, WODefTaskNo", woDefNo);
      if (defTask != null)
      {
        return defTask.TaskCraftCode;
      }
      return null;
    }
    /// <summary>
    /// Same lookup on the work order's own tasks, ordered by WOTaskSequence then WOTaskNo.
    /// </summary>
    public static string GetDefaultWOCraft(long WONo)
    {
      WOTask task = WOTask.GetFirst("WOTask.WONo={0} AND CRAFTCODE IS NOT NULL", "WOTaskSequence, WOTaskNo", WONo);
      if (task != null)
      {
        return task.TaskCraftCode;
      }
      return null;
    }
    /// <summary>
    /// Copies the template's tasks into WOTASK, then the task items of every task now on the work
    /// order into WOTASKITEM; the Oracle branch expresses the same joins with comma syntax.
    /// </summary>
    public static void AppendWODefTasks(TransactionContext context, int woNo, int woDefNo)
    {
      StringBuilder command = new StringBuilder();
      command.AppendFormat("INSERT INTO WOTASK (WONo, TaskNo, WOTaskSequence) SELECT {0}, TaskNo, TaskSequence FROM WODEFTASK WHERE WODEFNO = {1}", woNo, woDefNo);
      context.ExecuteCommand(command.ToString());
      command = new StringBuilder();
      if (context.IsOracleDatabase())
      {
        command.AppendFormat("INSERT INTO WOTASKITEM (WOTaskNo, TaskItemNo, WONo, ItemNumber, TaskQuantity, TaskActionCode) SELECT WoTaskNo, TaskItemNo, WONo, TaskItemNumber, TaskItemQuantity, ActionCode FROM WOTASK, TASK, TASKITEM WHERE WOTASK.TASKNO = TASK.TASKNO AND TASK.TASKNO = TASKITEM.TASKNO AND WOTASK.WONO = {0}", woNo);
      }
      else
      {
        command.AppendFormat("INSERT INTO WOTASKITEM (WOTaskNo, TaskItemNo, WONo, ItemNumber, TaskQuantity, TaskActionCode) SELECT WoTaskNo, TaskItemNo, WONo, TaskItemNumber, TaskItemQuantity, ActionCode FROM ((WOTASK INNER JOIN TASK ON WOTASK.TASKNO = TASK.TASKNO) INNER JOIN TASKITEM  ON TASK.TASKNO = TASKITEM.TASKNO) WHERE WOTASK.WONO = {0}", woNo);
      }
      // Items defined on the template without a task are inserted before the task-item command
      // built above is executed.
      AppendWODefItems(context, woNo, woDefNo);
      context.ExecuteCommand(command.ToString());

    }
    /// <summary>
    /// Inserts the template's items that have no task (TASKNO null or 0) against the work order
    /// directly, leaving WOTaskNo empty.
    /// </summary>
    public static void AppendWODefItems(TransactionContext context, int woNo, int woDefNo)
    {
      StringBuilder command = new StringBuilder();
      command.AppendFormat("INSERT INTO WOTASKITEM (WONo, TaskItemNo, ItemNumber, TaskQuantity, TaskActionCode) SELECT {0}, TaskItemNo, TaskItemNumber, TaskItemQuantity, ActionCode FROM TASKITEM WHERE WODEFNO={1} AND (TASKNO IS NULL OR TASKNO=0)", woNo, woDefNo);
      context.ExecuteCommand(command.ToString());
    }
    #endregion

    /// <summary>
    /// Applies the selected template to this work order in one transaction and returns the object
    /// produced by the command; nothing changes when no template is set.
    /// </summary>
    public WO InitializeFromWODef()
    {
      return TransactionalCommand<InitializeFromWODefCommand, WO>.Execute(this);
    }
    [Serializable]
    class InitializeFromWODefCommand : TransactionalCommand<InitializeFromWODefCommand, WO>
    {
      /// <summary>
      /// _arg is the work order passed to Execute; it is saved after InitializeWO so the header
      /// changes join the child rows already written by SQL.
      /// </summary>
      protected override void Execute(TransactionContext context)
      {
        if (_arg.WODefObject != null)
        {
          WO.InitializeWO(context, _arg, _arg.WODefObject, _arg.AssetObject);
          _arg.Update(context);
        }
      }
    }
    /// <summary>
    /// Returns whether data entry is allowed on the Work Order ID on new work orders
    /// </summary>
    public static bool AllowWOIDDataEntry
    {
      // True unless the WONumberGeneration option is on; the option defaults to false, so manual
      // WOID entry is the default.
      get
      {
        return (GlobalSettingsCache.Get("Options", "WONumberGeneration", false) == false);
      }
    }

    /// <summary>
    /// Picks the key group for WOID generation from the type. Scheduled maintenance uses its own
    /// group; other known types use theirs only when a Default_Keys setting under that group name
    /// is non-empty, and otherwise share the scheduled group. Example: an emergency repair with no
    /// WOEMERGENCY setting draws from WOPREVENTIVE.
    /// </summary>
    private string GetWOIDGroup()
    {
      string group = WO.WOID_GROUP_SCHEDULED;
      if (WOTypeNo == (int)WOTypes.ScheduledMaintenance)
      {
        return group;
      }
      if (WOTypeNo == (int)WOTypes.Manufacturing)
      {
        if (!string.IsNullOrEmpty(GlobalSettingsCache.Get("Default_Keys", WOID_GROUP_MANUFACTURING, string.Empty)))
        {
          return WO.WOID_GROUP_MANUFACTURING;
        }
      }
      if (WOTypeNo == (int)WOTypes.EmergencyRepair)
      {
        if (!string.IsNullOrEmpty(GlobalSettingsCache.Get("Default_Keys", WOID_GROUP_EMERGENCY, string.Empty)))
        {
          return WOID_GROUP_EMERGENCY;
        }
      }
      if (WOTypeNo == (int)WOTypes.ServiceRequest)
      {
        if (!string.IsNullOrEmpty(GlobalSettingsCache.Get("Default_Keys", WOID_GROUP_SERVICEREQUEST, string.Empty)))
        {
          return WO.WOID_GROUP_SERVICEREQUEST;
        }
      }
      return group;
    }
    /// <summary>
    /// Group names used both as key-generator groups and as setting names in the Default_Keys
    /// section.
    /// </summary>
    public const string WOID_GROUP_SCHEDULED = "WOPREVENTIVE";
    public const string WOID_GROUP_SERVICEREQUEST = "WOSVCREQ";
    public const string WOID_GROUP_EMERGENCY = "WOEMERGENCY";
    public const string WOID_GROUP_MANUFACTURING = "WOMANUFACT";

    /// <summary>
    /// Key generator bound to one work order so the group can follow its type; PreIncrementKey and
    /// AutoSaveKey are always opposite and depend on whether manual WOID entry is allowed.
    /// </summary>
    class WOIDGenerator : KeyGeneratorHelper
    {
      public WOIDGenerator(WO wo)
      {
        WorkOrder = wo;
      }
      public WO WorkOrder { get; protected set; }
      protected override string GetKeyGroup<T>()
      {
        return WorkOrder.GetWOIDGroup();
      }
      /// <summary>
      /// A candidate key is taken when any work order already has it as its WOID.
      /// </summary>
      public override bool KeyValueExists<T>(string key)
      {
        return (WO.Count("WOID={0}", key) > 0);
      }

      public override bool PreIncrementKey
      {
        get
        {
          return WO.AllowWOIDDataEntry;
        }
      }

      public override bool AutoSaveKey
      {
        get
        {
          return !WO.AllowWOIDDataEntry;
        }
      }
    }
    /// <summary>
    /// Sets WOID to the generator's next key; with bAdvance the value after it is stored as the new
    /// next key, so the number is consumed. Callers that only preview a number, CreateLike and
    /// SyncWOIDWithWOType, pass false, while OnSave passes true.
    /// </summary>
    private void GetNextWOID(bool bAdvance)
    {
      WOIDGenerator idHelper = new WOIDGenerator(this);
      this.WOID = idHelper.GetNextKey<WO>();
      if (bAdvance)
      {
        idHelper.SetNextKey<WO>(idHelper.GenerateNextKeyValue(WOID));
      }
    }
    // Retrieve a reference to the related asset for the WO (lazy load).
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Asset AssetObject
    {
      // Returns a reference to the related asset for the WO (lazy load).
      get
      {
        {
          // The asset cache is registered on first access, so loading a work order does not fetch
          // its asset until asked; GetObject then resolves it from AssetNo.
          if (!this.FieldManager.FieldExists(AssetObjectProperty))
          {
            this.LoadProperty(AssetObjectProperty, new Csla.WORMapper.Util.SingleObjectCache<Asset>());
          }
          return this.GetProperty(AssetObjectProperty).GetObject(this, this.AssetNo);
        }
      }
      // Sets a reference to the related asset for the WO.
      set
      {
        // Setting the reference keeps AssetNo and the cached asset ID, description and location in
        // step with it; null clears all of them.
        if (!this.FieldManager.FieldExists(AssetObjectProperty))
        {
          this.LoadProperty(AssetObjectProperty, new Csla.WORMapper.Util.SingleObjectCache<Asset>());
        }
        this.GetProperty(AssetObjectProperty).SetObjectReference(this, value);
        if (value != null)
        {
          this.AssetNo = value.AssetNo;
        }
        else
        {
          this.AssetNo = null;
        }
        RefreshAssetLookups();
      }
    }
    /// <summary>
    /// Copies the display fields from the current asset, or clears them when there is none.
    /// </summary>
    private void RefreshAssetLookups()
    {
      Asset aRef = this.AssetObject;
      if (aRef != null)
      {
        this._assetID = aRef.AssetID;
        this._assetDescription = aRef.AssetDescription;
        this._assetLocation = aRef.AssetLocation;
      }
      else
      {
        this._assetID = null;
        this._assetDescription = null;
        this._assetLocation = null;
      }
    }
    /// <summary>
    /// The primary key of the referenced record
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string AssetID
    {
      // Prefers the live asset's ID; the stored _assetID is returned only when no asset resolves,
      // which keeps an unmatched entry visible for AssetIDIsValid.
      get
      {
        if (this.AssetObject != null)
        {
          return this.AssetObject.AssetID;
        }
        return _assetID;
      }
      // Looks up the asset by ID and assigns it, which updates AssetNo. Assigning AssetObject also
      // rewrites _assetID through RefreshAssetLookups, so the typed value is stored afterwards and
      // an ID that matched nothing survives. Empty input clears the asset.
      set
      {
        if (false == string.Equals(_assetID, value))
        {
          if (false == string.IsNullOrEmpty(value))
          {
            this.AssetObject = Asset.GetFirst("AssetID={0}", "", value);
          }
          else
          {
            this.AssetObject = null;
          }
          _assetID = value;
          this.PropertyHasChanged("AssetID");
        }
      }
    }
    /// <summary>
    /// Determines if the entire database row must be persisted when object is saved, or
    /// if only the dirty fields must be persisted.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected override bool IsDirtyLookup
    {
      // The lookup counts as dirty for a new work order that already has an asset ID, or whenever
      // _assetID changed.
      get
      {
        return ((IsNew && false == string.IsNullOrEmpty(_assetID)) || IsDirtyField("_assetID"));
      }
    }


    #region WODef Object Reference

    /// <summary>
    /// Template reference resolved from, and written back to, WODefNo through a dependency
    /// property.
    /// </summary>
    private static DependencyPropertyInfo<WODef, int?> WODefObjectProperty = (DependencyPropertyInfo<WODef, int?>)RegisterProperty<WODef>(new DependencyPropertyInfo<WODef, int?>("WODefObject", "WODefNo"));
    [System.ComponentModel.Browsable(false)]
    public WODef WODefObject
    {
      get
      {
        return GetDependencyProperty<WODef, int?>(WODefObjectProperty, WODefNo);
      }
      // Assigning a template stores its key in WODefNo, or null for no template, which is the
      // value that persists.
      set
      {
        int? newValue;
        SetDependencyProperty<WODef, int?>(WODefObjectProperty, value, out newValue);
        WODefNo = newValue;
      }
    }
    /// <summary>
    /// Returns an empty string, not null, when no template is linked.
    /// </summary>
    public string WODefDescription
    {
      get
      {
        if (this.WODefObject != null)
        {
          return this.WODefObject.WODefDescription;
        }
        return String.Empty;
      }
    }
    private static PropertyInfo<string> WODefIDProperty = RegisterProperty<string>(new PropertyInfo<string>("WODefID"));
    /// <summary>
    /// The getter prefers the linked template's ID and falls back to the typed value, so an ID
    /// matching no template stays visible for CheckValidWODefID.
    /// </summary>
    public string WODefID
    {
      get
      {
        if (this.WODefObject != null)
        {
          return this.WODefObject.WODefID;
        }
        return ReadProperty(WODefIDProperty);
      }
      set
      {
        // Only active templates are looked up, so an inactive or unknown ID leaves WODefObject
        // null and WODefNo cleared while the typed ID remains.
        if (false == string.Equals(value, WODefID))
        {
          LoadProperty(WODefIDProperty, value);
          WODef newRef = WODef.GetFirst("WODefID={0} AND NOT WODefInactive = {1}", "WODEFID", value, true);
          this.WODefObject = newRef;
          this.PropertyHasChanged(WODefIDProperty.Name);
        }
      }
    }

    #endregion

    #region Fields for Lookup

    /// <summary>
    /// The displayable description of the CreatedByEmployee
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string CreatedByDescription
    {
      get
      {
        // The Name lookup is built on first use and then reused to describe the stored creator ID.
        if (_createdByDescription == null)
        {
          _createdByDescription = new ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE>("Name");
        }
        return _createdByDescription.GetDescription(this._createdByEmployee);
      }
    }
    /// <summary>
    /// The displayable description of the AssignedToEmployee
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public string AssignedToDescription
    {
      get
      {
        if (_assignedToDescription == null)
        {
          // Same lookup pattern, resolving the assignee ID to a name.
          _assignedToDescription = new ValviVik.CribMaster.Data.Util.LightWeightDescription<EMPLOYEE>("Name");
        }
        return _assignedToDescription.GetDescription(this._assignedToEmployee);
      }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Csla.NameValueListBase<short, string>.NameValuePair WOTypeNameValuePair
    {
      get
      {
        // With no type a placeholder pair with key -1 and empty text is returned; this is also the
        // key HasStatusChangePermission uses for untyped work orders.
        if (_wOTypeNo.HasValue)
        {
          return WOTypeList.GetList().GetItemByKey(_wOTypeNo.GetValueOrDefault());
        }
        return new global::Csla.NameValueListBase<short, string>.NameValuePair(-1, "");
      }
      set
      {
        // The short key is narrowed to byte, so keys outside 0 to 255 wrap rather than fail.
        WOTypeNo = (byte)value.Key;
      }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public Csla.NameValueListBase<short, string>.NameValuePair WOStatusNameValuePair
    {
      get
      {
        // A null status is looked up as 0.
        return WOStatusList.GetList().GetItemByKey(_wOStatusNo.GetValueOrDefault());
      }
      set
      {
        WOStatusNo = (byte)value.Key;
      }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string WOLocationDescription
    {
      get
      {
        if (_woLocationDescription == null)
        {
          // Resolves the work-order location ID through its Description column.
          _woLocationDescription = new ValviVik.CribMaster.Data.Util.LightWeightDescription<WOLocation>("Description");
        }
        return _woLocationDescription.GetDescription(this._wOLocationID);
      }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string OutputItemDescription
    {
      get
      {
        if (_outputItemDescription == null)
        {
          // Resolves the output item number through the inventory Description1 column.
          _outputItemDescription = new ValviVik.CribMaster.Data.Util.LightWeightDescription<INVENTRY>("Description1");
        }
        return _outputItemDescription.GetDescription(this._outputItemNumber);
      }
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string PartsCribDescription
    {
      get
      {
        // No crib, or crib 0, gives an empty string; otherwise the description comes from the crib
        // cache.
        if (PartsCrib.GetValueOrDefault(0) == 0)
        {
          return string.Empty;
        }
        return Crib.GetCachedCribDescription(PartsCrib.Value);
      }
    }
    #endregion
    #region UI State Management

    /// <summary>
    /// A null type counts as 0.
    /// </summary>
    public bool IsWOType(WOTypes type)
    {
      return WOTypeNo.GetValueOrDefault() == (byte)type;
    }
    /// <summary>
    /// Called from the WOTypeNo setter so a new service request immediately gets its default
    /// status.
    /// </summary>
    private void OnWOTypeChanged()
    {
      EnforceDefaultStatusSROption();
    }

    /// <summary>
    /// Compares against the raw field, so a null status matches status 0.
    /// </summary>
    public bool IsWOStatus(WOStatus.Statuses status)
    {
      return ((byte)status == _wOStatusNo.GetValueOrDefault());
    }
    /// <summary>
    /// Called from the WOStatusNo setter. Only client-side edits set _clientStatusChange, so server
    /// code that sets the status itself is not rerouted through SetStatus in Update. Closing with a
    /// run-units reading that differs from the asset turns on the asset update.
    /// </summary>
    private void OnWOStatusNoChanged()
    {
      if (Csla.ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
      {
        _clientStatusChange = true;
        if (IsWOStatus(WOStatus.Statuses.Closed))
        {
            if (RunUnits.HasValue && AssetObject != null)
            {
              if (AssetObject.IsRunUnitsChange(RunUnits.Value))
              {
                this.UpdateAssetRunUnits = true;
              }
          }
        }
      }
    }
    /// <summary>
    /// Flag stored as a registered property; Update acts on it after saving and WarnRunUnitsUpdate
    /// reports it to the user.
    /// </summary>
    public bool UpdateAssetRunUnits
    {
      get
      {
        return GetProperty(UpdateAssetRunUnitsProperty);
      }
      set
      {
        SetProperty(UpdateAssetRunUnitsProperty, value);
      }
    }
    /// <summary>
    /// Called from the RunUnits setter: the asset update is requested only when a reading is
    /// present, the field is dirty and the asset reports the reading as a change; otherwise the
    /// flag is turned off.
    /// </summary>
    private void OnRunUnitsChanged()
    {
      if (RunUnits.HasValue == false || IsDirtyField("_runUnits") == false || this.AssetObject == null)
      {
        this.UpdateAssetRunUnits = false;
      }
      else
      {
        UpdateAssetRunUnits = this.AssetObject.IsRunUnitsChange(this.RunUnits.Value);
      }
    }
    private static PropertyInfo<bool> UpdateAssetRunUnitsProperty = RegisterProperty<bool>(new PropertyInfo<bool>("UpdateAssetRunUnits"));

    /// <summary>
    /// Bit flags for SetStatus that can be combined; Priviledged, the high bit, skips the
    /// interactive permission check.
    /// </summary>
    [Flags]
    public enum Flags : uint
    {
      RequireCraft = 0x1,
      GenServiceRequestID = 0x2,
      GenEmergencyID = 0x4,
      ResetOnClose = 0x8,
      AllowWOIDEntry = 0x10,
      GenManufacturingID = 0x20,
      RequireAssetSR = 0x40,
      Priviledged = 0x80000000,
    };

    /// <summary>
    /// Schedule interval kinds stored in WODefSchedule.IntervalType. CalcNextDate handles Days
    /// through Semimonthly, RecalculateSchedule sends Meter to RecalcRunUnits, and Once and
    /// OnRequest produce no date-based next date.
    /// </summary>
    public enum IntervalTypes : byte
    {
      Days = 0,
      Weeks = 1,
      Months = 2,
      Years = 3,
      Semimonthly = 4,
      Meter = 5,
      Once = 6,
      OnRequest = 7,
    }

    /// <summary>
    /// Options for RecordWOLocation; ForceCloseOpenLocation closes open rows even when the location
    /// is unchanged and starts no new row.
    /// </summary>
    [Flags]
    public enum LocationFlags
    {
      None = 0,
      ForceHistoryUpdate = 1,
      ForceCloseOpenLocation = 2,
    }


    #endregion
    /// <summary>
    /// Decides whether the current user may set a work order to woStatusNo. A null target returns
    /// only the type-level right. With that right, Assigned, Closed and Deferred each need their
    /// own right and other statuses pass with the general status right. Without it, the only change
    /// allowed is a first status on a work order that has none: Requested, or status 0 except for
    /// service requests while NewServiceRequestStatus is on.
    /// </summary>
    public static bool HasStatusChangePermission(WO wo, short? woStatusNo, bool displayMsg)
    {
      bool result = false;
      bool useNewServiceRequest = GlobalSettingsCache.Get("Options", "NewServiceRequestStatus", false);
      bool hasSecurityPermission = false;

      WOStatus.Statuses newWOStatus = (WOStatus.Statuses)woStatusNo.GetValueOrDefault();

      // The type key is -1 when the work order has no type.
      hasSecurityPermission = HasStatusChangePermissionForType(wo.WOTypeNameValuePair.Key);

      if (false == woStatusNo.HasValue)
      {
        result = hasSecurityPermission;
        return result;
      }
      if (hasSecurityPermission)
      {
        switch (newWOStatus)
        {
          case WOStatus.Statuses.Assigned:
            result = SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Work Order:Assign");
            break;
          case WOStatus.Statuses.Closed:
            result = SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Work Order:Close");
            break;
          case WOStatus.Statuses.Deferred:
            result = SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Work Order:Defer");
            break;
          default:
            // Other statuses pass with the general status right, or when a work order without a
            // status gets a first status of Requested, or Open while NewServiceRequestStatus is
            // off.
            if (SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Work Order:Status"))
            {
              result = true;
            }
            else if (!wo.WOStatusNo.HasValue && (newWOStatus == WOStatus.Statuses.Requested || (newWOStatus == WOStatus.Statuses.Open && !useNewServiceRequest)))
            {
              result = true;
            }
            else
            {
              result = SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Work Order:Status");
            }
            break;
        }

      }
      else
      {
        // Example without the type-level right: a work order with no status may take Requested; it
        // may take status 0 unless it is a service request and NewServiceRequestStatus is on.
        if (!wo.WOStatusNo.HasValue && (newWOStatus == WOStatus.Statuses.Requested || (int)newWOStatus == 0 && (!useNewServiceRequest || wo.WOTypeNameValuePair.Key != (int)WOTypes.ServiceRequest)))
        {
          result = true;
        }
      }
      return result;
    }
    /// <summary>
    /// Requires both the general "Work Order:Status" right and the per-type right named from the
    /// type's list description, e.g. "Work Order Type:X - Change Status" for a type described as X.
    /// </summary>
    public static bool HasStatusChangePermissionForType(short woTypeNo)
    {
      string propertyName = string.Format("Work Order Type:{0} - Change Status", WOTypeList.GetDescription(woTypeNo));
      return (SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Work Order:Status") &&
        SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(propertyName));
    }
    /// <summary>
    /// Per-type add right, named the same way as the change-status right.
    /// </summary>
    public static bool HasAddPermissionForType(short woTypeNo)
    {
      string propertyName = string.Format("Work Order Type:{0} - Add", WOTypeList.GetDescription(woTypeNo));
      return SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(propertyName);
    }
    /// <summary>
    /// Text overload; throws a plain Exception when the text does not parse as an integer.
    /// </summary>
    public static SQLFilterBuilder GetAssignedEmployeeFilter(string woNo)
    {
      int wo;
      if (Int32.TryParse(woNo, out wo))
      {
        return GetAssignedEmployeeFilter(wo);
      }
      else
      {
        throw new Exception("A WO Number could not be parsed from input text");
      }
    }
    /// <summary>
    /// Filter for employees with at least one labor row on the given work order.
    /// </summary>
    public static SQLFilterBuilder GetAssignedEmployeeFilter(int woNo)
    {
      SQLFilterBuilder registeredEmployeesFilter = new SQLFilterBuilder();
      registeredEmployeesFilter.AppendFormat("Employee.ID IN (SELECT WOLABOREMPLOYEEID FROM WOLABOR WHERE WONO = {0})", woNo);
      return registeredEmployeesFilter;
    }
    /// <summary>
    /// Filter for active employees, with the inactive flag 0 or null, who hold any craft used by
    /// the work order's tasks or the preferred craft; with no crafts found only the active test
    /// remains.
    /// </summary>
    public static SQLFilterBuilder SetEmployeeFilter(WO wo, string pszPreferredCraft)
    {
      // Build a sorted list of registered employees, craft codes.
      SQLFilterBuilder strFilter = new SQLFilterBuilder();
      if (wo != null)
      {
        foreach (WOTask task in wo.WOTaskList)
        {
          AppendCraftToFilter(strFilter, task.TaskCraftCode);
        }
      }
      if (string.IsNullOrEmpty(pszPreferredCraft) == false)
      {
        AppendCraftToFilter(strFilter, pszPreferredCraft);
      }
      SQLFilterBuilder filter = new SQLFilterBuilder("(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL)");
      if (false == strFilter.IsEmpty)
      {
        filter.Append(" AND EXISTS (SELECT * FROM EMPLOYEECRAFT WHERE EMPLOYEE.ID=EMPLOYEECRAFT.EMPLOYEEID AND CRAFTCODE IN (");
        filter.Append(strFilter);
        filter.Append("))");
      }
      return filter;
    }
    /// <summary>
    /// Adds one craft to the comma-separated list held by the builder; the duplicate test reads the
    /// builder's Parameters, which the AppendFormat call fills.
    /// </summary>
    private static void AppendCraftToFilter(SQLFilterBuilder strFilter, string craft)
    {
      // Update SQL string only if there are craft codes and we haven't
      // already added this craft code.
      if (string.IsNullOrEmpty(craft) == false)
      {
        // string.Equals compares case-sensitively, so "ELEC" and "elec" are both added.
        if (Array.Exists(strFilter.Parameters, delegate(object x) { return string.Equals(craft, x); }) == false)
        {
          if (strFilter.IsEmpty == false)
          {
            strFilter.Append(',');
          }
          strFilter.AppendFormat("{0}", craft);
        }
      }
    }
    /// <summary>
    /// Same craft collection as SetEmployeeFilter, wrapped as CRAFTCODE IN (...); returns an empty
    /// builder when there are no crafts.
    /// </summary>
    public static SQLFilterBuilder SetCraftFilter(WO wo, string pszPreferredCraft)
    {
      // Build a sorted list of registered employees, craft codes.
      SQLFilterBuilder strFilter = new SQLFilterBuilder();
      if (wo != null)
      {
        foreach (WOTask task in wo.WOTaskList)
        {
          AppendCraftToFilter(strFilter, task.TaskCraftCode);
        }
      }
      if (string.IsNullOrEmpty(pszPreferredCraft) == false)
      {
        AppendCraftToFilter(strFilter, pszPreferredCraft);
      }
      if (false == strFilter.IsEmpty)
      {
        strFilter.Insert(0, "CRAFTCODE IN (");
        strFilter.Append(")");
      }
      return strFilter;
    }
    /// <summary>
    /// When WOIssueStatusOption is 1, builds an OR of the statuses 0 through 8 whose
    /// WOIssueStatus{i} setting is non-zero, e.g. settings 2 and 5 on give "WO.WOStatusNo = 2 OR
    /// WO.WOStatusNo = 5"; otherwise the filter is empty.
    /// </summary>
    public static SQLFilterBuilder GetWOIssueFilter()
    {
      SQLFilterBuilder strFilter = new SQLFilterBuilder();
      if (GlobalSettingsCache.Get("Options", "WOIssueStatusOption", 0) == 1)
      {
        for (int i = 0; i <= 8; ++i)
        {
          string option = string.Format("WOIssueStatus{0}", i);
          if (GlobalSettingsCache.Get("Options", option, 0) != 0)
          {
            strFilter.AppendWhereSQL("OR", "WO.WOStatusNo = {0}", i);
          }
        }
      }
      return strFilter;
    }
    /// <summary>
    /// Returns an extended description for this object
    /// </summary>
    /// <returns></returns>
    public string GetExtendedDescription()
    {
      // Example: saved WONo 42 with WOID "A7" and description "Pump" gives "42 - A7 - Pump"; an
      // unsaved one starts with the placeholder instead of the number, and empty parts are left
      // out with their separator.
      StringBuilder buffer = new StringBuilder();
      if (IsNew)
      {
        buffer.Append(WO.NEW_WOID);
      }
      else
      {
        buffer.Append(WONo);
      }
      if (!string.IsNullOrEmpty(WOID))
      {
        buffer.Append(" - ");
        buffer.Append(WOID);
      }
      if (!string.IsNullOrEmpty(WODescription))
      {
        buffer.Append(" - ");
        buffer.Append(WODescription);
      }
      return buffer.ToString();
    }
    #region IActiveRecord Members

    /// <summary>
    /// Closed and rejected work orders count as inactive; every other status, including none, is
    /// active.
    /// </summary>
    bool IActiveRecord.IsActiveRecord
    {
      get
      {
        return (false == IsWOStatus(WOStatus.Statuses.Closed) &&
          false == IsWOStatus(WOStatus.Statuses.Rejected));
      }
    }

    #endregion
    #region IPrimaryDescription Members

    string IPrimaryDescription.PrimaryDescription
    {
      get
      {
        // Like the extended description but without WONo; with an empty WOID and a description the
        // text starts with " - ".
        StringBuilder buffer = new StringBuilder();
        if (!string.IsNullOrEmpty(WOID))
        {
          buffer.Append(WOID);
        }
        if (!string.IsNullOrEmpty(WODescription))
        {
          buffer.Append(" - ");
          buffer.Append(WODescription);
        }
        return buffer.ToString();
      }
    }

    #endregion
    #region IUserValuePrefix, IUserTableContext and IUserTableDataCache Members

    /// <summary>
    /// Prefix identifying work orders to the user-field code.
    /// </summary>
    string IUserValuePrefix.UserValuePrefix
    {
      get
      {
        return "WO";
      }
    }

    UserTableInfo.context IUserTableContext.UserTableContext
    {
      get
      {
        return UserTableInfo.context.fWO;
      }
    }

    UserTableDataCache IUserTableDataCache.UserTableDataCache
    {
      get
      {
        // The field is set before LoadUserTableDataCache runs, so a read of this property during
        // loading returns the same instance instead of starting another load.
        if (_userTableDataCache == null)
        {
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

    #endregion
    /// <summary>
    /// Creates and saves a work order from a reservation in one transaction and returns it from the
    /// command's third argument.
    /// </summary>
    public static WO CreateFromReservation(Reservation r, ReservationDetail rd)
    {
      return TransactionalCommand<CreateWOFromReservationCommand, Reservation, ReservationDetail, WO>.Execute(r, rd, null).Argument3;
    }
    [Serializable]
    class CreateWOFromReservationCommand :
      TransactionalCommand<CreateWOFromReservationCommand, Reservation, ReservationDetail, WO>
    {
      protected override void Execute(TransactionContext context)
      {
        // The new work order gets the scheduled-maintenance type, the reservation's custom fields,
        // due date, user fields, comment and special instructions, and is saved so _arg3 holds a
        // keyed object.
        WO newWO = WO.Create();
        newWO.WOTypeNo = (byte)WOTypes.ScheduledMaintenance;
        Reservation r = _arg;
        ReservationDetail rd = _arg2;
        newWO.FieldList.CopyValuesFrom(r.FieldList.GetValueList());
        newWO.DateRequired = r.DateRequired;
        UserTableInfo.CopyUserFields(r, newWO);
        newWO.WOComment = r.ReservationComments;
        newWO.SpecialInstructions = r.ReservationSpecialInstructions;
        newWO.Update(context);
        _arg3 = newWO;
      }
    }
    /// <summary>
    /// Returns the task on this work order whose TaskID matches, ignoring case. Otherwise it looks
    /// for an active task with that ID, then for a task whose number equals the text, and appends
    /// it to the task list unsaved. Returns null when nothing matches.
    /// </summary>
    public WOTask AppendTaskID(string taskID)
    {
      WOTask foundTask = WOTaskList.FirstOrDefault(x => 0 == string.Compare(x.TaskID, taskID, StringComparison.CurrentCultureIgnoreCase));
      if (foundTask == null)
      {
        Task t = Task.GetFirst("TASKID={0} AND (TASKINACTIVE IS NULL OR TASKINACTIVE=0)", string.Empty, taskID);
        int i;
        if (t == null && Int32.TryParse(taskID, out i))
        {
          t = Task.Get(i);
        }
        if (t != null)
        {
          foundTask = WOTaskList.AddNew();
          foundTask.TaskNo = t.TaskNo;
          if (WOTaskList.Count > 0)
          {
            int nextSequence = WOTaskList.Max(x => ((ISequence)x).Sequence) + 1;

          }
        }
      }
      return foundTask;
    }
    /// <summary>
    /// Called when a labor duration changes: on a closed work order the status rules, including the
    /// labor-required check, run again, and on the client a general property change is raised so
    /// bound views refresh.
    /// </summary>
    internal void OnWOLaborDurationChanged()
    {
      if (IsWOStatus(WOStatus.Statuses.Closed))
      {
        this.ValidationRules.CheckRules("WOStatusNo");
        if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Client)
        {
          OnUnknownPropertyChanged();
        }
      }
    }
    #region IComparable<WO> Members

    /// <summary>
    /// Orders by WONo alone; other must not be null.
    /// </summary>
    public int CompareTo(WO other)
    {
      if (_wONo == other._wONo)
      {
        return 0;
      }
      if (_wONo > other._wONo)
      {
        return 1;
      }
      return -1;

    }

    #endregion
    #region Business Rules
    /// <summary>
    /// Registers validation and side-effect rules. AddDependentProperty makes a change to the first
    /// property recheck the second's rules, so changing WOTypeNo rechecks AssetID, WOStatusNo and
    /// WOCraftCode.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      // SyncWOIDWithWOType, UseWOCommentAsDescription and AutoSetAssignedStatus change the object
      // instead of only reporting, and all three always pass.
      ValidationRules.AddRule<WO>(UniqueName, "WOID");
      ValidationRules.AddRule<WO>(WOIDRequired, "WOID");

      ValidationRules.AddRule<WO>(SyncWOIDWithWOType, "WOTypeNo");
      ValidationRules.AddRule<WO>(HasCreatePermissionForType, "WOTypeNo");
      ValidationRules.AddRule<WO>(CustomRules.ValueRequiredForNullableField<byte>, "WOTypeNo");
      ValidationRules.AddRule<WO>(EnforceAssetRequiredSROption, "AssetID");
      ValidationRules.AddRule<WO>(AssetIDIsValid, "AssetID");
      ValidationRules.AddRule<WO>(CheckAssetInactive, "AssetID");
      ValidationRules.AddDependentProperty("WOTypeNo", "AssetID");
      ValidationRules.AddDependentProperty("AssetNo", "AssetID");

      ValidationRules.AddRule<WO>(UseWOCommentAsDescription, "WODescription");
      ValidationRules.AddDependentProperty("WOComment", "WODescription");
      ValidationRules.AddRule<WO>(EnforceCloseCommentRequiredOption, "WOCloseComment");
      ValidationRules.AddDependentProperty("WOStatusNo", "WOCloseComment");
      ValidationRules.AddRule<WO>(EnforceLaborRequiredOption, "WOStatusNo");
      // The status permission rule gets priority 2 so it runs after the default-priority status
      // rules.
      ValidationRules.AddRule<WO>(HasStatusChangePermission, "WOStatusNo", 2);
      ValidationRules.AddDependentProperty("WOTypeNo", "WOStatusNo");

      ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<DateTime>, "DateCreated");
      ValidationRules.AddRule<WO>(CheckDateCreatedAndClosed, "DateCreated");
      ValidationRules.AddRule<WO>(CheckDateCreatedAndClosed, "DateClosed");
      ValidationRules.AddRule<WO>(CheckCraftCodeRequired, "WOCraftCode");
      ValidationRules.AddDependentProperty("WOTypeNo", "WOCraftCode");

      ValidationRules.AddRule<WO>(AutoSetAssignedStatus, "AssignedToEmployee");

      // Validation for Additional Fields
      ValviVik.CribMaster.Data.Validation.UserFieldRules.AddValidationRules(this, this.ValidationRules, UserTableInfo.context.fAny);

      // Rules for Dynamic Filtering
      ValviVik.CribMaster.Data.Validation.UserFieldRules.AddDynamicFilteringValidationRules(this, this.ValidationRules, UserTableInfo.context.fAny);

      // Warning-only rule, rechecked when the UpdateAssetRunUnits flag changes.
      ValidationRules.AddRule<WO>(WarnRunUnitsUpdate, "RunUnits");
      ValidationRules.AddDependentProperty("UpdateAssetRunUnits", "RunUnits");

      ValidationRules.AddRule<WO>(CheckWODefInactive, "WODefNo");
      ValidationRules.AddRule<WO>(CheckValidWODefID, "WODefID");
    }
    /// <summary>
    /// Fails only when both dates exist and creation is after closing, with a message worded for
    /// whichever date is being checked; a missing date passes.
    /// </summary>
    static bool CheckDateCreatedAndClosed(WO target, RuleArgs e)
    {
      bool dateCheckResult = true;
      DateTime? dateCreated = target.DateCreated;
      DateTime? dateClosed = target.DateClosed;

      if (dateCreated.HasValue && dateClosed.HasValue)
      {
        if (dateCreated > dateClosed)
        {
          if (e.PropertyName == "DateCreated")
          {
            e.Description = CACResource.IDS_MSG_OPENEDDATEMUSTBEBEFORECLOSEDDATE;
          }
          else if (e.PropertyName == "DateClosed")
          {
            e.Description = CACResource.IDS_MSG_CLOSEDDATEMUSTBEAFTEROPENEDDATE;
          }
          dateCheckResult = false;
        }
      }
      return dateCheckResult;
    }
    /// <summary>
    /// Returns an indication of whether or not the Work Order ID is missing when it should be provided.
    /// (missing AND user entry is allowed).
    /// </summary>
    /// <param name="target"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    protected static bool WOIDRequired(WO target, RuleArgs e)
    {
      bool result = true;
      // With generated numbers an empty WOID passes here, since OnSave supplies it.
      if (string.IsNullOrEmpty(target.WOID) && AllowWOIDDataEntry == true)
      {
        e.Description = String.Format(CACResource.IDS_MSG_STRINGREQUIRED, RuleArgs.GetPropertyName(target, e));
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Always passes; with manual entry allowed and a type set, a type change proposes the next
    /// WOID from the type's key group without consuming it.
    /// </summary>
    protected static bool SyncWOIDWithWOType(WO target, RuleArgs e)
    {
      bool result = true;
      if (AllowWOIDDataEntry == true)
      {
        if (target.WOTypeNo.HasValue)
        {
          // Only pull a new WOID if we are not importing or the WOID was not provided
          if (false == ImportContext.IsImporting || string.IsNullOrEmpty(target.WOID))
          {
            target.GetNextWOID(false);
          }
        }
      }
      return result;
    }
    /// <summary>
    /// A service request needs an asset only when WORequireAssetSR is on; other types are never
    /// checked.
    /// </summary>
    protected static bool EnforceAssetRequiredSROption(WO target, RuleArgs e)
    {
      bool result = true;
      if (target.IsWOType(WOTypes.ServiceRequest))
      {
        if (string.IsNullOrEmpty(target.AssetID) && GlobalSettingsCache.Get("Options", "WORequireAssetSR", false))
        {
          e.Description = CACResource.IDS_MSG_ASSETREQUIREDONWO;
          result = false;
        }
      }
      return result;
    }
    /// <summary>
    /// A closed work order needs a close comment only when WORequireCloseComment is on; SetStatus
    /// applies the same option when closing.
    /// </summary>
    protected static bool EnforceCloseCommentRequiredOption(WO target, RuleArgs e)
    {
      bool result = true;
      if (target.IsWOStatus(WOStatus.Statuses.Closed))
      {
        if (string.IsNullOrEmpty(target.WOCloseComment))
        {
          if (GlobalSettingsCache.Get("Options", "WORequireCloseComment", false) == true)
          {
            e.Description = CACResource.IDS_MSG_CLOSECOMMENTREQUIREDONWO;
            result = false;
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Applies only when the status was just changed to Closed and WORequireLaborToClose is on; the
    /// rule then fails when the labor durations add up to zero, e.g. two rows with null duration
    /// count as 0.
    /// </summary>
    protected static bool EnforceLaborRequiredOption(WO target, RuleArgs e)
    {
      bool result = true;
      if (target.IsDirtyField("_wOStatusNo") && target.IsWOStatus(WOStatus.Statuses.Closed))
      {
        if (GlobalSettingsCache.Get("Options", "WORequireLaborToClose", false) == true)
        {
          if (target.WOLaborList.Sum(x => x.WOLaborDuration.GetValueOrDefault(0)) == decimal.Zero)
          {
            if (target.IsWOStatus(WOStatus.Statuses.Assigned) == false ||
                false == target.WOStatusHistoryList.FirstOrDefault(x => x.WOStatusNo == (int)WOStatus.Statuses.Assigned).IsNullOrEmpty())
            {
              e.Description = CACResource.IDS_MSG_LABORREQUIREDTOCLOSEWO;
              result = false;
            }
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Only for new service requests: the status becomes Requested when NewServiceRequestStatus is
    /// on, otherwise Open.
    /// </summary>
    protected void EnforceDefaultStatusSROption()
    {
      if (this.IsNew)
      {
        if (IsWOType(WOTypes.ServiceRequest))
        {
          bool useNewServiceRequest = GlobalSettingsCache.Get("Options", "NewServiceRequestStatus", false);
          WOStatusNo = (byte)(useNewServiceRequest ? WOStatus.Statuses.Requested : WOStatus.Statuses.Open);
        }
      }
    }
    /// <summary>
    /// Rule form of the permission check, applied only in interactive sessions and only when the
    /// status field changed; the message names the new status, or Open when it is null.
    /// </summary>
    protected static bool HasStatusChangePermission(WO target, RuleArgs e)
    {
      bool result = true;
      if (SecurityMgrProxy.SecurityMgr.IsInteractive)
      {
        if (target.IsDirtyField("_wOStatusNo"))
        {
          if (false == HasStatusChangePermission(target, target.WOStatusNo, false))
          {
            e.Description = String.Format(CACResource.IDS_YOUARENOTAUTHORIZEDTOCHANGEWORKORDERSTATUS, WOStatusList.GetDescription(target.WOStatusNo.GetValueOrDefault((byte)WOStatus.Statuses.Open)));
            result = false;
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Creating interactively requires the per-type add right; a null type is checked as scheduled
    /// maintenance.
    /// </summary>
    protected static bool HasCreatePermissionForType(WO target, RuleArgs e)
    {
      bool result = true;
      if (SecurityMgrProxy.SecurityMgr.IsInteractive)
      {
        if (target.IsNew)
        {
          if (false == HasAddPermissionForType(target.WOTypeNo.GetValueOrDefault((byte)WOTypes.ScheduledMaintenance)))
          {
            e.Description = String.Format(CACResource.IDS_YOUARENOTAUTHORIZEDTOCREATEWOTYPE, WOTypeList.GetDescription(target.WOTypeNo.GetValueOrDefault((byte)WOTypes.ScheduledMaintenance)));
            result = false;
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Fails when a typed asset ID resolves to no asset.
    /// </summary>
    protected static bool AssetIDIsValid(WO target, RuleArgs e)
    {
      bool result = true;
      if (string.IsNullOrEmpty(target.AssetID) == false && target.AssetObject == null)
      {
        e.Description = String.Format(Csla.WORMapper.Properties.Resources.IDS_MSG_RECORDNOTFOUND, typeof(Asset).Name, RuleArgs.GetPropertyName(e), target.AssetID);
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Fails when the linked asset reports itself inactive through IActiveRecord; no asset, or
    /// AssetNo 0, passes.
    /// </summary>
    protected static bool CheckAssetInactive(WO target, RuleArgs e)
    {
      bool result = true;
      if (target.AssetNo.GetValueOrDefault(0) != 0 && target.AssetObject != null)
      {
        if (((IActiveRecord)target.AssetObject).IsActiveRecord == false)
        {
          e.Description = String.Format(CACResource.IDS_MSG_RECORDINACTIVE, typeof(Asset).Name, target.AssetID);
          result = false;
        }
      }
      return result;
    }
    /// <summary>
    /// Always passes; an empty description is filled from the comment cut to the WODescription
    /// column size, and the rule reruns whenever WOComment changes.
    /// </summary>
    protected static bool UseWOCommentAsDescription(WO target, RuleArgs e)
    {
      bool result = true;
      if (string.IsNullOrEmpty(target.WODescription) && string.IsNullOrEmpty(target.WOComment) == false)
      {
        target.WODescription = DatabaseHelper.LimitTextToColumnSize(typeof(WO), "WODescription", target.WOComment);
      }
      return result;
    }
    /// <summary>
    /// Applies only in interactive client sessions: a work order other than a service request with
    /// no craft fails when WORequireCraft is on, with StringRequired supplying the message.
    /// </summary>
    protected static bool CheckCraftCodeRequired(WO target, RuleArgs e)
    {
      bool result = true;
      if (SecurityMgrProxy.SecurityMgr.IsInteractive &&
        ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
      {
        if (string.IsNullOrEmpty(target.WOCraftCode))
        {
          if (target.IsWOType(WOTypes.ServiceRequest) == false)
          {
            // No craft code specified, but required
            if (ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "WORequireCraft", false))
            {
              CommonRules.StringRequired(target, e);
              result = false;
            }
          }
        }
      }
      return result;
    }
    // Set W.O. Status to Assigned when Assigned Employee is entered
    protected static bool AutoSetAssignedStatus(WO target, RuleArgs e)
    {
      object oPrevEmpID = null;
      // Only an Open work order moves, and only when the assignee is set on a new object or goes
      // from empty to filled; changing from one employee to another keeps the status.
      if (target.IsWOStatus(WOStatus.Statuses.Open) && string.IsNullOrEmpty(target.AssignedToEmployee) == false)
      {
        if ((target.IsNew || target.IsDirtyField("_assignedToEmployee", out oPrevEmpID)) &&
          (target.IsNew || oPrevEmpID == null || string.IsNullOrEmpty((string)oPrevEmpID)))
        {
          target.WOStatusNo = (byte)WOStatus.Statuses.Assigned;
        }
      }
      return true;
    }
    /// <summary>
    /// Returns false with Warning severity so the message is shown without making the object
    /// invalid, e.g. reading 1200 on asset X gives "Asset 'X' run units will be changed to 1200".
    /// </summary>
    protected static bool WarnRunUnitsUpdate(WO target, RuleArgs e)
    {
      bool result = true;
      if (target.RunUnits.HasValue && target.UpdateAssetRunUnits && target.AssetObject != null)
      {
        if (target.AssetObject.IsRunUnitsChange(target.RunUnits.Value))
        {
          e.Description = string.Format("Asset '{0}' run units will be changed to {1}", target.AssetID, target.RunUnits);
          e.Severity = RuleSeverity.Warning;
          result = false;
        }
      }
      return result;
    }
    /// <summary>
    /// Reports an inactive template only when WODefNo has just changed, so existing work orders
    /// keep an old inactive template without error.
    /// </summary>
    protected static bool CheckWODefInactive(WO target, RuleArgs e)
    {
      bool result = true;
      if (target.WODefObject != null && target.IsDirtyField("_wODefNo") && target.WODefObject.WODefInactive)
      {
        e.Description = string.Format(CACResource.IDS_MSG_RECORDINACTIVE, typeof(WODef).Name, target.WODefID);
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Fails when a template ID was typed but no active template matched it.
    /// </summary>
    protected static bool CheckValidWODefID(WO target, RuleArgs e)
    {
      bool result = true;
      if (string.IsNullOrEmpty(target.WODefID) == false && target.WODefObject == null)
      {
        e.Description = string.Format(CACResource.IDS_MSG_NOWORKORDERFOUND, target.WODefID);
        result = false;
      }
      return result;
    }
    #endregion
    #region Extended Object Operations
    /// <summary>
    /// Adds labor for the employee and saves the work order in the transaction only when a row was
    /// actually added.
    /// </summary>
    public static bool AddEmployee(TransactionContext context, WO r, EMPLOYEE assignedToEmployee)
    {
      bool isModified = r.AddEmployee(assignedToEmployee);
      if (isModified)
      {
        r.Update(context);
      }
      return isModified;
    }
    // Add labor entry for registered employee assigned to task.
    public bool AddEmployee(ValviVik.CribMaster.Data.EMPLOYEE assignedToEmployee)
    {
      WO r = this;
      bool isModified = false;
      // Nothing happens when the employee already has any labor row on this work order.
      if (r.WOLaborList.FirstOrDefault(x => assignedToEmployee.Id == x.WOLaborEmployeeID) == null)
      {

        string sCraftCode = string.Empty;
        // The default labor craft is the employee's alphabetically first craft code, or empty when
        // the employee has none.
        if (assignedToEmployee.EmployeeCraftList.Count > 0)
        {
          sCraftCode = assignedToEmployee.EmployeeCraftList.OrderBy(x => x.CraftCode).First().CraftCode;
        }


        // With WOAutoAssignCraftCode on, its default, a work order without a craft takes that
        // craft.
        if (GlobalSettingsCache.Get("Options", "WOAutoAssignCraftCode", true) == true &&
          string.IsNullOrEmpty(r.WOCraftCode) && assignedToEmployee.EmployeeCraftList.Count > 0)
        {
          r.WOCraftCode = sCraftCode;
        }

        // The employee becomes the assignee only when nobody is assigned yet.
        if (string.IsNullOrEmpty(r.AssignedToEmployee))
        {
          r.AssignedToEmployee = assignedToEmployee.Id;
        }

        // When the work order's craft is one the employee holds, the labor row uses it instead of
        // the alphabetical default; e.g. crafts "ELEC" and "MECH" with work order craft "MECH"
        // give "MECH".
        if (string.IsNullOrEmpty(r.WOCraftCode) == false &&
                 false == r.WOCraftCode.Equals(sCraftCode))
        {
          if (assignedToEmployee.EmployeeCraftList.FirstOrDefault(x => x.CraftCode == r.WOCraftCode) != null)
          {
            sCraftCode = r.WOCraftCode;
          }
        }

        WOLabor woLabor = WOLabor.CreateChild();
        woLabor.WONo = r.WONo;
        woLabor.WOLaborEmployeeID = assignedToEmployee.Id;
        woLabor.WOLaborDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
        woLabor.WOLaborCraftCode = sCraftCode;
        // The employee's own rate wins; otherwise the craft's hourly rate from the cache is used,
        // or no rate when the craft is unknown.
        if (assignedToEmployee.EmployeeLaborRate.HasValue)
        {
          woLabor.WOLaborRate = assignedToEmployee.EmployeeLaborRate;
        }
        else
        {
          CraftCode oCraft = CraftCode.CraftCodeCache.ReadCache(sCraftCode);
          if (oCraft != null)
          {
            woLabor.WOLaborRate = oCraft.CraftHourlyRate;
          }
        }
        // The row is added to the loaded list only; it is saved with the work order's next Update.
        r.WOLaborList.Add(woLabor);
        isModified = true;
      }
      return isModified;
    }
    /// <summary>
    /// Removes a task and its task items from the loaded lists unless a labor row is booked to that
    /// task, in which case it returns false and changes nothing. The lists are walked backwards so
    /// RemoveAt does not shift entries still to be visited.
    /// </summary>
    public bool RemoveTask(int WOTaskNo)
    {
      if (WOLaborList.FirstOrDefault(x => x.WOTaskNo == WOTaskNo) == null)
      {
        for (int i = WOTaskList.Count - 1; i >= 0; i--)
        {
          if (WOTaskList[i].WOTaskNo == WOTaskNo)
          {
            WOTaskList.RemoveAt(i);
          }
        }
        for (int i = WOTaskItemList.Count - 1; i >= 0; i--)
        {
          if (WOTaskItemList[i].WOTaskNo == WOTaskNo)
          {
            WOTaskItemList.RemoveAt(i);
          }
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Moves the work order to locationId and keeps the location history: when the location really
    /// changes, every open history row is closed at recordTime and a new open row is started. With
    /// forceUpdate the work order is saved in the transaction.
    /// </summary>
    public void RecordWOLocation(TransactionContext context,
      string locationId,
      string employeeId,
      DateTime recordTime,
      LocationFlags flags,
      bool forceUpdate)
    {
      this.WOLocationID = locationId;
      bool isLocationChanged = true;
      // The last row by list position decides: same location, still open and no force-close means
      // no change, and nothing is written.
      if (WOLocationHistoryList.Count > 0)
      {
        WOLocationHistory lastWOLocation = WOLocationHistoryList[WOLocationHistoryList.Count - 1];
        if (string.Equals(this.WOLocationID, lastWOLocation.WOLocationId))
        {
          if (null == lastWOLocation.WOLocationEndTime && (flags & LocationFlags.ForceCloseOpenLocation) == 0)
          {
            isLocationChanged = false;
          }
        }
      }
      if (isLocationChanged)
      {
        foreach (WOLocationHistory history in WOLocationHistoryList)
        {
          if (false == history.WOLocationEndTime.HasValue)
          {
            history.WOLocationEndTime = recordTime;
          }
        }
        // An empty locationId, or the ForceCloseOpenLocation flag, closes the open rows without
        // starting a new one. Closing a work order relies on this to end its location history.
        if (false == string.IsNullOrEmpty(locationId) && (flags & LocationFlags.ForceCloseOpenLocation) == 0)
        {
          if (isLocationChanged || (flags & LocationFlags.ForceHistoryUpdate) != 0)
          {
            WOLocationHistory history = WOLocationHistoryList.AddNew();
            // The new row takes WOLocationID, which was set from locationId at the top of the
            // method.
            history.WOLocationId = WOLocationID;
            if (false == string.IsNullOrEmpty(employeeId))
            {
              history.WOEmployeeId = employeeId;
            }
            history.WOLocationStartTime = recordTime;
          }
        }
      }
      if (forceUpdate)
      {
        this.Update(context);
      }

    }

    /// <summary>
    /// Writes and saves one status-history row at once; an empty employee ID falls back to the
    /// current user.
    /// </summary>
    public static void RecordStatusHistory(TransactionContext context, int woNo, int woStatus, string employeeId, DateTime? date)
    {
      string changedByEmpID;
      if (string.IsNullOrEmpty(employeeId))
      {
        changedByEmpID = EMPLOYEE.GetCurrentUserId();
      }
      else
      {
        changedByEmpID = employeeId;
      }
      WOStatusHistory wosh = WOStatusHistory.Create();
      wosh.WONo = woNo;
      wosh.WOStatusNo = (byte)woStatus;
      wosh.WOEmployeeID = changedByEmpID;
      wosh.WOStatusDate = date;
      wosh.Update(context);
    }
    /// <summary>
    /// -1 means no current reading is given, so RecalcRunUnits reads it from the asset.
    /// </summary>
    public static void RecalculateSchedule(WODefSchedule r)
    {
      RecalculateSchedule(r, -1);
    }
    /// <summary>
    /// Recomputes NextWODate for a schedule. A missing BaseDate is taken from LastWODate or the
    /// current time, and an override date wins outright. Meter schedules use run units only, while
    /// date schedules with a run-units interval keep the earlier of the two due dates.
    /// </summary>
    public static void RecalculateSchedule(WODefSchedule r, int currentUnits)
    {
      r.NextWODate = null;
      if ((r.BaseDate == null))
      {
        if ((r.LastWODate == null))
        {
          r.BaseDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
        }
        else
        {
          r.BaseDate = r.LastWODate;
        }
      }
      if (r.OverrideNextWODate.HasValue)
      {
        r.NextWODate = r.OverrideNextWODate;
        return;
      }
      if (r.IntervalType.HasValue)
      {
        switch ((WO.IntervalTypes)r.IntervalType)
        {
          case global::ValviVik.CribMaster.Data.WO.IntervalTypes.Meter:
            RecalcRunUnits(r, currentUnits);
            return;
          default:
            {
              DateTime? nextDate;
              // Example: Days with interval 7, base on day 0 and last work order on day 20 gives
              // day 7, then steps to 14 and 21 and stops at 21, the first date not before day 20.
              // The 1000-step limit bounds the loop for small intervals against a distant
              // LastWODate.
              bool hasNextDate = CalcNextDate(r.BaseDate.Value, (WO.IntervalTypes)r.IntervalType.Value, r.Interval.GetValueOrDefault(0), out nextDate);
              if (hasNextDate)
              {
                int loopLimit = 0;
                // Ensure the next WO date is always after the last completed work
                // order date (LastWODate for scheduled maintenance).
                if (r.LastWODate.HasValue)
                {
                  while (hasNextDate && nextDate.Value < r.LastWODate.Value)
                  {
                    if (++loopLimit >= 1000)
                    {
                      break;
                    }
                    hasNextDate = CalcNextDate(nextDate.Value, (WO.IntervalTypes)r.IntervalType.Value, r.Interval.GetValueOrDefault(0), out nextDate);
                  }
                }
              }
              // RecalcRunUnits may set NextWODate to today when the meter is due; the date-based
              // result replaces that only when earlier, or when no date was set.
              if (r.RunUnitsInterval.HasValue)
              {
                RecalcRunUnits(r, currentUnits);
                if (hasNextDate && ((r.NextWODate.HasValue == false) || nextDate.Value < r.NextWODate.Value))
                {
                  r.NextWODate = nextDate;
                  return;
                }
              }
              else if (hasNextDate)
              {
                r.NextWODate = nextDate;
                return;
              }
              else
              {
                // With no date result and no run-units interval the schedule has no next date.
                r.NextWODate = null;
              }
              break;
            }
        }
      }
    }
    /// <summary>
    /// Adds interval units of the given kind to baseDate. A non-positive interval or an unsupported
    /// kind (Meter, Once, OnRequest) returns false with nextDate null.
    /// </summary>
    public static bool CalcNextDate(DateTime baseDate, WO.IntervalTypes intervalType, int interval, out DateTime? nextDate)
    {
      nextDate = null;
      bool result = true;
      if (interval <= 0)
      {
        return false;
      }
      switch (intervalType)
      {
        case global::ValviVik.CribMaster.Data.WO.IntervalTypes.Days:
          nextDate = baseDate.AddDays(interval);
          break;
        case global::ValviVik.CribMaster.Data.WO.IntervalTypes.Months:
          nextDate = baseDate.AddMonths(interval);
          break;
        case global::ValviVik.CribMaster.Data.WO.IntervalTypes.Years:
          nextDate = baseDate.AddYears(interval);
          break;
        case global::ValviVik.CribMaster.Data.WO.IntervalTypes.Weeks:
          nextDate = baseDate.AddDays(interval * 7.0);
          break;
        // Semimonthly ignores interval and the time of day: a day before the 15th moves to the
        // 15th of the same month, and the 15th or later to the 1st of the next month, so day 20 of
        // month 12 gives day 1 of month 1 in the next year.
        case global::ValviVik.CribMaster.Data.WO.IntervalTypes.Semimonthly:
          int dom = baseDate.Day;
          int mon = baseDate.Month;
          int year = baseDate.Year;
          int iFirstDay;
          if (dom < 15)
          {
            iFirstDay = 15;
          }
          else
          {
            mon = mon + 1;
            if (mon == 13)
            {
              year++;
              mon = 1;
            }
            iFirstDay = 1;
          }
          nextDate = new DateTime(year, mon, iFirstDay);
          break;
        default:
          result = false;
          break;
      }
      return result;
    }
    /// <summary>
    /// Command wrapper so the rebuild runs in its own transaction.
    /// </summary>
    [Serializable]
    class RebuildWOReservationsCommand : TransactionalCommand<RebuildWOReservationsCommand, object>
    {
      protected override void Execute(TransactionContext context)
      {
        WO.RebuildWOReservations(context);
      }
    }
    public static void RebuildWOReservations()
    {
      TransactionalCommand<RebuildWOReservationsCommand, object>.Execute(null);
    }
    /// <summary>
    /// Regenerates work-order reservations through the stored procedure, then gives a bin to every
    /// reservation detail the query selects that has a crib but no bin, reusing a station for that
    /// item or creating one. A missing maintenance crib setting is logged but does not stop the
    /// rebuild.
    /// </summary>
    internal static void RebuildWOReservations(TransactionContext context)
    {
      if (GlobalSettingsCache.Get("Purchasing", "MaintenanceCrib", (int)0) == 0)
      {
        // The element [Maintenance Location Crib] is not set in the Purchasing tab in Global Preferences.  (Error 26).
        EventLog.LogAnEvent(Resource.IDS_MAINTENANCECRIBNOTSET, EventLogTypes.Medium, Resource.IDS_PURCHASING, string.Empty);
      }
      ExecuteBuildWOReservations(context);

      // LeadTime (default 7) becomes both the average and the maximum lead time of any station
      // created here.
      int iBinLeadTime = GlobalSettingsCache.Get("Purchasing", "LeadTime", 7);
      foreach (ReservationDetail resRow in ReservationDetail.GetList("RESERVATIONCRIBBIN IS NULL AND RESERVATIONCRIB IS NOT NULL AND RESERVATIONNO IN (SELECT RESERVATIONNO FROM RESERVATION WHERE RESERVATIONTYPE = 2 AND RESERVATIONSTATUS = 1) "))
      {
        string itemNumber = resRow.ReservationItemNumber;
        string binResult;
        STATION station;
        // First choice is an existing station in the crib already stocking the item, with a bin
        // type other than 1, taking the first by CribBin.
        station = STATION.GetFirst("Crib={0} AND Item={1} AND  (BinType IS NULL OR BinType <> 1) ", "CribBin", resRow.ReservationCrib, resRow.ReservationItemNumber);
        if (station != null)
        {
          binResult = station.CribBin;
        }
        else
        {
          // Next, tries a bin named after the item number. A station there already holding this
          // item is reused as it stands.
          station = STATION.GetFirst("Crib={0} AND Bin={1}", "CribBin", resRow.ReservationCrib, itemNumber);
          if (station != null && string.Compare(station.Item, resRow.ReservationItemNumber, true) == 0)
          {
            binResult = station.CribBin;
          }
          else
          {
            // The bin named after the item holds another item, so a free name is searched: "00" is
            // appended to item numbers shorter than 11 characters and "0" to those of exactly 11,
            // then the name is stepped with GenerateNextKeyValue until no station in the crib uses
            // it. Example: item "AB" tries "AB00" first.
            if (station != null)
            {
              if (itemNumber.Length < 11)
              {
                itemNumber = itemNumber + "00";
              }
              else if (itemNumber.Length == 11)
              {
                itemNumber = itemNumber + "0";
              }
              station = STATION.GetFirst("Crib={0} AND Bin={1}", "CribBin", resRow.ReservationCrib, itemNumber);
              while (station != null)
              {
                itemNumber = ValviVik.CribMaster.Data.Util.KeyGenerator.GenerateNextKeyValue(itemNumber);
                station = STATION.GetFirst("Crib={0} AND Bin={1}", "CribBin", resRow.ReservationCrib, itemNumber);
              }
            }
            // The CribBin is the crib number with at least two digits, a dash and the bin name,
            // cut to 15 characters; e.g. crib 5 and bin "AB00" give "05-AB00".
            binResult = String.Format("{0:00}-{1}", resRow.ReservationCrib, itemNumber);
            if (binResult.Length > 15)
            {
              binResult = binResult.Substring(0, 15);
            }
            station = STATION.Create();
            station.CribBin = binResult;
            station.Crib = resRow.ReservationCrib;
            // Bin holds the possibly padded name, while Item keeps the original item number.
            station.Bin = itemNumber;
            station.Item = resRow.ReservationItemNumber;
            station.AvgLeadTime = iBinLeadTime;
            station.MaxLeadTime = iBinLeadTime;
            station.BinQuantity = 0;
            station.Quantity = 0;
            station.CountType = 1;
            // Stations created here start empty, with count type 1 and a comment carrying the
            // creation date.
            station.Comments = "WO System Generated " + Csla.WORMapper.Util.DateTimeHelper.Now.ToString("MM/dd/yy");
            //  VALIDATE AGAINST STATION TABLE
            if (station.IsValid)
            {
              station.Update(context);
            }
            else
            {
              // A station that fails validation is logged and the detail is skipped, so it keeps
              // its empty bin.
              EventLog.LogAnEvent("Could not auto-generate bin for reservation detail #{0}", EventLogTypes.High, "RebuildWOReservations", resRow.ReservationDetailNo.ToString(), resRow.ReservationDetailNo);
              continue;
            }
          }
        }
        // The detail is saved with the bin that was found or created.
        resRow.ReservationCribBin = binResult;
        resRow.Update(context);
      }
    }

    /// <summary>
    /// Runs the BUILDWORESERVATIONS procedure with the call syntax for Oracle or for databases
    /// IsSQLDatabase recognises; for any other database nothing runs.
    /// </summary>
    internal static void ExecuteBuildWOReservations(TransactionContext context)
    {
      if (context.IsOracleDatabase())
      {
        context.ExecuteCommand("CALL BUILDWORESERVATIONS()");
      }
      else if (context.IsSQLDatabase())
      {
        context.ExecuteCommand("exec BUILDWORESERVATIONS");
      }
    }
    [Serializable]
    class CheckRunUnitsCommand : TransactionalCommand<CheckRunUnitsCommand, string>
    {
      protected override void Execute(TransactionContext context)
      {
        WO.CheckRunUnits(context);
      }
    }
    /// <summary>
    /// For active meter schedules (IntervalType 5, Meter) with no linked work order, no override
    /// and no next date, sets NextWODate to today once the asset's run units reach NextRunUnits, in
    /// one set-based update with a dialect per provider.
    /// </summary>
    public static void CheckRunUnits(TransactionContext context)
    {
      string sql = string.Empty;

      if (DatabaseHelper.GetProvider().IsOracleProvider)
      {
        sql = "UPDATE (SELECT NextWODate DATE1 FROM WODEFSCHEDULE, ASSET WHERE WODEFSCHEDULE.ASSETNO = ASSET.ASSETNO AND (WODEFSCHEDULEINACTIVE IS NULL OR WODEFSCHEDULEINACTIVE = 0) AND WONo IS NULL AND OverrideNextWODate IS NULL AND NextWODate IS NULL AND INTERVALTYPE = 5 AND ASSET.ASSETRUNUNITS >= WODEFSCHEDULE.NEXTRUNUNITS) SET DATE1 = {0}";
      }
      else if (DatabaseHelper.GetProvider().Provider == Wilson.ORMapper.Provider.OleDb)
      {
        sql = "UPDATE WODEFSCHEDULE INNER JOIN ASSET ON WODEFSCHEDULE.ASSETNO = ASSET.ASSETNO SET NextWODate = {0} WHERE (WODEFSCHEDULEINACTIVE IS NULL OR WODEFSCHEDULEINACTIVE = 0) AND WONo IS NULL AND OverrideNextWODate IS NULL AND NextWODate IS NULL AND INTERVALTYPE = 5 AND ASSET.ASSETRUNUNITS >= WODEFSCHEDULE.NEXTRUNUNITS ";
      }
      else
      {
        sql = "UPDATE WODEFSCHEDULE SET NextWODate = {0} FROM WODEFSCHEDULE INNER JOIN ASSET ON WODEFSCHEDULE.ASSETNO = ASSET.ASSETNO WHERE (WODEFSCHEDULEINACTIVE IS NULL OR WODEFSCHEDULEINACTIVE = 0) AND WONo IS NULL AND OverrideNextWODate IS NULL AND NextWODate IS NULL AND INTERVALTYPE = 5 AND ASSET.ASSETRUNUNITS >= WODEFSCHEDULE.NEXTRUNUNITS ";
      }

      // Today's date is passed as the single parameter that fills the {0} placeholder.
      context.ExecuteCommand<WODefSchedule>(sql, Csla.WORMapper.Util.DateTimeHelper.Today);
    }
    /// <summary>
    /// Runs the check in its own transaction.
    /// </summary>
    public static void CheckRunUnits()
    {
      TransactionalCommand<CheckRunUnitsCommand, string>.Execute(String.Empty);
    }
    /// <summary>
    /// Example: BaseRunUnits 1000 and RunUnitsInterval 500 give NextRunUnits 1500; a reading of
    /// 1600 then makes NextWODate today unless it is already earlier. A missing base comes from
    /// LastRunUnits, else the current reading, and a reading of -1 skips the due test.
    /// </summary>
    public static void RecalcRunUnits(WODefSchedule r, int currentUnits)
    {
      int iCurUnits = currentUnits;
      if (iCurUnits == -1 && r.AssetObject != null)
      {
        iCurUnits = r.AssetObject.AssetRunUnits.GetValueOrDefault(-1);
      }
      if ((r.BaseRunUnits == null))
      {
        if (r.LastRunUnits != null)
        {
          r.BaseRunUnits = r.LastRunUnits;
        }
        else
        {
          r.BaseRunUnits = iCurUnits;
        }
      }
      if (r.RunUnitsInterval.HasValue)
      {
        if ((r.OverrideNextRunUnits != null))
        {
          r.NextRunUnits = r.OverrideNextRunUnits;
        }
        else
        {
          r.NextRunUnits = r.RunUnitsInterval + r.BaseRunUnits.GetValueOrDefault(0);
        }
        if ((r.OverrideNextWODate == null) && iCurUnits != -1)
        {
          if (r.NextRunUnits != null)
          {
            if (iCurUnits >= r.NextRunUnits.Value)
            {
              DateTime currentDate = DateTimeHelper.CurrentDate;
              if ((r.NextWODate == null) || (r.NextWODate.Value > currentDate))
              {
                r.NextWODate = currentDate;
              }
            }
          }
        }
      }
    }
    [Serializable]
    class ComputeWOCostCommand : TransactionalCommand<ComputeWOCostCommand, WO>
    {
      protected override void Execute(TransactionContext context)
      {
        WO.ComputeWOCost(context, _arg, true);
      }
    }
    /// <summary>
    /// Loads the work order by key in the transaction, then recomputes and saves its cost; an
    /// unknown key gives 0.
    /// </summary>
    public static decimal ComputeWOCost(TransactionContext context, int WONo)
    {
      WO wo = context.GetObject<WO>(WONo);
      if (wo == null)
      {
        return decimal.Zero;
      }
      return WO.ComputeWOCost(context, wo, true);
    }
    /// <summary>
    /// WOCostOvr wins when set. Otherwise the cost is the issue-type transactions, plus labor cost,
    /// plus purchase lines without a crib bin of the issue reservation type (cost times quantity),
    /// plus WOAdditionalCost, e.g. 40 + 60 + 25 + 10 = 135. With update the total goes into WOCost
    /// and the work order is saved.
    /// </summary>
    public static decimal ComputeWOCost(TransactionContext context, WO wo, bool update)
    {
      decimal issueCost = 0.0m;
      decimal laborCost = 0.0m;
      decimal backorderCost = 0.0m;
      decimal totalCost = 0.0m;
      if (wo.WOCostOvr.HasValue)
      {
        totalCost = wo.WOCostOvr.Value;
      }
      else
      {
        issueCost = TRANS.Sum<global::System.Decimal>("COST", "WONO = {0} AND TRANS.TYPEDESCRIPTION IN ('ISSRT', 'ISSUE', 'CANCL', 'RETN')", wo.WONo);
        laborCost = WOLabor.Sum<global::System.Decimal>("WOLABORCOST", "WONO = {0}", wo.WONo);
        backorderCost = PODETAIL.Sum<global::System.Decimal>("COST * QUANTITY", "CRIBBIN IS NULL AND WONO = {0} AND TYPE = {1}", wo.WONo, (int)Reservation.ReservationTypes.Issue);
        totalCost = issueCost + laborCost + backorderCost + wo.WOAdditionalCost.GetValueOrDefault(0.0m);
      }
      if (update)
      {
        wo.WOCost = totalCost;
        wo.Update(context);
      }
      return totalCost;
    }

    /// <summary>
    /// Runs the computation with saving in its own transaction and returns the object produced by
    /// the command.
    /// </summary>
    public WO ComputeWOCost()
    {
      return TransactionalCommand<ComputeWOCostCommand, WO>.Execute(this);
    }
    #region Pending PO/Pending Orders

    /// <summary>
    /// Convenience overloads fill in now as the date, no assignee and no flags, then load the work
    /// order by key; an unknown key does nothing.
    /// </summary>
    public static void SetStatus(TransactionContext context, int WONo, WOStatus.Statuses status, string EmployeeID)
    {
      SetStatus(context, WONo, status, EmployeeID, Csla.WORMapper.Util.DateTimeHelper.Now);
    }
    public static void SetStatus(TransactionContext context, int WONo, WOStatus.Statuses status, string EmployeeID, DateTime? date)
    {
      SetStatus(context, WONo, status, EmployeeID, date, string.Empty);
    }
    public static void SetStatus(TransactionContext context, int WONo, WOStatus.Statuses status, string EmployeeID, DateTime? date, string assignedToEmp)
    {
      SetStatus(context, WONo, status, EmployeeID, date, assignedToEmp, (Flags)0);
    }
    public static void SetStatus(TransactionContext context, int WONo, WOStatus.Statuses status, string EmployeeID, DateTime? date, string assignedToEmp, WO.Flags flags)
    {
      WO wo = context.GetObject<WO>(WONo);
      if (wo != null)
      {
        SetStatus(context, wo, (short)status, EmployeeID, date, assignedToEmp, flags);
      }
    }
    /// <summary>
    /// Central status change. It returns false when the change is refused (permission, missing
    /// close comment), when there is nothing to apply, or for a status outside 0 to 8, and it
    /// throws when closing with open labor. On success it updates dates, assignee, run units, cost,
    /// location history and status history, saves the work order and, on closing, advances the
    /// linked schedule.
    /// </summary>
    public static bool SetStatus(TransactionContext context, WO wo, short woStatusNo, string employeeId, DateTime? date, string assignedToEmp, WO.Flags flags)
    {
      EMPLOYEE assignedEmp = null;
      WODefSchedule schedule = null;
      Asset asset = null;
      WOStatus.Statuses newWOStatus = (WOStatus.Statuses)woStatusNo;
      bool result = false;
      if (wo != null)
      {
        // A null current status counts as 0.
        bool isStatusChanged = ((byte)woStatusNo != wo.WOStatusNo.GetValueOrDefault());
        if (isStatusChanged &&
          ((flags & Flags.Priviledged) == 0) &&
          SecurityMgrProxy.SecurityMgr.IsInteractive &&
          (false == HasStatusChangePermission(wo, woStatusNo, true)))
        {
          return false;
        }
        // The steps also run when the status is unchanged but assignedToEmp equals the current
        // assignee ignoring case, including a new status-history row.
        if (isStatusChanged || (!string.IsNullOrEmpty(assignedToEmp) && string.Compare(wo.AssignedToEmployee, assignedToEmp, true) == 0))
        {
          if (woStatusNo >= 0 && woStatusNo <= 8)
          {
            asset = Asset.Get(wo.AssetNo);
            if (isStatusChanged && newWOStatus == WOStatus.Statuses.Closed)
            {
              // The schedule linked to this work order is looked up before the close so it can be
              // released afterwards.
              schedule = WODefSchedule.GetFirst("WONo = {0}", "", wo.WONo);
              if (string.IsNullOrEmpty(wo.WOCloseComment) && GlobalSettingsCache.Get("Options", "WORequireCloseComment", false) == true)
              {
                return false;
              }
              // Open labor means a start time with no end time and no duration; any such row stops
              // the close with an exception naming the work order.
              int openLabor = WOLabor.Count("WONO = {0} AND WOLABORSTARTTIME IS NOT NULL AND WOLABORENDTIME IS NULL AND WOLABORDURATION IS NULL", wo.WONo);
              if (openLabor != 0)
              {
                throw new InvalidOperationException(string.Format(Resource.IDS_MSG_WOHASOPENLABORRECORDS, wo.WOID, wo.WONo, openLabor));
              }
            }
            // Assignment stamps DateAssigned with the given date and, when there is no due date,
            // sets it WODueDays (default 7) days after that.
            if (isStatusChanged && newWOStatus == WOStatus.Statuses.Assigned)
            {
              wo.DateAssigned = date;
              if (wo.DateRequired.HasValue == false)
              {
                int iDueDays = GlobalSettingsCache.Get("Options", "WODueDays", 7);
                wo.DateRequired = wo.DateAssigned.Value.AddDays(iDueDays);
              }
            }
            if ((false == string.IsNullOrEmpty(assignedToEmp)))
            {
              assignedEmp = (EMPLOYEE.Get(assignedToEmp));
            }

            // The status is written through the property, so on the client the status hook runs
            // here as well.
            wo.WOStatusNo = (byte)woStatusNo;
            if ((assignedEmp != null))
            {
              wo.AssignedToEmployee = assignedToEmp;
            }
            // A missing run-units reading is taken from the asset at the time of the change.
            if ((wo.RunUnits == null) && (asset != null))
            {
              wo.RunUnits = asset.AssetRunUnits;
            }
            // Closing recomputes the cost without a nested save, stamps DateClosed with the
            // current time and closes any open location-history row at that time.
            if (isStatusChanged && newWOStatus == WOStatus.Statuses.Closed)
            {
              wo.WOCost = WO.ComputeWOCost(context, wo, false);
              wo.DateClosed = DateTimeHelper.CurrentTime;
              wo.RecordWOLocation(context, wo.WOLocationID, null, wo.DateClosed.Value, LocationFlags.ForceCloseOpenLocation, false);
            }
            if (assignedEmp != null)
            {
              wo.AddEmployee(assignedEmp);
            }
            // The history row is written before the work order itself is saved.
            RecordStatusHistory(context, wo.WONo, woStatusNo, employeeId, date);
            wo.Update(context);
            // The schedule is unlinked from the closed work order, LastWODate becomes the close
            // date and the next date is recalculated from the new base.
            if ((schedule != null))
            {
              schedule.WONo = null;
              // Example with WOSchedReset on: NextWODate day 30 and NextRunUnits 1500 become
              // BaseDate day 30 and base and last run units 1500, and both overrides are cleared.
              if (GlobalSettingsCache.Get("Options", "WOSchedReset", false))
              {
                schedule.BaseDate = schedule.NextWODate;
                schedule.OverrideNextWODate = null;
                schedule.OverrideNextRunUnits = null;
                if (schedule.NextRunUnits.HasValue == false)
                {
                  schedule.LastRunUnits = null;
                }
                else
                {
                  schedule.BaseRunUnits = schedule.NextRunUnits;
                  schedule.LastRunUnits = schedule.NextRunUnits;
                }
              }
              // FloatSchedule applies after the reset, so the actual close date and reading
              // replace the reset base.
              if (schedule.FloatSchedule == true)
              {
                schedule.BaseDate = wo.DateClosed;
                if (wo.RunUnits.HasValue)
                {
                  schedule.BaseRunUnits = wo.RunUnits;
                }
              }
              schedule.LastWODate = wo.DateClosed;
              schedule.NextWODate = null;
              WO.RecalculateSchedule(schedule);
              schedule.Update(context);
            }
            result = true;
          }
        }
      }
      return result;
    }
    /// <summary>
    /// Loads the work order in the transaction and runs the instance check.
    /// </summary>
    internal static void CheckPartRequirements(TransactionContext transaction, int WONo)
    {
      WO r = transaction.GetObject<WO>(WONo);
      if (r != null)
      {
        r.CheckPartRequirements(transaction);
      }
    }
    /// <summary>
    /// Keeps the PartsNeeded status in line with pending parts: any pending order, or with none any
    /// unreceived purchase line, sets PartsNeeded. Once nothing is pending, a PartsNeeded work
    /// order returns to Assigned when it has an assignee, else Open. Both changes pass Priviledged
    /// so no permission check applies.
    /// </summary>
    internal void CheckPartRequirements(TransactionContext transaction)
    {

      int pendingItems = 0;
      int pendingPOs = 0;
      pendingPOs = PendingOrder.Count("WONO = {0}", this.WONo);
      if (pendingPOs == 0)
      {
        pendingItems = PODETAIL.Count("WONO = {0} AND RECEIVED IS NULL", this.WONo);
      }
      if ((pendingItems + pendingPOs) > 0)
      {
        if (!IsWOStatus(WOStatus.Statuses.PartsNeeded))
        {
          SetStatus(transaction, this, (short)WOStatus.Statuses.PartsNeeded, null, Csla.WORMapper.Util.DateTimeHelper.Now, null, Flags.Priviledged);
        }
      }
      else if (IsWOStatus(WOStatus.Statuses.PartsNeeded) == true)
      {
        SetStatus(transaction, this, (!string.IsNullOrEmpty(this.AssignedToEmployee)) ? (short)WOStatus.Statuses.Assigned : (short)WOStatus.Statuses.Open, null, Csla.WORMapper.Util.DateTimeHelper.Now, null, Flags.Priviledged);
      }
    }
    #endregion
    #endregion
    #endregion

    #region Persisted Properties

    [System.ComponentModel.DataObjectField(true, true)]
    [System.ComponentModel.ReadOnly(true)]
    [DisplayColumn("Seq", 0)]
    public int WONo
    {
      get
      {
        return _wONo;
      }
      // Setter pattern used by every persisted property below: OnPropertyChanging receives the
      // field name for dirty tracking, then the field is written and OnPropertyChanged is raised.
      // The internal setter keeps the key under the data layer's control.
      internal set
      {
        if (_wONo != value)
        {
          OnPropertyChanging("WONo", _wONo, "_wONo");
          _wONo = value;
          OnPropertyChanged("WONo");
        }
      }
    }
    [DisplayColumn("Number", 1)]
    public string WOID
    {
      get
      {
        return _wOID;
      }
      set
      {
        // Uses the ordinal string operator, so a change of letter case alone still counts as a
        // change.
        if (_wOID != value)
        {
          OnPropertyChanging("WOID", _wOID, "_wOID");
          _wOID = value;
          OnPropertyChanged("WOID");
        }
      }
    }
    [DisplayColumn("Template ID", 4)]
    public int? WODefNo
    {
      get
      {
        return _wODefNo;
      }
      set
      {
        if (_wODefNo != value)
        {
          OnPropertyChanging("WODefNo", _wODefNo, "_wODefNo");
          _wODefNo = value;
          OnPropertyChanged("WODefNo");
        }
      }
    }
    public int? AssetNo
    {
      get
      {
        return _assetNo;
      }
      set
      {
        if (_assetNo != value)
        {
          OnPropertyChanging("AssetNo", _assetNo, "_assetNo");
          _assetNo = value;
          OnPropertyChanged("AssetNo");
        }
      }
    }
    [DisplayColumn("WO Description", 5)]
    public string WODescription
    {
      get
      {
        return _wODescription;
      }
      set
      {
        if (_wODescription != value)
        {
          OnPropertyChanging("WODescription", _wODescription, "_wODescription");
          _wODescription = value;
          OnPropertyChanged("WODescription");
        }
      }
    }
    [DisplayColumn("Created", 13)]
    public DateTime? DateCreated
    {
      get
      {
        return _dateCreated;
      }
      set
      {
        if (_dateCreated != value)
        {
          OnPropertyChanging("DateCreated", _dateCreated, "_dateCreated");
          _dateCreated = value;
          // Milliseconds are stripped after the comparison above, so a value that differs only in
          // milliseconds still raises the change but is stored equal to the old one.
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateCreated);
          OnPropertyChanged("DateCreated");
        }
      }
    }
    [DisplayColumn("Date Assigned", 19)]
    public DateTime? DateAssigned
    {
      get
      {
        return _dateAssigned;
      }
      set
      {
        if (_dateAssigned != value)
        {
          OnPropertyChanging("DateAssigned", _dateAssigned, "_dateAssigned");
          _dateAssigned = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateAssigned);
          OnPropertyChanged("DateAssigned");
        }
      }
    }
    [DisplayColumn("Date Due", 21)]
    public DateTime? DateRequired
    {
      get
      {
        return _dateRequired;
      }
      set
      {
        if (_dateRequired != value)
        {
          OnPropertyChanging("DateRequired", _dateRequired, "_dateRequired");
          _dateRequired = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateRequired);
          OnPropertyChanged("DateRequired");
        }
      }
    }
    [DisplayColumn("Status", 2)]
    public byte? WOStatusNo
    {
      get
      {
        return _wOStatusNo;
      }
      set
      {
        if (_wOStatusNo != value)
        {
          OnPropertyChanging("WOStatusNo", _wOStatusNo, "_wOStatusNo");
          _wOStatusNo = value;
          OnPropertyChanged("WOStatusNo");
          // The status hook runs after the change event, so OnWOStatusNoChanged sees the new
          // value.
          OnWOStatusNoChanged();
        }
      }
    }
    [DisplayColumn("Created By", 14)]
    public string CreatedByEmployee
    {
      get
      {
        return _createdByEmployee;
      }
      set
      {
        if (_createdByEmployee != value)
        {
          OnPropertyChanging("CreatedByEmployee", _createdByEmployee, "_createdByEmployee");
          _createdByEmployee = value;
          OnPropertyChanged("CreatedByEmployee");
        }
      }
    }
    [DisplayColumn("Assigned To", 15)]
    public string AssignedToEmployee
    {
      get
      {
        return _assignedToEmployee;
      }
      set
      {
        if (_assignedToEmployee != value)
        {
          OnPropertyChanging("AssignedToEmployee", _assignedToEmployee, "_assignedToEmployee");
          _assignedToEmployee = value;
          OnPropertyChanged("AssignedToEmployee");
        }
      }
    }
    public decimal? DownTime
    {
      get
      {
        return _downTime;
      }
      set
      {
        if (_downTime != value)
        {
          OnPropertyChanging("DownTime", _downTime, "_downTime");
          _downTime = value;
          OnPropertyChanged("DownTime");
        }
      }
    }
    public int? RunUnits
    {
      get
      {
        return _runUnits;
      }
      set
      {
        if (_runUnits != value)
        {
          OnPropertyChanging("RunUnits", _runUnits, "_runUnits");
          _runUnits = value;
          OnPropertyChanged("RunUnits");
          // The run-units hook runs after the field is written so its IsDirtyField test sees the
          // new reading.
          OnRunUnitsChanged();
        }
      }
    }
    [DisplayColumn("Reason", 12)]
    public string ReasonCode
    {
      get
      {
        return _reasonCode;
      }
      set
      {
        if (_reasonCode != value)
        {
          OnPropertyChanging("ReasonCode", _reasonCode, "_reasonCode");
          _reasonCode = value;
          OnPropertyChanged("ReasonCode");
        }
      }
    }
    [DisplayColumn("Comment", 17)]
    public string WOComment
    {
      get
      {
        return _wOComment;
      }
      set
      {
        if (_wOComment != value)
        {
          OnPropertyChanging("WOComment", _wOComment, "_wOComment");
          _wOComment = value;
          OnPropertyChanged("WOComment");
        }
      }
    }
    [DisplayColumn("Date Closed", 18)]
    public DateTime? DateClosed
    {
      get
      {
        return _dateClosed;
      }
      set
      {
        if (_dateClosed != value)
        {
          OnPropertyChanging("DateClosed", _dateClosed, "_dateClosed");
          _dateClosed = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateClosed);
          OnPropertyChanged("DateClosed");
        }
      }
    }
    [DisplayColumn("Craft", 10)]
    public string WOCraftCode
    {
      get
      {
        return _wOCraftCode;
      }
      set
      {
        if (_wOCraftCode != value)
        {
          OnPropertyChanging("WOCraftCode", _wOCraftCode, "_wOCraftCode");
          _wOCraftCode = value;
          OnPropertyChanged("WOCraftCode");
        }
      }
    }
    public string WOCloseComment
    {
      get
      {
        return _wOCloseComment;
      }
      set
      {
        if (_wOCloseComment != value)
        {
          OnPropertyChanging("WOCloseComment", _wOCloseComment, "_wOCloseComment");
          _wOCloseComment = value;
          OnPropertyChanged("WOCloseComment");
        }
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public decimal? WOCost
    {
      get
      {
        return _wOCost;
      }
      // Internal: cost is set by ComputeWOCost and SetStatus rather than by callers outside the
      // assembly.
      internal set
      {
        if (_wOCost != value)
        {
          OnPropertyChanging("WOCost", _wOCost, "_wOCost");
          _wOCost = value;
          OnPropertyChanged("WOCost");
        }
      }
    }
    [DisplayColumn("Type", 3)]
    public byte? WOTypeNo
    {
      get
      {
        return _wOTypeNo;
      }
      set
      {
        if (_wOTypeNo != value)
        {
          OnPropertyChanging("WOTypeNo", _wOTypeNo, "_wOTypeNo");
          _wOTypeNo = value;
          OnPropertyChanged("WOTypeNo");
          // The type hook may in turn set WOStatusNo for new service requests.
          OnWOTypeChanged();
        }
      }
    }
    [DisplayColumn("User1", -1)]
    public string WOUser1
    {
      get
      {
        return _wOUser1;
      }
      set
      {
        if (_wOUser1 != value)
        {
          OnPropertyChanging("WOUser1", _wOUser1, "_wOUser1");
          _wOUser1 = value;
          OnPropertyChanged("WOUser1");
        }
      }
    }
    [DisplayColumn("User2", -1)]
    public string WOUser2
    {
      get
      {
        return _wOUser2;
      }
      set
      {
        if (_wOUser2 != value)
        {
          OnPropertyChanging("WOUser2", _wOUser2, "_wOUser2");
          _wOUser2 = value;
          OnPropertyChanged("WOUser2");
        }
      }
    }
    [DisplayColumn("User3", -1)]
    public string WOUser3
    {
      get
      {
        return _wOUser3;
      }
      set
      {
        if (_wOUser3 != value)
        {
          OnPropertyChanging("WOUser3", _wOUser3, "_wOUser3");
          _wOUser3 = value;
          OnPropertyChanged("WOUser3");
        }
      }
    }
    [DisplayColumn("User4", -1)]
    public string WOUser4
    {
      get
      {
        return _wOUser4;
      }
      set
      {
        if (_wOUser4 != value)
        {
          OnPropertyChanging("WOUser4", _wOUser4, "_wOUser4");
          _wOUser4 = value;
          OnPropertyChanged("WOUser4");
        }
      }
    }
    [DisplayColumn("User5", -1)]
    public string WOUser5
    {
      get
      {
        return _wOUser5;
      }
      set
      {
        if (_wOUser5 != value)
        {
          OnPropertyChanging("WOUser5", _wOUser5, "_wOUser5");
          _wOUser5 = value;
          OnPropertyChanged("WOUser5");
        }
      }
    }
    [DisplayColumn("User6", -1)]
    public string WOUser6
    {
      get
      {
        return _wOUser6;
      }
      set
      {
        if (_wOUser6 != value)
        {
          OnPropertyChanging("WOUser6", _wOUser6, "_wOUser6");
          _wOUser6 = value;
          OnPropertyChanged("WOUser6");
        }
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public int? WOBatchId
    {
      get
      {
        return _wOBatchId;
      }
      internal set
      {
        if (_wOBatchId != value)
        {
          OnPropertyChanging("WOBatchId", _wOBatchId, "_wOBatchId");
          _wOBatchId = value;
          OnPropertyChanged("WOBatchId");
        }
      }
    }
    public decimal? WOAdditionalCost
    {
      get
      {
        return _wOAdditionalCost;
      }
      set
      {
        if (_wOAdditionalCost != value)
        {
          OnPropertyChanging("WOAdditionalCost", _wOAdditionalCost, "_wOAdditionalCost");
          _wOAdditionalCost = value;
          OnPropertyChanged("WOAdditionalCost");
        }
      }
    }
    [DisplayColumn("Output Item Number", -1)]
    public string OutputItemNumber
    {
      get
      {
        return _outputItemNumber;
      }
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
    [DisplayColumn("Drawing Number", -1)]
    public string DrawingNumber
    {
      get
      {
        return _drawingNumber;
      }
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
    [DisplayColumn("Special Instructions", -1)]
    public string SpecialInstructions
    {
      get
      {
        return _specialInstructions;
      }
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
    public int? RequestedQuantity
    {
      get
      {
        return _requestedQuantity;
      }
      set
      {
        if (_requestedQuantity != value)
        {
          OnPropertyChanging("RequestedQuantity", _requestedQuantity, "_requestedQuantity");
          _requestedQuantity = value;
          OnPropertyChanged("RequestedQuantity");
        }
      }
    }
    public int? ActualQuantity
    {
      get
      {
        return _actualQuantity;
      }
      set
      {
        if (_actualQuantity != value)
        {
          OnPropertyChanging("ActualQuantity", _actualQuantity, "_actualQuantity");
          _actualQuantity = value;
          OnPropertyChanged("ActualQuantity");
        }
      }
    }
    public decimal? WOCostOvr
    {
      get
      {
        return _wOCostOvr;
      }
      set
      {
        if (_wOCostOvr != value)
        {
          OnPropertyChanging("WOCostOvr", _wOCostOvr, "_wOCostOvr");
          _wOCostOvr = value;
          OnPropertyChanged("WOCostOvr");
        }
      }
    }
    [DisplayColumn("W.O. Location", 20)]
    public string WOLocationID
    {
      get
      {
        return _wOLocationID;
      }
      set
      {
        if (_wOLocationID != value)
        {
          OnPropertyChanging("WOLocationID", _wOLocationID, "_wOLocationID");
          _wOLocationID = value;
          OnPropertyChanged("WOLocationID");
        }
      }
    }
    [DisplayColumn("Res. #", 22)]
    public int? ReservationNo
    {
      get
      {
        return _reservationNo;
      }
      set
      {
        if (_reservationNo != value)
        {
          OnPropertyChanging("ReservationNo", _reservationNo, "_reservationNo");
          _reservationNo = value;
          OnPropertyChanged("ReservationNo");
        }
      }
    }
    public int? PartsCrib
    {
      get
      {
        return _partsCrib;
      }
      set
      {
        if (_partsCrib != value)
        {
          OnPropertyChanging("PartsCrib", _partsCrib, "_partsCrib");
          _partsCrib = value;
          OnPropertyChanged("PartsCrib");
        }
      }
    }
    [DisplayColumn("Priority", 6)]
    public byte? WOPriority
    {
      get
      {
        return _wOPriority;
      }
      set
      {
        if (_wOPriority != value)
        {
          OnPropertyChanging("WOPriority", _wOPriority, "_wOPriority");
          _wOPriority = value;
          OnPropertyChanged("WOPriority");
        }
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public DateTime? WoAdddate
    {
      get
      {
        return _woAdddate;
      }
      // Audit stamps have internal setters and the ReadOnly attribute, and their dates are
      // stripped of milliseconds like the other dates.
      internal set
      {
        if (_woAdddate != value)
        {
          OnPropertyChanging("WoAdddate", _woAdddate, "_woAdddate");
          _woAdddate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _woAdddate);
          OnPropertyChanged("WoAdddate");
        }
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public string WoAdduid
    {
      get
      {
        return _woAdduid;
      }
      internal set
      {
        if (_woAdduid != value)
        {
          OnPropertyChanging("WoAdduid", _woAdduid, "_woAdduid");
          _woAdduid = value;
          OnPropertyChanged("WoAdduid");
        }
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public DateTime? WoUpdatedate
    {
      get
      {
        return _woUpdatedate;
      }
      internal set
      {
        if (_woUpdatedate != value)
        {
          OnPropertyChanging("WoUpdatedate", _woUpdatedate, "_woUpdatedate");
          _woUpdatedate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _woUpdatedate);
          OnPropertyChanged("WoUpdatedate");
        }
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public string WoUpdateuid
    {
      get
      {
        return _woUpdateuid;
      }
      internal set
      {
        if (_woUpdateuid != value)
        {
          OnPropertyChanging("WoUpdateuid", _woUpdateuid, "_woUpdateuid");
          _woUpdateuid = value;
          OnPropertyChanged("WoUpdateuid");
        }
      }
    }
    [DisplayColumn("Asset ID", 7)]
    public string _AssetID
    {
      // Read-only display copy filled by RefreshAssetLookups or by the indexer during loading;
      // unlike AssetID it never consults the asset.
      get
      {
        return _assetID;
      }
    }
    [DisplayColumn("Description", 11)]
    public string AssetDescription
    {
      get
      {
        return _assetDescription;
      }
    }
    [DisplayColumn("Asset Location", 8)]
    public string AssetLocation
    {
      get
      {
        return _assetLocation;
      }
    }

    #endregion

    #region Object Helper

    /// <summary>
    /// Key value and member name; the name matches the indexer case so the base class can read the
    /// key by name.
    /// </summary>
    public override object GetPrimaryKeyValue()
    {
      return _wONo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_wONo";
    }

    /// <summary>
    /// Field access by member name, used by the base class and by Update. It bypasses the property
    /// setters, so no change events or hooks fire; unknown names go to the base helpers.
    /// </summary>
    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_wONo": return _wONo;
          case "_wOID": return _wOID;
          case "_wODefNo": return _wODefNo;
          case "_assetNo": return _assetNo;
          case "_wODescription": return _wODescription;
          case "_dateCreated": return _dateCreated;
          case "_dateAssigned": return _dateAssigned;
          case "_dateRequired": return _dateRequired;
          case "_wOStatusNo": return _wOStatusNo;
          case "_createdByEmployee": return _createdByEmployee;
          case "_assignedToEmployee": return _assignedToEmployee;
          case "_downTime": return _downTime;
          case "_runUnits": return _runUnits;
          case "_reasonCode": return _reasonCode;
          case "_wOComment": return _wOComment;
          case "_dateClosed": return _dateClosed;
          case "_wOCraftCode": return _wOCraftCode;
          case "_wOCloseComment": return _wOCloseComment;
          case "_wOCost": return _wOCost;
          case "_wOTypeNo": return _wOTypeNo;
          case "_wOUser1": return _wOUser1;
          case "_wOUser2": return _wOUser2;
          case "_wOUser3": return _wOUser3;
          case "_wOUser4": return _wOUser4;
          case "_wOUser5": return _wOUser5;
          case "_wOUser6": return _wOUser6;
          case "_wOBatchId": return _wOBatchId;
          case "_wOAdditionalCost": return _wOAdditionalCost;
          case "_outputItemNumber": return _outputItemNumber;
          case "_drawingNumber": return _drawingNumber;
          case "_specialInstructions": return _specialInstructions;
          case "_requestedQuantity": return _requestedQuantity;
          case "_actualQuantity": return _actualQuantity;
          case "_wOCostOvr": return _wOCostOvr;
          case "_wOLocationID": return _wOLocationID;
          case "_reservationNo": return _reservationNo;
          case "_partsCrib": return _partsCrib;
          case "_wOPriority": return _wOPriority;
          case "_woAdddate": return _woAdddate;
          case "_woAdduid": return _woAdduid;
          case "_woUpdatedate": return _woUpdatedate;
          case "_woUpdateuid": return _woUpdateuid;
          case "_assetID": return _assetID;
          case "_assetDescription": return _assetDescription;
          case "_assetLocation": return _assetLocation;
          default: return IObjectHelperUnknownGet(memberName);
        }
      }
      set
      {
        // Nulls delivered while loading are ignored, leaving the field at its default; each cast
        // throws InvalidCastException when the value has another type, e.g. a long for _wONo.
        if (value == null && IsLoading)
        {
          return;
        }
        switch (memberName)
        {
          case "_wONo": _wONo = (int)value; break;
          case "_wOID": _wOID = (string)value; break;
          case "_wODefNo": _wODefNo = (int?)value; break;
          case "_assetNo": _assetNo = (int?)value; break;
          case "_wODescription": _wODescription = (string)value; break;
          case "_dateCreated": _dateCreated = (DateTime?)value; break;
          case "_dateAssigned": _dateAssigned = (DateTime?)value; break;
          case "_dateRequired": _dateRequired = (DateTime?)value; break;
          case "_wOStatusNo": _wOStatusNo = (byte?)value; break;
          case "_createdByEmployee": _createdByEmployee = (string)value; break;
          case "_assignedToEmployee": _assignedToEmployee = (string)value; break;
          case "_downTime": _downTime = (decimal?)value; break;
          case "_runUnits": _runUnits = (int?)value; break;
          case "_reasonCode": _reasonCode = (string)value; break;
          case "_wOComment": _wOComment = (string)value; break;
          case "_dateClosed": _dateClosed = (DateTime?)value; break;
          case "_wOCraftCode": _wOCraftCode = (string)value; break;
          case "_wOCloseComment": _wOCloseComment = (string)value; break;
          case "_wOCost": _wOCost = (decimal?)value; break;
          case "_wOTypeNo": _wOTypeNo = (byte?)value; break;
          case "_wOUser1": _wOUser1 = (string)value; break;
          case "_wOUser2": _wOUser2 = (string)value; break;
          case "_wOUser3": _wOUser3 = (string)value; break;
          case "_wOUser4": _wOUser4 = (string)value; break;
          case "_wOUser5": _wOUser5 = (string)value; break;
          case "_wOUser6": _wOUser6 = (string)value; break;
          case "_wOBatchId": _wOBatchId = (int?)value; break;
          case "_wOAdditionalCost": _wOAdditionalCost = (decimal?)value; break;
          case "_outputItemNumber": _outputItemNumber = (string)value; break;
          case "_drawingNumber": _drawingNumber = (string)value; break;
          case "_specialInstructions": _specialInstructions = (string)value; break;
          case "_requestedQuantity": _requestedQuantity = (int?)value; break;
          case "_actualQuantity": _actualQuantity = (int?)value; break;
          case "_wOCostOvr": _wOCostOvr = (decimal?)value; break;
          case "_wOLocationID": _wOLocationID = (string)value; break;
          case "_reservationNo": _reservationNo = (int?)value; break;
          case "_partsCrib": _partsCrib = (int?)value; break;
          case "_wOPriority": _wOPriority = (byte?)value; break;
          case "_woAdddate": _woAdddate = (DateTime?)value; break;
          case "_woAdduid": _woAdduid = (string)value; break;
          case "_woUpdatedate": _woUpdatedate = (DateTime?)value; break;
          case "_woUpdateuid": _woUpdateuid = (string)value; break;
          case "_assetID": _assetID = (string)value; break;
          case "_assetDescription": _assetDescription = (string)value; break;
          case "_assetLocation": _assetLocation = (string)value; break;
          default: IObjectHelperUnknownSet(memberName, value); break;
        }
      }
    }

    #endregion

    #region Related Child Lists

    /// <summary>
    /// Related child lists are loaded on first access through GetRelatedChildList and kept under
    /// the registered properties below; Update and OnSave test FieldExists on them to avoid loading
    /// a list just to check it.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
    {
      get
      {
        return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty);
      }
    }
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<PODETAIL> PODetailList
    {
      get
      {
        return GetRelatedChildList<PODETAIL>(PODetailListProperty);
      }
    }
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
    {
      get
      {
        return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty);
      }
    }
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<TRANS> TransactionList
    {
      get
      {
        return GetRelatedChildList<TRANS>(TransactionListProperty);
      }
    }
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<WODefSchedule> WODefScheduleList
    {
      get
      {
        return GetRelatedChildList<WODefSchedule>(WODefScheduleListProperty);
      }
    }
    [System.ComponentModel.Browsable(false)]
    public WORMapperBusinessListBase<WOLabor> WOLaborList
    {
      get
      {
        return GetRelatedChildList<WOLabor>(WOLaborListProperty);
      }
    }
    [System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<WOLocationHistory> WOLocationHistoryList
    {
      get
      {
        return GetRelatedChildList<WOLocationHistory>(WOLocationHistoryListProperty);
      }
    }
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<WOStatusHistory> WOStatusHistoryList
    {
      get
      {
        return GetRelatedChildList<WOStatusHistory>(WOStatusHistoryListProperty);
      }
    }
    public WORMapperBusinessListBase<WOTask> WOTaskList
    {
      get
      {
        return GetRelatedChildList<WOTask>(WOTaskListProperty);
      }
    }
    public WORMapperBusinessListBase<WOTaskItem> WOTaskItemList
    {
      get
      {
        return GetRelatedChildList<WOTaskItem>(WOTaskItemListProperty);
      }
    }

    /// <summary>
    /// Registered property slots for the asset cache and one per related child list; Update calls
    /// ClearChildProperty on the task-item and status-history slots after saving.
    /// </summary>
    private static PropertyInfo<Csla.WORMapper.Util.SingleObjectCache<Asset>> AssetObjectProperty = RegisterProperty<Csla.WORMapper.Util.SingleObjectCache<Asset>>(new PropertyInfo<Csla.WORMapper.Util.SingleObjectCache<Asset>>("AssetObject"));
    private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
    private static PropertyInfo<WORMapperBusinessListBase<PODETAIL>> PODetailListProperty = RegisterProperty<WORMapperBusinessListBase<PODETAIL>>(new PropertyInfo<WORMapperBusinessListBase<PODETAIL>>("PODetailList"));
    private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
    private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty = RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));
    private static PropertyInfo<WORMapperBusinessListBase<WODefSchedule>> WODefScheduleListProperty = RegisterProperty<WORMapperBusinessListBase<WODefSchedule>>(new PropertyInfo<WORMapperBusinessListBase<WODefSchedule>>("WODefScheduleList"));
    private static PropertyInfo<WORMapperBusinessListBase<WOLabor>> WOLaborListProperty = RegisterProperty<WORMapperBusinessListBase<WOLabor>>(new PropertyInfo<WORMapperBusinessListBase<WOLabor>>("WOLaborList"));
    private static PropertyInfo<WORMapperBusinessListBase<WOLocationHistory>> WOLocationHistoryListProperty = RegisterProperty<WORMapperBusinessListBase<WOLocationHistory>>(new PropertyInfo<WORMapperBusinessListBase<WOLocationHistory>>("WOLocationHistoryList"));
    private static PropertyInfo<WORMapperBusinessListBase<WOStatusHistory>> WOStatusHistoryListProperty = RegisterProperty<WORMapperBusinessListBase<WOStatusHistory>>(new PropertyInfo<WORMapperBusinessListBase<WOStatusHistory>>("WOStatusHistoryList"));
    private static PropertyInfo<WORMapperBusinessListBase<WOTask>> WOTaskListProperty = RegisterProperty<WORMapperBusinessListBase<WOTask>>(new PropertyInfo<WORMapperBusinessListBase<WOTask>>("WOTaskList"));
    private static PropertyInfo<WORMapperBusinessListBase<WOTaskItem>> WOTaskItemListProperty = RegisterProperty<WORMapperBusinessListBase<WOTaskItem>>(new PropertyInfo<WORMapperBusinessListBase<WOTaskItem>>("WOTaskItemList"));

    #endregion
  }
}
