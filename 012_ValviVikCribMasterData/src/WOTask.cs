using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;

using Csla;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using Csla.WORMapper.Validation;
using Csla.Validation;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;


namespace ValviVik.CribMaster.Data
{
  /// <summary>
  /// A work order's use of a template task, keyed by WOTaskNo. Display text comes from the linked
  /// Task record, and saving a new row copies that task's items onto the work order.
  /// </summary>
  [Serializable]
  [DataObject(true)]
  public class WOTask : PersistBase<WOTask>, ISequence, IActiveRecord, IObjectHelper, IComparable<WOTask>
  {
    #region DependencyProperties

    /// <summary>
    /// This property gets the related Task BO.  Please be sure to add default values for the field that is the key to the related object properties you declare.
    /// </summary>
    [Browsable(false)]
    public Task TaskObject
    {
        // Resolved through TaskNo, so it is null while TaskNo is unset or matches no task. Every
        // Task* getter below checks for that and falls back to an empty string or null.
        get { return GetDependencyProperty(TaskObjectProperty,TaskNo); }
    }

    public string TaskID
    {
        get { return (TaskObject != null) ? TaskObject.TaskID : string.Empty; }
    }

    [DisplayColumnAttribute("Description", 2)]
    public string TaskDescription
    {
        get { return (TaskObject != null) ? TaskObject.TaskDescription : string.Empty; }
    }

    [DisplayColumnAttribute("Craft", 3)]
    public string TaskCraftCode
    {
        get { return (TaskObject != null) ? TaskObject.CraftCode : string.Empty; }
    }

    [DisplayColumnAttribute("Time (est)", 4)]
    public decimal? TaskEstimatedDuration
    {
        get { return (TaskObject != null) ? TaskObject.TaskEstimatedDuration : null; }
    }

    [DisplayColumnAttribute("Comment", 6)]
    public string TaskComment
    {
        get { return (TaskObject != null) ? TaskObject.TaskComment : string.Empty; }
    }
  #endregion


    #region Initialization

    protected override void DataPortal_Create()
    {
      base.DataPortal_Create();
      // Starts open, so a new row counts as an active record until it is marked complete.
      WOTaskComplete = false;
    }

    /// <summary>
    /// This is very helpful for related mapping tables which you don't need to access programatically and wouldn't want updated
    /// </summary>
    private static void AddClassReferentialIntegrityRules()
    {
      // Deleting a work order task also deletes its copied items, but any labor recorded against
      // it blocks the delete.
      IMPLEMENT_RELATEDTABLEEX("WOTaskItem", "WOTaskNo", IntegrityRule.Cascade); 
      IMPLEMENT_RELATEDTABLEEX("WOLabor", "WOTaskNo", IntegrityRule.Restrict); 
    }

    protected override void AddReferentialIntegrityRules()
    {
      AddClassReferentialIntegrityRules();
    }

    /// <summary>
    /// Be aware that if you make alterations to the table assignments in Code Smith before your run the build, those changes won't be picked up here.  
    /// However, the standard items table should not generally change so we should be ok.
    /// </summary>
    /// <param name="transaction">WORMapper transaction</param>
    protected override void OnSelfSaved(TransactionContext transaction)
    {
      // Runs after the row is written, so WOTaskNo already holds the key the copied items point
      // back to.
      base.OnSelfSaved(transaction);

      // Only the first save copies template items. Later saves never copy them again, even if
      // TaskNo changes.
      if (this.IsNew)
      {
        // A TaskObject that is null here throws. The TaskNo required rule is what keeps this from
        // happening on a valid save.
        if (this.TaskObject.TaskItemList.Count > 0)
        {
          // Copies every TaskItem of the template in one statement, carrying over quantity and
          // action code, and links each new row to this task and work order. The count check above
          // only skips an insert that would add no rows.
          transaction.ExecuteCommand("INSERT INTO WOTASKITEM (WOTaskNo, TaskItemNo, WONo, ItemNumber, TaskQuantity, TaskActionCode) SELECT {0}, TaskItemNo, {1}, TaskItemNumber,  TaskItemQuantity, ActionCode FROM TASK INNER JOIN TASKITEM ON TASK.TASKNO = TASKITEM.TASKNO WHERE TASK.TASKNO = {2}", WOTaskNo, WONo, TaskNo);
          // Once the items exist, the "will be added" warning no longer applies, so it is cleared
          // to keep it from showing after the save.
          BrokenRulesAnalyzer.RemoveBrokenRule(this.BrokenRulesCollection, "WarnDelayedTaskItemCreated");
        } 
      }
    }
    #endregion

