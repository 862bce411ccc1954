/*
 * Defines a labor line on a work order, one worker's time on one order, whose fields are read and
 * written by the OR mapper through a string-keyed indexer that works on the backing fields
 * directly. Public setters raise change events and then run hooks that keep related values in
 * step. Start, end and duration recompute one another, and employee, task and craft changes pick a
 * craft code and an hourly rate. Validation rules recompute the stored cost whenever rate, pay
 * type, duration or override change, and they query the database to reject a start time while the
 * same employee has an open labor record on another work order.
 */
using System;
using Csla.WORMapper;
using Csla.Validation;
using System.ComponentModel;
using System.Linq;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Properties;


namespace ValviVik.CribMaster.Data
{
   /// <summary>
   /// Add, delete and edit need the labor permission, while view needs only the work-order view
   /// permission.
   /// </summary>
   [Serializable]
   [Permission(PermissionType.Add, "Work Order:Labor")]
   [Permission(PermissionType.Delete, "Work Order:Labor")]
   [Permission(PermissionType.Edit, "Work Order:Labor")]
   [Permission(PermissionType.View, "Work Order:View")]
   [DisplayName("WO Labor Record")]
   [DataObject(true)]
   public class WOLabor : PersistBase<WOLabor>, IUserValuePrefix, Wilson.ORMapper.IObjectHelper, System.IComparable<WOLabor>
   {
      /// <summary>
      /// Stored in WOLaborPayType as a byte. ComputeCost multiplies by 1.5 for Overtime and 2.0 for
      /// Doubletime, and uses the base cost for Regular.
      /// </summary>
      public enum PayTypes : byte
      {
         Regular = 0,
         Overtime = 1,
         Doubletime = 2
      }

      #region Fields

      /// <summary>
      /// Each field below is named after its property with a leading underscore and the first
      /// letter lowered. The mapper indexer, OnPropertyChanging and GetPrimaryKeyMember all use
      /// these exact names, so renaming a field means updating every one of those strings.
      /// </summary>
      private int _wOLaborNo;
      private int? _wONo;
      private int? _wOTaskNo;
      private DateTime? _wOLaborDate;
      private string _wOLaborEmployeeID;
      private string _wOLaborCraftCode;
      private decimal? _wOLaborDuration;
      private decimal? _wOLaborRate;
      private string _wOLaborUser1;
      private string _wOLaborUser2;
      private string _wOLaborUser3;
      private string _wOLaborUser4;
      private string _wOLaborUser5;
      private string _wOLaborUser6;
      private DateTime? _wOLaborStartTime;
      private DateTime? _wOLaborEndTime;
      private decimal? _wOLaborEstDuration;
      private decimal? _wOLaborCost;
      private decimal? _wOLaborCostOvr;
      private byte? _wOLaborPayType;
      private string _wOLaborComment;
      /// <summary>
      /// Has no public setter; only OnEmployeeChanged and the mapper indexer assign it.
      /// </summary>
      private string _wOLaborEmployeeName;

      #endregion Fields
      
      /// <summary>
      /// Pairs the name EmployeeObject with the key property WOLaborEmployeeID; the EmployeeObject
      /// getter passes this and the current ID to GetDependencyProperty to get the related
      /// employee.
      /// </summary>
      private static readonly DependencyPropertyInfo<EMPLOYEE, string> EMPLOYEEObjectProperty =
        (DependencyPropertyInfo<EMPLOYEE, string>)RegisterProperty(
          new DependencyPropertyInfo<EMPLOYEE, string>("EmployeeObject", "WOLaborEmployeeID"));

      /// <summary>
      /// Same pairing for the parent work order, keyed by WONo and used by WOObject.
      /// </summary>
      private static readonly DependencyPropertyInfo<WO, int?> WOObjectProperty =
        (DependencyPropertyInfo<WO, int?>)RegisterProperty(
          new DependencyPropertyInfo<WO, int?>("WOObject", "WONo"));

      /// <summary>
      /// Same pairing for the work-order task, keyed by WOTaskNo and used by WOTaskObject.
      /// </summary>
      private static readonly DependencyPropertyInfo<WOTask, int?> WOTaskObjectProperty =
        (DependencyPropertyInfo<WOTask, int?>)RegisterProperty(
          new DependencyPropertyInfo<WOTask, int?>("WOTaskObject", "WOTaskNo"));

