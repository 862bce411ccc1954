/*
 * WOTaskItem is a persisted business object for one item line on a work-order task. It carries a
 * required quantity and action code, an actual quantity and action code, and a completion flag
 * with a status date. The mapper reads and writes its fields by private field name through the
 * IObjectHelper indexer. The public setters raise change notifications under the property names
 * that the rules in AddBusinessRules are registered for. Two of those rules write to each other's
 * properties: completion stamps or clears the status date, and the status date can set completion
 * back.
 */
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
using CommonRules = Csla.Validation.CommonRules;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;


namespace ValviVik.CribMaster.Data
{
  [Serializable]
  [DataObject(true)]
  public class WOTaskItem : PersistBase<WOTaskItem>, IActiveRecord, ISupportCustomFields, IObjectHelper, IComparable<WOTaskItem>
  {

    #region Initialization

    /// <summary>
    /// The defaults are set after the base creation step: a required quantity of 1 and not
    /// complete.
    /// </summary>
    protected override void DataPortal_Create()
    {
      base.DataPortal_Create();
      TaskQuantity = 1;
      WOTIComplete = false;
    }

    /// <summary>
    /// return the TaskActionCode object if it is non-null, which we know is valid, 
    /// otherwise, if the field is empty, then just return null.  Do not return an invalid ActionCode object
    /// </summary>
    [Browsable(false)]
    public ActionCode TaskActionCodeObject
    {
      get
      {
        // The cache is only consulted when TaskActionCode has text; a null or empty code yields
        // null without a lookup.
        return !string.IsNullOrEmpty(TaskActionCode) ? ActionCode.ActionCodeCache.ReadCache(TaskActionCode) : null;
      }
    }

    [Browsable(false)]
    public bool IsSuggestedForIssue 
    {
      get
      {
        ActionCode action = TaskActionCodeObject;
        // True only when there is an action code and its issue option includes Automatic or
        // Confirm; with no code, IsIssueOption is never called.
        return (action != null) && (action.IsIssueOption(ActionCode.IssueOptions.Automatic)
          || action.IsIssueOption(ActionCode.IssueOptions.Confirm));
      } 
    }

    public int RemainingQuantity 
    {
      get 
      {
        // Nulls count as zero and the result is floored at zero, e.g. required 5 and actual 3
        // gives 2, required 5 and actual 7 gives 0.
        return Math.Max(0, TaskQuantity.GetValueOrDefault() - ActualQuantity.GetValueOrDefault());
      }
    }

    /// <summary>
    /// Rows with a nonzero TaskItemNo were copied from a task's item list. On those rows
    /// ItemNumber, TaskActionCode and WOTaskNo are locked, and TaskQuantity is locked unless the
    /// Options setting WOAllowTaskItemQuantityChange is true (default false). A null or zero
    /// TaskItemNo allows every field, and the name match is case-sensitive.
    /// </summary>
    public bool AllowFieldEdit(string fieldName)
    {
      // if the task item record came from a real task then
      // don't allow them to update the REq quantity or task reference
      if (TaskItemNo.GetValueOrDefault(0) != 0)
      {
        if (fieldName.Equals("ItemNumber")
          || (fieldName.Equals("TaskQuantity") && !GlobalSettingsCache.Get("Options", "WOAllowTaskItemQuantityChange", false))
          || fieldName.Equals("TaskActionCode") 
          || fieldName.Equals("WOTaskNo"))
        {
          return false;
        }
      }
      return true;
    }


    /// <summary>
    /// Called when ItemNumber changes.  Handles clearing/setting of inventory description if valid item number.
    /// </summary>
    private void OnItemNumberChanged()
    {
      // don't do this validation if it's called from the server.
      if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
      {
        // This runs only at the client logical location; on the server Description1 keeps whatever
        // the mapper loaded.
        if (!string.IsNullOrEmpty(ItemNumber))
        {
          _description1 = WORMapperBusinessBase<INVENTRY>.GetField<string>("Description1", ItemNumber);
        }
        else
        {
          _description1 = String.Empty;
        }

        // Description1 has no setter, so the field is written directly and the change is announced
        // here by name.
        PropertyHasChanged("Description1");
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
      // These rules require a work order number and a non-empty item number, and check both
      // quantities against a minimum of 0.
      this.ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "WONo");
      this.ValidationRules.AddRule(CommonRules.StringRequired, "ItemNumber");
      this.ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("TaskQuantity", 0));
      this.ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("ActualQuantity", 0));

      this.ValidationRules.AddRule<WOTaskItem>(ActionCodeRequired, "TaskActionCode");
      // A change to ActualActionCode re-runs the rules of TaskActionCode, so filling in either
      // code can clear the ActionCodeRequired failure.
      this.ValidationRules.AddDependentProperty("ActualActionCode", "TaskActionCode");