    #region Validation
    /// <summary>
    /// to add a custom rule, first add the callback, then the validation rule and any dependent properties (if this validation depends on the contents of another parameter)
    /// Next, go to the specific method below and add it to the AddBusinessRules so it will be get called from the COntrol Panel
    /// 
    /// Dependent properties are displayed, but don't interfere with the Save process and are not revalidated when saving.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      // TaskNo and WONo are nullable in the object but must hold a value before a save.
      this.ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "TaskNo");
      this.ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "WONo");

      // Both rules hang on TaskNo, so they run again whenever the task is picked or changed.
      this.ValidationRules.AddRule<WOTask>(WarnDelayedTaskItemCreated, "TaskNo");
      this.ValidationRules.AddRule<WOTask>(BlockInactiveTask, "TaskNo");
    }

    // note that this rule only runs when the field "TaskNo" is changed which happens when this object is initially created
    // (when you change the task number). That prevents someone from picking up a bunch of rows with this rule set on and getting no taskitems.  
    protected static bool WarnDelayedTaskItemCreated(WOTask target, RuleArgs e)
    {
      // Fails with Warning severity, so the user sees a notice and the save is not blocked.
      bool result = true;

      if (target.IsNew)
      {
        // An inactive task is already reported by BlockInactiveTask, so there is no item warning
        // for it.
        if ((target.TaskObject != null) && !target.TaskObject.TaskInactive)  // if valid and active
        {
          if (target.TaskObject.TaskItemList.Count > 0)
          {
            // For example, a task with 3 template items shows "3 items for task <TaskID> will be
            // added...".
            e.Description = string.Format("{0} items for task {1} will be added to this work order when it is saved", target.TaskObject.TaskItemList.Count, target.TaskID);
            e.Severity = RuleSeverity.Warning;
            result = false; // did not pass the validation test
          }
        }
      }
      return result;
    }

    protected static bool BlockInactiveTask(WOTask target, RuleArgs e)
    {
      bool result = true;

      // A zero or missing TaskNo is left to the required-value rule.
      if ((target.TaskNo.GetValueOrDefault(0) != 0) && (target.TaskObject != null))   // if we have a task number and object
      {
        // Existing rows that already point at a task which has since gone inactive still pass. The
        // rule only stops picking an inactive task.
        if (target.IsNew || target.IsDirtyField("_taskNo"))  // and we are adding it or switching it
        {
          if (target.TaskObject.TaskInactive)
          {
            e.Description = string.Format(Properties.Resource.IDS_0_ISINACTIVE, target.TaskObject.TaskID);
            result = false; // did not pass the validation test; set inactive message.
          }
        }
      }
      return result;

    }

    #endregion

    #region Business Methods

    int ISequence.Sequence
    {
      // A missing sequence reads as 0. Values written through ISequence are cast to short, so
      // anything outside the short range wraps.
      get { return WOTaskSequence.GetValueOrDefault(); }
      set { WOTaskSequence = (short)value; }
    }
    #endregion

    #region IActiveRecord (early binding)

    bool IActiveRecord.IsActiveRecord
    {
      get
      {
        // An open task is active. Completing it takes it out of the active set.
        return !WOTaskComplete;
      }
    }
    #endregion

    #region Fields

    private int _wOTaskNo;
    private int? _wONo;
    private int? _taskNo;
    private DateTime? _dateCompleted;
    private short? _wOTaskSequence;
    private bool _wOTaskComplete;
    private string _wOTaskCloseComment;

    private static DependencyPropertyInfo<Task, int?> TaskObjectProperty = (DependencyPropertyInfo<Task, int?>)RegisterProperty<Task>(new DependencyPropertyInfo<Task, int?>("TaskObject", "TaskNo"));
    private static PropertyInfo<WORMapperBusinessListBase<WOTaskItem>> WOTaskItemListProperty = RegisterProperty<WORMapperBusinessListBase<WOTaskItem>>(new PropertyInfo<WORMapperBusinessListBase<WOTaskItem>>("WOTaskItemList"));

    #endregion

    #region Properties

    [DataObjectField(true, true)]
    [ReadOnly(true)]
    [DisplayColumnAttribute("No.", 9)]
    public int WOTaskNo
    {
      get { return _wOTaskNo; }
      internal set
      {
        if (_wOTaskNo != value)
        {
          OnPropertyChanging("WOTaskNo", _wOTaskNo, "_wOTaskNo");
          _wOTaskNo = value;
          OnPropertyChanged("WOTaskNo");
        }
      }
    }

    public int? WONo
    {
      get { return _wONo; }
      set
      {
        if (_wONo != value)
        {
          OnPropertyChanging("WONo", _wONo, "_wONo");
          _wONo = value;
          OnPropertyChanged("WONo");
        }
      }
    }

    [DisplayColumnAttribute("Task ID", 1)]
    public int? TaskNo
    {
      get { return _taskNo; }
      set
      {
        if (_taskNo != value)
        {
          OnPropertyChanging("TaskNo", _taskNo, "_taskNo");
          _taskNo = value;
          OnPropertyChanged("TaskNo");
        }
      }
    }

    [DisplayColumnAttribute("Date Completed", 5)]
    public DateTime? DateCompleted
    {
      get { return _dateCompleted; }
      set
      {
        if (_dateCompleted != value)
        {
          OnPropertyChanging("DateCompleted", _dateCompleted, "_dateCompleted");
          _dateCompleted = value;
          // Milliseconds are dropped after the equality check, so two times that differ only in
          // milliseconds still raise a change.
          Utilities.StripMilliseconds(ref _dateCompleted);
          OnPropertyChanged("DateCompleted");
        }
      }
    }

    [DisplayColumnAttribute("Seq", 8)]
    public short? WOTaskSequence
    {
      get { return _wOTaskSequence; }
      set
      {
        if (_wOTaskSequence != value)
        {
          OnPropertyChanging("WOTaskSequence", _wOTaskSequence, "_wOTaskSequence");
          _wOTaskSequence = value;
          OnPropertyChanged("WOTaskSequence");
        }
      }
    }

    [DisplayColumnAttribute("Complete", 0)]
    public bool WOTaskComplete
    {
      get { return _wOTaskComplete; }
      set
      {
        if (_wOTaskComplete != value)
        {
          OnPropertyChanging("WOTaskComplete", _wOTaskComplete, "_wOTaskComplete");
          _wOTaskComplete = value;
          OnPropertyChanged("WOTaskComplete");
        }
      }
    }

    [DisplayColumnAttribute("Close Comment", 7)]
    public string WOTaskCloseComment
    {
      get { return _wOTaskCloseComment; }
      set
      {
        if (_wOTaskCloseComment != value)
        {
          OnPropertyChanging("WOTaskCloseComment", _wOTaskCloseComment, "_wOTaskCloseComment");
          _wOTaskCloseComment = value;
          OnPropertyChanged("WOTaskCloseComment");
        }
      }
    }

    [Browsable(false)]
    [ReadOnly(true)]
    public WORMapperBusinessListBase<WOTaskItem> WOTaskItemList
    {
      get { return GetRelatedChildList<WOTaskItem>(WOTaskItemListProperty); }
    }

    #endregion

    #region Constructors

    protected WOTask()
    {
    }

    public WOTask(bool startTracking) : base(startTracking)
    {
    }

    #endregion

    #region Persistence

    public override object GetPrimaryKeyValue()
    {
      return _wOTaskNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_wOTaskNo";
    }

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_wOTaskNo": return _wOTaskNo;
          case "_wONo": return _wONo;
          case "_taskNo": return _taskNo;
          case "_dateCompleted": return _dateCompleted;
          case "_wOTaskSequence": return _wOTaskSequence;
          case "_wOTaskComplete": return _wOTaskComplete;
          case "_wOTaskCloseComment": return _wOTaskCloseComment;
          default:
            // An unknown member name means the mapping and this switch disagree, so the code fails
            // loudly.
            throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
        }
      }
      set
      {
        // While loading, a null from the database leaves the field at its default. This also keeps
        // null from being unboxed into the non-nullable int and bool fields.
        if (value == null && IsLoading)
        {
          return;
        }
        switch (memberName)
        {
          case "_wOTaskNo": _wOTaskNo = (int)value; break;
          case "_wONo": _wONo = (int?)value; break;
          case "_taskNo": _taskNo = (int?)value; break;
          case "_dateCompleted": _dateCompleted = (DateTime?)value; break;
          case "_wOTaskSequence": _wOTaskSequence = (short?)value; break;
          case "_wOTaskComplete": _wOTaskComplete = (bool)value; break;
          case "_wOTaskCloseComment": _wOTaskCloseComment = (string)value; break;
          default:
            throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }

    public int CompareTo(WOTask other)
    {
      // Orders by key alone. Two unsaved rows that share the same default key compare equal. A
      // null other throws.
      if (_wOTaskNo == other._wOTaskNo)
      {
        return 0;
      }
      return (_wOTaskNo > other._wOTaskNo) ? 1 : -1;
    }

    #endregion
  }
}