      /// <summary>
      /// Sets defaults through the public setters after base creation, so their change hooks run.
      /// Cost, estimate and rate start at zero, pay type at Regular, and the date at the current
      /// time, which loses its milliseconds in the WOLaborDate setter.
      /// </summary>
      protected override void DataPortal_Create()
      {
        base.DataPortal_Create();
        WOLaborCost = 0.0m;
        WOLaborEstDuration = 0.0m;
        WOLaborRate = 0.0m;
        WOLaborPayType = (byte)PayTypes.Regular;
        WOLaborDate = DateTimeHelper.Now;
    }

      /// <summary>
      /// Builds either a child or a standalone object and copies only the parent's WONo onto it.
      /// The parent must not be null, because its WONo is read without a check.
      /// </summary>
      public static WOLabor Create(WO parent, bool bChild)
      {
         WOLabor newChild = bChild ?
           CreateChild() : Create();
         newChild.WONo = parent.WONo;
         return newChild;
      }

      /// <summary>
      /// Exposes the estimate in decimal hours as a TimeSpan. A null estimate reads back as a zero
      /// TimeSpan, not null, while setting null stores null. For example, an estimate of 1.5 reads
      /// as 1 hour 30 minutes, and setting 45 minutes stores 0.75.
      /// </summary>
      public TimeSpan? EstimatedDurationTimeSpan
      {
         get
         {
            return WOLaborEstDuration == null ? new TimeSpan() : TimeSpan.FromHours((double)WOLaborEstDuration.Value);
         }
         set
         {
            if (!value.HasValue)
            {
               WOLaborEstDuration = null;
            }
            else
            {
               WOLaborEstDuration = (decimal?)value.Value.TotalHours;
            }
         }
      }

      /// <summary>
      /// Same conversion for the actual duration: 2.25 hours reads as 2:15:00, and a null duration
      /// reads back as zero.
      /// </summary>
      public TimeSpan? DurationTimeSpan
      {
         get
         {
            return WOLaborDuration == null ? new TimeSpan() : TimeSpan.FromHours((double)WOLaborDuration.Value);
         }
         set
         {
            if (!value.HasValue)
            {
               WOLaborDuration = null;
            }
            else
            {
               WOLaborDuration = (decimal?)value.Value.TotalHours;
            }
         }
      }

      /// <summary>
      /// A non-null WOLaborCostOvr wins outright, even when it is zero. Otherwise the cost comes
      /// from rate times actual duration with the pay-type multiplier.
      /// </summary>
      private decimal? ComputeCost()
      {
         if (WOLaborCostOvr != null)
            return WOLaborCostOvr;

         return ComputeCost(WOLaborRate, WOLaborDuration);
      }

      /// <summary>
      /// Uses the estimated duration with the same rate and multiplier, and ignores any override.
      /// </summary>
      private decimal? ComputeEstimatedCost()
      {
         return ComputeCost(WOLaborRate, WOLaborEstDuration);
      }

      /// <summary>
      /// Returns null unless both rate and duration are present. For example, a rate of 20 and a
      /// duration of 3 give 60, or 90 when the pay type is Overtime and 120 when it is Doubletime.
      /// </summary>
      private decimal? ComputeCost(decimal? rate, decimal? duration)
      {
         if (rate != null && duration != null)
         {
            decimal cost = 0.0m;
            cost = rate.Value * duration.Value;
            if (IsPayType(PayTypes.Overtime))
            {
               cost = cost * 1.5m;
            }
            else if (IsPayType(PayTypes.Doubletime))
            {
               cost = cost * 2.0m;
            }
            return cost;
         }
         return null;
      }

      /// <summary>
      /// A null pay type counts as 0, so a record with no pay type matches Regular.
      /// </summary>
      public bool IsPayType(PayTypes type)
      {
         return (byte)type == (WOLaborPayType ?? 0);
      }

      /// <summary>
      /// When a start time exists, the end time is moved to start plus duration. For example, a
      /// start of 08:00 and 2.5 hours gives 10:30. Setting the end then runs OnEndTimeChanged,
      /// which works out 2.5 again; that equals the current value, so the duration setter does
      /// nothing and the chain ends. A null duration leaves the end time as it is.
      /// </summary>
      private void OnDurationChanged()
      {
         if (WOLaborDuration != null && WOLaborStartTime != null)
         {
            DateTime start = WOLaborStartTime.Value;
            this.WOLaborEndTime = start.AddHours((double)WOLaborDuration.Value);
         }
        // Raises change notice for the TimeSpan wrapper, which has no setter event of its own.
        this.PropertyHasChanged("DurationTimeSpan");

        // Lets an owning work order found among the ancestors react to the new hours; a standalone
        // record has no such ancestor and skips this.
        WO parent = this.GetAncestor(typeof(WO)) as WO;
        if (parent != null)
        {
          parent.OnWOLaborDurationChanged();
        }
      }

