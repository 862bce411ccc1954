/*
 * EmployeeSite links an employee to a site with site and crib access options, keyed by the integer
 * _employeeSiteNo. On creation, site access defaults to secondary and the rules run. Validation
 * keeps site access within 0 to 2. In legacy compatible mode, it rejects primary or deny on new or
 * changed rows unless the deferred delete flag is set. When the AuditEmployeeSecurity option is on
 * and an audit user id exists, saves and deletes insert SecAuditHistory rows through the same
 * transaction: removal records for replaced values first, then an add record for the current ones.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Csla;
using Csla.Core;
using Csla.DataPortalClient;
using Wilson.ORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using Csla.Validation;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
  [System.Serializable]
  [System.ComponentModel.DataObject(true)]
  public class EmployeeSite : PersistBase<EmployeeSite>, IDeferredDelete, IObjectHelper, IComparable<EmployeeSite>  
  {
    /// <summary>
    /// DeferredDelete is a registered managed property, not a mapped field, so the IObjectHelper
    /// indexer does not include it.
    /// </summary>
    private static PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("DeferredDelete"));

    private int _employeeSiteNo;
    private string _employeeID;
    private string _siteID;
    private byte? _siteAccessOption;
    private byte? _cribAccessOption;

    #region Business Methods
    /// <summary>
    /// These are the allowed SiteAccessOption values; the min and max rules limit it to ACCESS_DENY
    /// through ACCESS_SECONDARY.
    /// </summary>
    public const byte ACCESS_DENY = 0;
    public const byte ACCESS_PRIMARY = 1;
    public const byte ACCESS_SECONDARY = 2;
    /// <summary>
    /// Written as SecAuditType by SaveAuditData: 11 for an add record, 12 for a removal record.
    /// </summary>
    private const byte AUDIT_SITEACCESS_ADD = 11;
    private const byte AUDIT_SITEACCESS_REMOVE = 12;

    [RunLocal]
    protected override void DataPortal_Create()
    {
      // Assigns the field directly, so no change events fire. CheckRules then validates the new
      // object with this default in place.
      _siteAccessOption = ACCESS_SECONDARY;
      ValidationRules.CheckRules();
    }

    public bool DeferredDelete { get { return GetProperty<bool>(DeferredDeleteProperty); } set { SetProperty<bool>(DeferredDeleteProperty, value); } }

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<byte>, "SiteAccessOption");
      ValidationRules.AddRule(CustomRules.NullableMinValue<byte>, new CommonRules.MinValueRuleArgs<byte>("SiteAccessOption", ACCESS_DENY));
      ValidationRules.AddRule(CustomRules.NullableMaxValue<byte>, new CommonRules.MaxValueRuleArgs<byte>("SiteAccessOption", ACCESS_SECONDARY));
      ValidationRules.AddRule<EmployeeSite>(CompatibleAccess, "SiteAccessOption");
      // Changing DeferredDelete re-runs the SiteAccessOption rules, so setting the flag can clear
      // a CompatibleAccess failure.
      ValidationRules.AddDependentProperty("DeferredDelete", "SiteAccessOption");
    }

    /// <summary>
    /// Fails only when four conditions hold: access is primary (1) or deny (0), DeferredDelete is
    /// false, the row is new or its access field is dirty, and legacy compatibility is on. Example:
    /// a new row set to 1 in legacy mode fails with "Primary" in the message. Secondary (2) or null
    /// always passes.
    /// </summary>
    protected static bool CompatibleAccess(EmployeeSite target, RuleArgs e)
    {
      bool result = true;
      if ((target.SiteAccessOption == (byte?)EmployeeSite.ACCESS_PRIMARY) ||
        (target.SiteAccessOption == (byte?)EmployeeSite.ACCESS_DENY))
      {
        if (!target.DeferredDelete) // this rule gets invoked when delete is invoked (CSLA Trac 265)
        {
          // An existing row whose access option is unchanged passes even when that option is
          // primary or deny.
          if (target.IsNew || target.IsDirtyField("_siteAccessOption"))
          {
            if (GlobalSettingsCache.IsLegacyCompatible)
            {
              e.Description = String.Format(Resource.IDS_MSG_INCOMPATIBLESITEACCESS, target.SiteAccessOption == EmployeeSite.ACCESS_PRIMARY ? "Primary" : "None");
              result = false;
            }
          }
        }
      }
      return result;
    }

    protected override void OnSelfSaved(TransactionContext transaction)
    {
      // The option defaults to false when it is not set, in which case no audit rows are written.
      if (GlobalSettingsCache.Get("Options", "AuditEmployeeSecurity", false))
      {
        if (!String.IsNullOrEmpty(EMPLOYEE.GetAuditUserId()))
        {
          // New rows skip the removal records and get only the add record below.
          if (!IsNew)
          {
            object value;
            // A changed site writes a removal record for the site value that IsDirtyField returns.
            // It uses the access value that IsDirtyField returns if access changed too, otherwise
            // the current access option.
            if (IsDirtyField("_siteID", out value))
            {
              object aValue;

              if (IsDirtyField("_siteAccessOption", out aValue))
                SaveAuditData(transaction, AUDIT_SITEACCESS_REMOVE, (byte?)aValue, (string)value);
              else
                SaveAuditData(transaction, AUDIT_SITEACCESS_REMOVE, SiteAccessOption, (string)value);
            }
            else if (IsDirtyField("_siteAccessOption", out value))
            {
              // Only access changed here, so the removal record pairs the returned access value
              // with the current site.
              SaveAuditData(transaction, AUDIT_SITEACCESS_REMOVE, (byte?)value, SiteID);
            }
          }

          // Always follows any removal record. Example: an existing row whose access moved from 2
          // to 1 writes type 12 first, then type 11 with access 1.
          SaveAuditData(transaction, AUDIT_SITEACCESS_ADD, SiteAccessOption, SiteID);
        }
      }
    }
    protected override void OnDeleted(TransactionContext transaction)
    {
      // The base handling runs before the removal record is written.
      base.OnDeleted(transaction);

      if (GlobalSettingsCache.Get("Options", "AuditEmployeeSecurity", false))
      {
        if (!String.IsNullOrEmpty(EMPLOYEE.GetAuditUserId()))
        {
          SaveAuditData(transaction, AUDIT_SITEACCESS_REMOVE, SiteAccessOption, SiteID);
        }
      }
    }

    private void SaveAuditData(TransactionContext transaction, int AuditType, byte? siteAccessOption, string siteID)
    {
      // The values are passed as separate arguments to ExecuteCommand's placeholders. A null
      // access option is written as ACCESS_DENY (0), and the audit date comes from
      // DateTimeHelper.Now.
      transaction.ExecuteCommand("INSERT INTO SecAuditHistory(SiteID, EmployeeId, SecAuditType, SecAuditUID, SecAuditDate, SecScopeType) VALUES({0}, {1}, {2}, {3}, {4}, {5})",
        siteID,
        EmployeeID,
        AuditType,
        EMPLOYEE.GetAuditUserId(),
        DateTimeHelper.Now,
        siteAccessOption ?? ACCESS_DENY);
    }
    #endregion
    #region DataPortal
    #endregion
    #region Database Members
	  [System.ComponentModel.DataObjectField(true, true)]
	  public int EmployeeSiteNo 
    { 
      get 
      { 
        return _employeeSiteNo; 
      } 
      set 
      { 
        if ( _employeeSiteNo != value)
        {
          OnPropertyChanging("EmployeeSiteNo",  _employeeSiteNo, "_employeeSiteNo");
          _employeeSiteNo = value;
          OnPropertyChanged("EmployeeSiteNo");
        }
      } 
    }
      
    public string EmployeeID 
    { 
      get 
      { 
        return _employeeID; 
      } 
      set 
      { 
        if ( _employeeID != value)
        {
          OnPropertyChanging("EmployeeID",  _employeeID, "_employeeID");
          _employeeID = value;
          OnPropertyChanged("EmployeeID");
        }
      } 
    }
      
    public string SiteID 
    { 
      get 
      { 
        return _siteID; 
      } 
      set 
      { 
        if ( _siteID != value)
        {
          OnPropertyChanging("SiteID",  _siteID, "_siteID");
          _siteID = value;
          OnPropertyChanged("SiteID");
        }
      } 
    }
      
    public byte? SiteAccessOption 
    { 
      get 
      { 
        return _siteAccessOption; 
      } 
      set 
      { 
        if ( _siteAccessOption != value)
        {
          OnPropertyChanging("SiteAccessOption",  _siteAccessOption, "_siteAccessOption");
          _siteAccessOption = value;
          OnPropertyChanged("SiteAccessOption");
        }
      } 
    }
      
    public byte? CribAccessOption 
    { 
      get 
      { 
        return _cribAccessOption; 
      } 
      set 
      { 
        if ( _cribAccessOption != value)
        {
          OnPropertyChanging("CribAccessOption",  _cribAccessOption, "_cribAccessOption");
          _cribAccessOption = value;
          OnPropertyChanged("CribAccessOption");
        }
      } 
    }
    #endregion 
    #region Constructors
    protected EmployeeSite()  { /* require use of factory methods */ }
    public EmployeeSite(bool startTracking) : base(startTracking) { } 
    #endregion
    #region Business Methods
    public override object GetPrimaryKeyValue() 
    {
            return _employeeSiteNo; 
    }

         protected override string GetPrimaryKeyMember()
        {
            return "_employeeSiteNo";
        }
    #endregion 
    #region IObjectHelper Members
    object Wilson.ORMapper.IObjectHelper.this[string memberName]
    {
        get
        {
            switch (memberName)
            {
                case "_employeeSiteNo":
                    return _employeeSiteNo;
                case "_employeeID":
                    return _employeeID;
                case "_siteID":
                    return _siteID;
                case "_siteAccessOption":
                    return _siteAccessOption;
                case "_cribAccessOption":
                    return _cribAccessOption;
                default:
                    throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
            }
        }
        set
        {
            // A null while loading is skipped, so nullable access options keep their current
            // values.
            if (value == null && IsLoading)
                return;

            switch (memberName)
            {
                case "_employeeSiteNo":
                    _employeeSiteNo = (int)value;
                    break;
                case "_employeeID":
                    _employeeID = (string)value;
                    break;
                case "_siteID":
                    _siteID = (string)value;
                    break;
                case "_siteAccessOption":
                    _siteAccessOption = (byte?)value;
                    break;
                case "_cribAccessOption":
                    _cribAccessOption = (byte?)value;
                    break;
                default:
                    throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
            }
        }
    }
    #endregion
    #region IComparable<EmployeeSite> Members

    /// <summary>
    /// Orders by _employeeSiteNo only; other must be non-null because its field is read directly.
    /// </summary>
    public int CompareTo(EmployeeSite other)
    {
        int retVal = 0;

        if (this._employeeSiteNo == other._employeeSiteNo)
            retVal = 0;
        else if (this._employeeSiteNo > other._employeeSiteNo)
            retVal = 1;
        else
            retVal = -1;

        return retVal;
    }

    #endregion

  }
}