      // Each of these two rules is keyed to the property the other one writes.
      this.ValidationRules.AddRule<WOTaskItem>(AutoSetCompleteDate, "WOTIComplete");
      this.ValidationRules.AddRule<WOTaskItem>(AutoSetCompleted, "WOTIStatusDate");
    }

    /// <summary>
    /// This rule never fails and is used only for its side effect. Marking the item complete stamps
    /// the current time if no date is set and keeps an existing date; marking it incomplete clears
    /// the date.
    /// </summary>
    protected static bool AutoSetCompleteDate(WOTaskItem target, RuleArgs e)
    {
      bool result = true;
      if (target.WOTIComplete)
      {
        if (!target.WOTIStatusDate.HasValue)
        {
          target.WOTIStatusDate = DateTimeHelper.Now;
        }
      }
      else
      {
        target.WOTIStatusDate = null;
      }

      return result;
    }

    protected static bool AutoSetCompleted(WOTaskItem target, RuleArgs e)
    {
      bool result = true;
      // The check runs on the client, and on the server only when TaskNo has a value.
      if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client || target.TaskNo.HasValue)
      {
        // if we are not dealing with the other require quantity
        if (string.IsNullOrEmpty(target.TaskActionCode) && string.IsNullOrEmpty(target.ActualActionCode))
        {
          // Completion follows the status date only when both action codes are empty. For example,
          // clearing the date then sets WOTIComplete to false. When either code is present,
          // completion is left as it is.
          target.WOTIComplete = target.WOTIStatusDate.HasValue;
        }
      }
      return result;
    }

    protected static bool ActionCodeRequired(WOTaskItem target, RuleArgs e)
    {
      bool result = true;
      // The guard is the same as in AutoSetCompleted.
      if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client || target.TaskNo.HasValue)
      {
        // if we are not dealing with the other require quantity
        if (string.IsNullOrEmpty(target.TaskActionCode) && string.IsNullOrEmpty(target.ActualActionCode))
        {
          // Inside this branch TaskActionCode is empty, so StringRequired fails under the
          // TaskActionCode property name. The rule therefore breaks exactly when both codes are
          // empty.
          result = CommonRules.StringRequired(target, e);
        }
      }
      return result;
    }

    #endregion

    #region IActiveRecord (early binding)

    bool IActiveRecord.IsActiveRecord
    {
      get
      {
        // The item counts as active until it is marked complete.
        return !WOTIComplete;
      }
    }
    #endregion

    #region Fields

    private int _wOTaskItemNo;
    private int? _wOTaskNo;
    private int? _wONo;
    private int? _taskItemNo;
    private string _itemNumber;
    private int? _taskQuantity;
    private string _taskActionCode;
    private int? _actualQuantity;
    private string _actualActionCode;
    private DateTime? _wOTIStatusDate;
    private bool _wOTIComplete;
    /// <summary>
    /// _description1 and _taskNo have no public setters. They are filled through the mapper
    /// indexer, and _description1 is also filled by OnItemNumberChanged.
    /// </summary>
    private string _description1;
    private int? _taskNo;

    #endregion

    #region Properties

    [DataObjectField(true, true)]
    [ReadOnly(true)]
    [DisplayColumnAttribute("No.", 9)]
    public int WOTaskItemNo
    {
      get { return _wOTaskItemNo; }
      // The key is settable only from inside this assembly.
      internal set
      {
        if (_wOTaskItemNo != value)
        {
          OnPropertyChanging("WOTaskItemNo", _wOTaskItemNo, "_wOTaskItemNo");
          _wOTaskItemNo = value;
          OnPropertyChanged("WOTaskItemNo");
        }
      }
    }

    public int? WOTaskNo
    {
      get { return _wOTaskNo; }
      set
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

    public int? TaskItemNo
    {
      get { return _taskItemNo; }
      set
      {
        if (_taskItemNo != value)
        {
          OnPropertyChanging("TaskItemNo", _taskItemNo, "_taskItemNo");
          _taskItemNo = value;
          OnPropertyChanged("TaskItemNo");
        }
      }
    }

    [DisplayColumnAttribute("Item", 2)]
    public string ItemNumber
    {
      get { return _itemNumber; }
      set
      {
        if (_itemNumber != value)
        {
          OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
          _itemNumber = value;
          OnPropertyChanged("ItemNumber");
          // The description reload runs after the change notification, so it reads the new item
          // number.
          OnItemNumberChanged();
        }
      }
    }

    [DisplayColumnAttribute("Req Quantity", 4)]
    public int? TaskQuantity
    {
      get { return _taskQuantity; }
      set
      {
        if (_taskQuantity != value)
        {
          OnPropertyChanging("TaskQuantity", _taskQuantity, "_taskQuantity");
          _taskQuantity = value;
          OnPropertyChanged("TaskQuantity");
        }
      }
    }

    [DisplayColumnAttribute("Req Action", 6)]
    public string TaskActionCode
    {
      get { return _taskActionCode; }
      set
      {
        if (_taskActionCode != value)
        {
          OnPropertyChanging("TaskActionCode", _taskActionCode, "_taskActionCode");
          _taskActionCode = value;
          OnPropertyChanged("TaskActionCode");
        }
      }
    }

    [DisplayColumnAttribute("Quantity", 5)]
    public int? ActualQuantity
    {
      get { return _actualQuantity; }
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

    [DisplayColumnAttribute("Act. Action", 7)]
    public string ActualActionCode
    {
      get { return _actualActionCode; }
      set
      {
        if (_actualActionCode != value)
        {
          OnPropertyChanging("ActualActionCode", _actualActionCode, "_actualActionCode");
          _actualActionCode = value;
          OnPropertyChanged("ActualActionCode");
        }
      }
    }

    [DisplayColumnAttribute("Date", 8)]
    public DateTime? WOTIStatusDate
    {
      get { return _wOTIStatusDate; }
      set
      {
        if (_wOTIStatusDate != value)
        {
          OnPropertyChanging("WOTIStatusDate", _wOTIStatusDate, "_wOTIStatusDate");
          _wOTIStatusDate = value;
          // The stored value goes to Utilities.StripMilliseconds by ref after the inequality check
          // has compared the value as passed in, so the kept value can differ from the argument.
          Utilities.StripMilliseconds(ref _wOTIStatusDate);
          OnPropertyChanged("WOTIStatusDate");
        }
      }
    }

    [DisplayColumnAttribute("Complete", 0)]
    public bool WOTIComplete
    {
      get { return _wOTIComplete; }
      set
      {
        if (_wOTIComplete != value)
        {
          OnPropertyChanging("WOTIComplete", _wOTIComplete, "_wOTIComplete");
          _wOTIComplete = value;
          OnPropertyChanged("WOTIComplete");
        }
      }
    }

    [DisplayColumnAttribute("Description", 3)]
    public string Description1
    {
      // It is read-only to callers and is changed only by OnItemNumberChanged or the mapper.
      get { return _description1; }
    }

    [DisplayColumnAttribute("Task ID", 1)]
    public int? TaskNo
    {
      // It is read-only to callers and is filled only through the mapper indexer.
      get { return _taskNo; }
    }

    #endregion

    #region Constructors

    protected WOTaskItem()
    {
    }

    public WOTaskItem(bool startTracking) : base(startTracking)
    {
    }

    #endregion

    #region Persistence

    public override object GetPrimaryKeyValue()
    {
      return _wOTaskItemNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_wOTaskItemNo";
    }

    /// <summary>
    /// Keys are private field names, not property names. Names not listed in the switch go to the
    /// base helper methods instead of throwing here.
    /// </summary>
    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_wOTaskItemNo": return _wOTaskItemNo;
          case "_wOTaskNo": return _wOTaskNo;
          case "_wONo": return _wONo;
          case "_taskItemNo": return _taskItemNo;
          case "_itemNumber": return _itemNumber;
          case "_taskQuantity": return _taskQuantity;
          case "_taskActionCode": return _taskActionCode;
          case "_actualQuantity": return _actualQuantity;
          case "_actualActionCode": return _actualActionCode;
          case "_wOTIStatusDate": return _wOTIStatusDate;
          case "_wOTIComplete": return _wOTIComplete;
          case "_description1": return _description1;
          case "_taskNo": return _taskNo;
          default:
            return IObjectHelperUnknownGet(memberName);
        }
      }
      set
      {
        // While loading, null values are skipped so the fields keep their current values. This
        // avoids unboxing null into the non-nullable _wOTaskItemNo and _wOTIComplete.
        if (value == null && IsLoading)
        {
          return;
        }
        switch (memberName)
        {
          case "_wOTaskItemNo": _wOTaskItemNo = (int)value; break;
          case "_wOTaskNo": _wOTaskNo = (int?)value; break;
          case "_wONo": _wONo = (int?)value; break;
          case "_taskItemNo": _taskItemNo = (int?)value; break;
          case "_itemNumber": _itemNumber = (string)value; break;
          case "_taskQuantity": _taskQuantity = (int?)value; break;
          case "_taskActionCode": _taskActionCode = (string)value; break;
          case "_actualQuantity": _actualQuantity = (int?)value; break;
          case "_actualActionCode": _actualActionCode = (string)value; break;
          case "_wOTIStatusDate": _wOTIStatusDate = (DateTime?)value; break;
          case "_wOTIComplete": _wOTIComplete = (bool)value; break;
          case "_description1": _description1 = (string)value; break;
          case "_taskNo": _taskNo = (int?)value; break;
          default:
            IObjectHelperUnknownSet(memberName, value);
            break;
        }
      }
    }

    /// <summary>
    /// Ordering uses only the primary key, so two unsaved rows that both have key 0 compare as
    /// equal.
    /// </summary>
    public int CompareTo(WOTaskItem other)
    {
      if (_wOTaskItemNo == other._wOTaskItemNo)
      {
        return 0;
      }
      return (_wOTaskItemNo > other._wOTaskItemNo) ? 1 : -1;
    }

    #endregion
  }
}