      private void OnEstDurationChanged()
      {
         this.PropertyHasChanged("EstimatedDurationTimeSpan");
      }

      /// <summary>
      /// Both times must be set. For example, 08:00 to 10:30 stores 2.5 hours. An end before the
      /// start gives a negative duration, which the duration minimum-value rule then flags.
      /// </summary>
      private void OnEndTimeChanged()
      {
         if (WOLaborEndTime != null && WOLaborStartTime != null)
         {
            WOLaborDuration = (decimal?)(this.WOLaborEndTime - this.WOLaborStartTime).Value.TotalHours;
         }
      }

      /// <summary>
      /// Mirrors OnEndTimeChanged, so whichever time is set second fills in the duration.
      /// </summary>
      private void OnStartTimeChanged()
      {
         if (WOLaborStartTime != null && WOLaborEndTime != null)
         {
            WOLaborDuration = (decimal?)(this.WOLaborEndTime - this.WOLaborStartTime).Value.TotalHours;
         }
      }

      [Browsable(false)]
      public EMPLOYEE EmployeeObject
      {
         get
         {
            return GetDependencyProperty(EMPLOYEEObjectProperty, WOLaborEmployeeID);
         }
      }

      /// <summary>
      /// Read live from the employee object on each get, unlike WOLaborEmployeeName, which keeps a
      /// copy made when the ID changed.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public string EmployeeName
      {
         get
         {
            if (EmployeeObject != null)
               return EmployeeObject.Name;
            return string.Empty;
         }
      }

      /// <summary>
      /// Picking a craft and rate needs a resolved work order. The work order's craft is used if
      /// the employee holds that craft. Otherwise the employee's first listed craft is used. If
      /// neither applies, the current craft is kept.
      /// </summary>
      private void OnEmployeeChanged()
      {
        if (this.WOObject != null)
        {
          if (this.EmployeeObject != null)
          {
            string newCraft = string.Empty;
            if (!string.IsNullOrEmpty(this.WOObject.WOCraftCode))
            {
              if (this.EmployeeObject.EmployeeCraftList.FirstOrDefault(x => x.CraftCode == this.WOObject.WOCraftCode) != null)
              {
                newCraft = this.WOObject.WOCraftCode;
              }
            }
            if (string.IsNullOrEmpty(newCraft) &&
              this.EmployeeObject.EmployeeCraftList.Count > 0)
            {
              newCraft = this.EmployeeObject.EmployeeCraftList[0].CraftCode;
            }

            if (!string.IsNullOrEmpty(newCraft))
            {
              // This assignment already triggers UpdateLaborRate through OnCraftCodeChanged, but
              // only if the code actually changes. The explicit call below makes sure the rate is
              // refreshed for the new employee even when the craft stays the same.
              WOLaborCraftCode = newCraft;
            }
            UpdateLaborRate();
          }
        }
        // The stored name is set whether or not a work order resolved. It is written to the field
        // directly, so no change notice is raised for WOLaborEmployeeName.
        if (EmployeeObject != null)
         {
            _wOLaborEmployeeName = EmployeeObject.Name;
        }
        else
         {
            _wOLaborEmployeeName = string.Empty;
         }
      }

      /// <summary>
      /// Worked out on each read from rate, estimated duration and pay type; nothing is stored.
      /// </summary>
      public decimal? EstimatedCost
      {
        get
        {
          return ComputeEstimatedCost();
        }
      }

      /// <summary>
      /// Looks the current craft code up in the shared craft cache and returns an empty string when
      /// there is no match.
      /// </summary>
      public string CraftCodeDescription
      {
        get
        {
          CraftCode cf = CraftCode.CraftCodeCache.ReadCache(WOLaborCraftCode);
          if (cf != null)
          {
            return cf.CraftDescription;
          }
          return string.Empty;
        }
      }


      private void OnCraftCodeChanged()
      {
        UpdateLaborRate();
      }

      /// <summary>
      /// The employee's own labor rate has priority. If it is null or no employee resolves, the
      /// craft's hourly rate from the cache is used. If both are missing, the existing rate is left
      /// unchanged instead of cleared.
      /// </summary>
      private void UpdateLaborRate()
      {
        if (EmployeeObject != null)
        {
          decimal? newRate = EmployeeObject.EmployeeLaborRate;
          if (newRate != null)
          {
            WOLaborRate = EmployeeObject.EmployeeLaborRate;
            return;
          }
        }
        { 
          CraftCode cf = CraftCode.CraftCodeCache.ReadCache(WOLaborCraftCode);
          if (cf != null)
          {
            decimal? newRate = cf.CraftHourlyRate;
            if (newRate != null)
            {
              WOLaborRate = cf.CraftHourlyRate;
            }
          }
        }
      }

      [Browsable(false)]
      public WO WOObject
      {
         get
         {
            return GetDependencyProperty(WOObjectProperty, WONo);
         }
      }

      public string WOID
      {
         get
         {
            if (WOObject != null)
               return WOObject.WOID;
            return string.Empty;
         }
      }

      public string WODescription
      {
         get
         {
            if (WOObject != null)
               return WOObject.WODescription;
            return string.Empty;
         }
      }

      [Browsable(false)]
      public WOTask WOTaskObject
      {
         get
         {
            return GetDependencyProperty(WOTaskObjectProperty, WOTaskNo);
         }
      }

      public string TaskDescription
      {
         get
         {
            if (WOTaskObject != null)
               return WOTaskObject.TaskDescription;
            return string.Empty;
         }
      }

      /// <summary>
      /// Copies the task's craft code and estimated duration, but only the ones that are set.
      /// Assigning the craft runs the rate update.
      /// </summary>
      private void OnWOTaskChanged()
      {
         if (WOTaskObject != null)
         {
            if (!string.IsNullOrEmpty(WOTaskObject.TaskCraftCode))
            {
               WOLaborCraftCode = WOTaskObject.TaskCraftCode;
            }
            if (WOTaskObject.TaskEstimatedDuration != null)
            {
               WOLaborEstDuration = WOTaskObject.TaskEstimatedDuration;
            }
         }
      }

      /// <summary>
      /// A fixed prefix returned through the interface, not through the class's public surface.
      /// </summary>
      string IUserValuePrefix.UserValuePrefix
      {
         get { return "WOLabor"; }
      }

    /// <summary>
    /// The NP:RecomputeCost entry does not name a real property. It is a rule key that the
    /// dependent-property lines below tie to rate, pay type, duration and override, so a change to
    /// any of them reruns RecomputeCost and refreshes WOLaborCost. The estimate is not among them
    /// because EstimatedCost is computed on each read.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      // An employee ID and a work-order number are required. The durations, override and rate may
      // be null but, when set, must not be below zero.
      ValidationRules.AddRule(CommonRules.StringRequired, "WOLaborEmployeeID");
      ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<Int32>, "WONo");
      ValidationRules.AddRule(
        CustomRules.NullableMinValue<Decimal>,
        new CommonRules.MinValueRuleArgs<decimal>("WOLaborEstDuration", decimal.Zero));
      ValidationRules.AddRule(
        CustomRules.NullableMinValue<Decimal>,
        new CommonRules.MinValueRuleArgs<decimal>("WOLaborDuration", decimal.Zero));
      ValidationRules.AddRule(
        CustomRules.NullableMinValue<Decimal>,
        new CommonRules.MinValueRuleArgs<decimal>("WOLaborEstDuration", decimal.Zero));
      ValidationRules.AddRule(
        CustomRules.NullableMinValue<Decimal>,
        new CommonRules.MinValueRuleArgs<decimal>("WOLaborCostOvr", decimal.Zero));
      ValidationRules.AddRule(
        CustomRules.NullableMinValue<Decimal>,
        new CommonRules.MinValueRuleArgs<decimal>("WOLaborRate", decimal.Zero));


      ValidationRules.AddRule<WOLabor>(RecomputeCost, "NP:RecomputeCost");
      ValidationRules.AddDependentProperty("WOLaborRate", "NP:RecomputeCost");
      ValidationRules.AddDependentProperty("WOLaborPayType", "NP:RecomputeCost");
      ValidationRules.AddDependentProperty("WOLaborDuration", "NP:RecomputeCost");
      ValidationRules.AddDependentProperty("WOLaborCostOvr", "NP:RecomputeCost");
      // Changing the employee reruns the rules on WOLaborStartTime, so the double-booking check is
      // repeated for the new person.
      ValidationRules.AddDependentProperty("WOLaborEmployeeID", "WOLaborStartTime");
      ValidationRules.AddRule<WOLabor>(CheckDoubleBooking, "WOLaborStartTime");
    }

      /// <summary>
      /// Only runs when a start time is set. The second clause keeps only matches whose work order
      /// has a status outside the four listed numbers. The first match ordered by WOLaborNo makes
      /// the rule fail, and its work-order ID goes into the message.
      /// </summary>
      protected static bool CheckDoubleBooking(WOLabor target, Csla.Validation.RuleArgs e)
      {
         bool bIsValid = true;
         if (target.WOLaborStartTime != null)
         {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            // get a active LaborTime record of the same employee from one of active WO
            filter.AppendFormat("WONo<>{0} AND WOLaborEmployeeID={1} AND WOLaborStartTime IS NOT NULL AND WOLaborEndTime IS NULL ", target.WONo, target.WOLaborEmployeeID);
            filter.AppendFormat("AND EXISTS (SELECT WO.WONo FROM WO WHERE WO.WONo=WOLabor.WONo AND WO.WOStatusNo NOT IN ({0}, {1}, {2}, {3}))", 3, 5, 6, 7);
            WOLabor dbItem = WOLabor.GetFirst(filter.GetFilterString(), "WOLaborNo", filter.Parameters);
            if (dbItem != null)
            {
               e.Description = string.Format(Resource.IDS_LABORDOUBLEBOOKING, dbItem.WOID);
               bIsValid = false;
            }
         }
         return bIsValid;
      }

      /// <summary>
      /// Writes the computed cost as a side effect of validation and always reports valid, so it
      /// never blocks a save.
      /// </summary>
      protected static bool RecomputeCost(WOLabor target, Csla.Validation.RuleArgs e)
      {
         target.WOLaborCost = target.ComputeCost();
         return true;
      }

      #region Properties

      /// <summary>
      /// Primary key, marked read-only; only internal code or the mapper sets it.
      /// </summary>
      [DataObjectField(true, true)]
      [ReadOnly(true)]
      [DisplayColumn("No.", 12)]
      public int WOLaborNo
      {
         get
         {
            return _wOLaborNo;
         }
         internal set
         {
            if (_wOLaborNo != value)
            {
               OnPropertyChanging("WOLaborNo", _wOLaborNo, "_wOLaborNo");
               _wOLaborNo = value;
               OnPropertyChanged("WOLaborNo");
            }
         }
      }

      public int? WONo
      {
         get
         {
            return _wONo;
         }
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

      /// <summary>
      /// Besides change notice, a new task number pulls craft and estimate from the resolved task.
      /// </summary>
      public int? WOTaskNo
      {
         get
         {
            return _wOTaskNo;
         }
         set
         {
            if (_wOTaskNo != value)
            {
               OnPropertyChanging("WOTaskNo", _wOTaskNo, "_wOTaskNo");
               _wOTaskNo = value;
               OnPropertyChanged("WOTaskNo");
               OnWOTaskChanged();
            }
         }
      }

      [DisplayColumn("Date", 0)]
      public DateTime? WOLaborDate
      {
         get
         {
            return _wOLaborDate;
         }
         // The inequality check runs before milliseconds are stripped, so a value that differs
         // only in milliseconds still raises change events even though the stored value may not
         // change.
         set
         {
            if (_wOLaborDate != value)
            {
               OnPropertyChanging("WOLaborDate", _wOLaborDate, "_wOLaborDate");
               _wOLaborDate = value;
               Utilities.StripMilliseconds(ref _wOLaborDate);
               OnPropertyChanged("WOLaborDate");
            }
         }
      }

      [DisplayColumn("Employee", 1)]
      public string WOLaborEmployeeID
      {
         get
         {
            return _wOLaborEmployeeID;
         }
         // After change notice, runs the employee hook, which may set craft, rate and the stored
         // name.
         set
         {
            if (_wOLaborEmployeeID != value)
            {
               OnPropertyChanging("WOLaborEmployeeID", _wOLaborEmployeeID, "_wOLaborEmployeeID");
               _wOLaborEmployeeID = value;
               OnPropertyChanged("WOLaborEmployeeID");
               OnEmployeeChanged();
            }
         }
      }

      [DisplayColumn("Craft", 7)]
      public string WOLaborCraftCode
      {
         get
         {
            return _wOLaborCraftCode;
         }
         // A real change runs UpdateLaborRate, so the rate follows the new craft unless the
         // employee has a rate of their own.
         set
         {
            if (_wOLaborCraftCode != value)
            {
               OnPropertyChanging("WOLaborCraftCode", _wOLaborCraftCode, "_wOLaborCraftCode");
               _wOLaborCraftCode = value;
               OnPropertyChanged("WOLaborCraftCode");
               OnCraftCodeChanged();
            }
         }
      }

      [DisplayColumn("Hours", 5)]
      public decimal? WOLaborDuration
      {
         get
         {
            return _wOLaborDuration;
         }
         // Runs OnDurationChanged after notifying, which can move the end time and notify a parent
         // work order.
         set
         {
            if (_wOLaborDuration != value)
            {
               OnPropertyChanging("WOLaborDuration", _wOLaborDuration, "_wOLaborDuration");
               _wOLaborDuration = value;
               OnPropertyChanged("WOLaborDuration");
               OnDurationChanged();
            }
         }
      }

      [DisplayColumn("Rate", 6)]
      public decimal? WOLaborRate
      {
         get
         {
            return _wOLaborRate;
         }
         // Has no hook of its own; the cost is refreshed through the dependent RecomputeCost rule.
         set
         {
            if (_wOLaborRate != value)
            {
               OnPropertyChanging("WOLaborRate", _wOLaborRate, "_wOLaborRate");
               _wOLaborRate = value;
               OnPropertyChanged("WOLaborRate");
            }
         }
      }

      public string WOLaborUser1
      {
         get
         {
            return _wOLaborUser1;
         }
         set
         {
            if (_wOLaborUser1 != value)
            {
               OnPropertyChanging("WOLaborUser1", _wOLaborUser1, "_wOLaborUser1");
               _wOLaborUser1 = value;
               OnPropertyChanged("WOLaborUser1");
            }
         }
      }

      public string WOLaborUser2
      {
         get
         {
            return _wOLaborUser2;
         }
         set
         {
            if (_wOLaborUser2 != value)
            {
               OnPropertyChanging("WOLaborUser2", _wOLaborUser2, "_wOLaborUser2");
               _wOLaborUser2 = value;
               OnPropertyChanged("WOLaborUser2");
            }
         }
      }

      public string WOLaborUser3
      {
         get
         {
            return _wOLaborUser3;
         }
         set
         {
            if (_wOLaborUser3 != value)
            {
               OnPropertyChanging("WOLaborUser3", _wOLaborUser3, "_wOLaborUser3");
               _wOLaborUser3 = value;
               OnPropertyChanged("WOLaborUser3");
            }
         }
      }

      public string WOLaborUser4
      {
         get
         {
            return _wOLaborUser4;
         }
         set
         {
            if (_wOLaborUser4 != value)
            {
               OnPropertyChanging("WOLaborUser4", _wOLaborUser4, "_wOLaborUser4");
               _wOLaborUser4 = value;
               OnPropertyChanged("WOLaborUser4");
            }
         }
      }

      public string WOLaborUser5
      {
         get
         {
            return _wOLaborUser5;
         }
         set
         {
            if (_wOLaborUser5 != value)
            {
               OnPropertyChanging("WOLaborUser5", _wOLaborUser5, "_wOLaborUser5");
               _wOLaborUser5 = value;
               OnPropertyChanged("WOLaborUser5");
            }
         }
      }

      public string WOLaborUser6
      {
         get
         {
            return _wOLaborUser6;
         }
         set
         {
            if (_wOLaborUser6 != value)
            {
               OnPropertyChanging("WOLaborUser6", _wOLaborUser6, "_wOLaborUser6");
               _wOLaborUser6 = value;
               OnPropertyChanged("WOLaborUser6");
            }
         }
      }

      [DisplayColumn("Start", 10)]
      public DateTime? WOLaborStartTime
      {
         get
         {
            return _wOLaborStartTime;
         }
         // Milliseconds are stripped before notifying, and then the duration is recomputed if an
         // end time exists.
         set
         {
            if (_wOLaborStartTime != value)
            {
               OnPropertyChanging("WOLaborStartTime", _wOLaborStartTime, "_wOLaborStartTime");
               _wOLaborStartTime = value;
               Utilities.StripMilliseconds(ref _wOLaborStartTime);
               OnPropertyChanged("WOLaborStartTime");
               OnStartTimeChanged();
            }
         }
      }

      [DisplayColumn("Finish", 11)]
      public DateTime? WOLaborEndTime
      {
         get
         {
            return _wOLaborEndTime;
         }
         // Milliseconds are stripped before notifying, and then the duration is recomputed if a
         // start time exists.
         set
         {
            if (_wOLaborEndTime != value)
            {
               OnPropertyChanging("WOLaborEndTime", _wOLaborEndTime, "_wOLaborEndTime");
               _wOLaborEndTime = value;
               Utilities.StripMilliseconds(ref _wOLaborEndTime);
               OnPropertyChanged("WOLaborEndTime");
               OnEndTimeChanged();
            }
         }
      }

      [DisplayColumn("Hours (Est.)", 4)]
      public decimal? WOLaborEstDuration
      {
         get
         {
            return _wOLaborEstDuration;
         }
         // Has no hook of its own; the TimeSpan wrapper's change notice comes only from
         // OnEstDurationChanged, which no setter here calls.
         set
         {
            if (_wOLaborEstDuration != value)
            {
               OnPropertyChanging("WOLaborEstDuration", _wOLaborEstDuration, "_wOLaborEstDuration");
               _wOLaborEstDuration = value;
               OnPropertyChanged("WOLaborEstDuration");
            }
         }
      }

      /// <summary>
      /// Read-only to callers. RecomputeCost sets it through the internal setter, and the mapper
      /// sets the field.
      /// </summary>
      [ReadOnly(true)]
      public decimal? WOLaborCost
      {
         get
         {
            return _wOLaborCost;
         }
         internal set
         {
            if (_wOLaborCost != value)
            {
               OnPropertyChanging("WOLaborCost", _wOLaborCost, "_wOLaborCost");
               _wOLaborCost = value;
               OnPropertyChanged("WOLaborCost");
            }
         }
      }

      /// <summary>
      /// When set, it replaces the computed cost, including the pay-type multiplier.
      /// </summary>
      public decimal? WOLaborCostOvr
      {
         get
         {
            return _wOLaborCostOvr;
         }
         set
         {
            if (_wOLaborCostOvr != value)
            {
               OnPropertyChanging("WOLaborCostOvr", _wOLaborCostOvr, "_wOLaborCostOvr");
               _wOLaborCostOvr = value;
               OnPropertyChanged("WOLaborCostOvr");
            }
         }
      }

      public byte? WOLaborPayType
      {
         get
         {
            return _wOLaborPayType;
         }
         set
         {
            if (_wOLaborPayType != value)
            {
               OnPropertyChanging("WOLaborPayType", _wOLaborPayType, "_wOLaborPayType");
               _wOLaborPayType = value;
               OnPropertyChanged("WOLaborPayType");
            }
         }
      }

      public string WOLaborComment
      {
         get
         {
            return _wOLaborComment;
         }
         set
         {
            if (_wOLaborComment != value)
            {
               OnPropertyChanging("WOLaborComment", _wOLaborComment, "_wOLaborComment");
               _wOLaborComment = value;
               OnPropertyChanged("WOLaborComment");
            }
         }
      }

      [DisplayColumn("Name", 3)]
      public string WOLaborEmployeeName
      {
         get
         {
            return _wOLaborEmployeeName;
         }
      }

      #endregion Properties

      /// <summary>
      /// Protected so that outside code goes through the Create factories and DataPortal_Create
      /// defaults.
      /// </summary>
      protected WOLabor() {
    }

      /// <summary>
       /// Creates a new instance without using the factory methods
       /// </summary>
      public WOLabor(bool startTracking) : base(startTracking) {}

      #region Methods

      /// <summary>
      /// Returns the key boxed as an int, with 0 until the key is assigned.
      /// </summary>
      public override object GetPrimaryKeyValue()
      {
         return _wOLaborNo;

      }


      protected override string GetPrimaryKeyMember()
      {
         return "_wOLaborNo";
      }

      #endregion

      #region IObjectHelper Implementation

      /// <summary>
      /// The mapper reads and writes backing fields by name, bypassing the property setters, so no
      /// change events, hooks or millisecond stripping run during a load. An unknown name throws in
      /// both directions.
      /// </summary>
      object Wilson.ORMapper.IObjectHelper.this[string memberName]{
           get{
              switch(memberName){
                 case "_wOLaborNo": return _wOLaborNo;
                 case "_wONo": return _wONo;
                 case "_wOTaskNo": return _wOTaskNo;
                 case "_wOLaborDate": return _wOLaborDate;
                 case "_wOLaborEmployeeID": return _wOLaborEmployeeID;
                 case "_wOLaborCraftCode": return _wOLaborCraftCode;
                 case "_wOLaborDuration": return _wOLaborDuration;
                 case "_wOLaborRate": return _wOLaborRate;
                 case "_wOLaborUser1": return _wOLaborUser1;
                 case "_wOLaborUser2": return _wOLaborUser2;
                 case "_wOLaborUser3": return _wOLaborUser3;
                 case "_wOLaborUser4": return _wOLaborUser4;
                 case "_wOLaborUser5": return _wOLaborUser5;
                 case "_wOLaborUser6": return _wOLaborUser6;
                 case "_wOLaborStartTime": return _wOLaborStartTime;
                 case "_wOLaborEndTime": return _wOLaborEndTime;
                 case "_wOLaborEstDuration": return _wOLaborEstDuration;
                 case "_wOLaborCost": return _wOLaborCost;
                 case "_wOLaborCostOvr": return _wOLaborCostOvr;
                 case "_wOLaborPayType": return _wOLaborPayType;
                 case "_wOLaborComment": return _wOLaborComment;
                 case "_wOLaborEmployeeName": return _wOLaborEmployeeName;
                 default: throw new Exception("Mapping: IObjectHelper Get is missing member case "+memberName);
              }
           }
           set{
              // While loading, null values are skipped and the field keeps its current value.
              // Outside loading, a null for _wOLaborNo fails when unboxed to int.
              if(value == null && IsLoading)
                 return;
              switch(memberName){
                 case "_wOLaborNo": _wOLaborNo = (int)value;
                    break;
                 case "_wONo": _wONo = (int?)value;
                    break;
                 case "_wOTaskNo": _wOTaskNo = (int?)value;
                    break;
                 case "_wOLaborDate": _wOLaborDate = (DateTime?)value;
                    break;
                 case "_wOLaborEmployeeID": _wOLaborEmployeeID = (string)value;
                    break;
                 case "_wOLaborCraftCode": _wOLaborCraftCode = (string)value;
                    break;
                 case "_wOLaborDuration": _wOLaborDuration = (decimal?)value;
                    break;
                 case "_wOLaborRate": _wOLaborRate = (decimal?)value;
                    break;
                 case "_wOLaborUser1": _wOLaborUser1 = (string)value;
                    break;
                 case "_wOLaborUser2": _wOLaborUser2 = (string)value;
                    break;
                 case "_wOLaborUser3": _wOLaborUser3 = (string)value;
                    break;
                 case "_wOLaborUser4": _wOLaborUser4 = (string)value;
                    break;
                 case "_wOLaborUser5": _wOLaborUser5 = (string)value;
                    break;
                 case "_wOLaborUser6": _wOLaborUser6 = (string)value;
                    break;
                 case "_wOLaborStartTime": _wOLaborStartTime = (DateTime?)value;
                    break;
                 case "_wOLaborEndTime": _wOLaborEndTime = (DateTime?)value;
                    break;
                 case "_wOLaborEstDuration": _wOLaborEstDuration = (decimal?)value;
                    break;
                 case "_wOLaborCost": _wOLaborCost = (decimal?)value;
                    break;
                 case "_wOLaborCostOvr": _wOLaborCostOvr = (decimal?)value;
                    break;
                 case "_wOLaborPayType": _wOLaborPayType = (byte?)value;
                    break;
                 case "_wOLaborComment": _wOLaborComment = (string)value;
                    break;
                 case "_wOLaborEmployeeName": _wOLaborEmployeeName = (string)value;
                    break;
                 default: throw new Exception("Mapping: IObjectHelper Set is missing member case "+memberName);
              }
           }
        }

      #endregion

      #region IComparable<WOLabor> Members

      /// <summary>
      /// Orders by WOLaborNo ascending and reads other without a null check.
      /// </summary>
      public int CompareTo(WOLabor other)
        {
          return _wOLaborNo == other._wOLaborNo ? 0 :
            _wOLaborNo > other._wOLaborNo ? 1 : -1; 
        }

      #endregion
   }

}
