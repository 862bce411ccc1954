/*
 * Represents one cycle count class record: an integer number, a text ID, a description, comments,
 * and add/update date and user stamps. Public setters raise change notifications only when the
 * value actually differs. The mapper reads and writes the backing fields by name through the
 * IObjectHelper indexer, and GetPrimaryKeyMember hands it the key field's name. A lazily built
 * static cache keyed by Int32 is shared by all instances and dropped by OnDatabaseReset. Integrity
 * rules say how dependent tables are treated when a record is removed, and ordering compares only
 * the numbers.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using Csla;
using Csla.Serialization;
using Csla.Validation;
using Csla.Reflection;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
  ///<summary>
  /// Conversion of table CYCLECOUNTCLASS
  ///</summary>
  [Serializable()]
  [Csla.WORMapper.Util.DatabaseResetAttribute("OnDatabaseReset", "Base")]
  [DataObject(true)]
  public class CycleCountClass : PersistBase<CycleCountClass>, INameValueBase<Int32, CycleCountClass>, Wilson.ORMapper.IObjectHelper, IComparable<CycleCountClass>
  {

    #region Business Methods


    /// <summary>
    /// Shared by all instances. It stays null until Cache is first read, and OnDatabaseReset sets
    /// it back to null.
    /// </summary>
    [NotUndoable()]
    private static Csla.WORMapper.Util.ObjectCache<CycleCountClass, Int32> _classCache = null;
    /// <summary>
    /// Builds a new object from CloneForCreate(false) on the source, then blanks Comments,
    /// Description and CycleCountClassID. The copy therefore carries none of the source's text. The
    /// ID becomes an empty string, not null. Assigning through the properties raises change
    /// notifications.
    /// </summary>
    public static CycleCountClass Create (CycleCountClass from)
    {
        CycleCountClass createdObject = from.CloneForCreate (false);
        createdObject.Comments = "";
        createdObject.Description = "";
        createdObject.CycleCountClassID = "";
        return createdObject;
	}
    

    /// <summary>
    /// The DatabaseResetAttribute on the class names this method. The database key is not used.
    /// Clearing the field makes the next Cache read build a fresh cache, so entries loaded from the
    /// earlier database are not served.
    /// </summary>
    public static void OnDatabaseReset(string databaseKey)
    {
      _classCache = null;
    }

    /// <summary>
    /// On first access, or after a reset, a new cache is created and AutoLoad is switched on before
    /// it is returned.
    /// </summary>
    public static Csla.WORMapper.Util.ObjectCache<CycleCountClass, Int32> Cache
    {
      get
      {
        if (_classCache == null)
        {
          _classCache = new Csla.WORMapper.Util.ObjectCache<CycleCountClass, Int32>();
          _classCache.AutoLoad = true;
        }
        return _classCache;
        }
    }

        
        /// <summary>
        /// Each call names a dependent table, the column in it that holds this class's number, and
        /// what happens on removal. CycleCountSettings references are set to null and Trans rows
        /// are removed in cascade. Inventry and Station rows block removal while they refer to the
        /// record; Station uses its OvrCycleCountClassNo column.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
        IMPLEMENT_RELATEDTABLEEX("CycleCountSettings","CycleCountClassNo",Csla.WORMapper.Util.IntegrityRule.SetToNull);
        IMPLEMENT_RELATEDTABLEEX("Trans","CycleCountClassNo",Csla.WORMapper.Util.IntegrityRule.RemoveCascade);
        IMPLEMENT_RELATEDTABLEEX("Inventry","CycleCountClassNo",Csla.WORMapper.Util.IntegrityRule.PreventRemoveIfRelated);
        IMPLEMENT_RELATEDTABLEEX("Station","OvrCycleCountClassNo",Csla.WORMapper.Util.IntegrityRule.PreventRemoveIfRelated);
        // The second argument holds a column name, then after a newline a condition on TableName.
        // The two flags are combined with bitwise OR, so both apply.
        IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='CYCLECOUNTCLASS'", Csla.WORMapper.Util.IntegrityRule.Ignore | Csla.WORMapper.Util.IntegrityRule.StringKey);
        }
        
        protected override void AddReferentialIntegrityRules()
        {
          AddClassReferentialIntegrityRules ();            
        }
    /// <summary>
    /// Base rules are registered first, then UniqueName is attached to CycleCountClassID.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      
			ValidationRules.AddRule<CycleCountClass>(UniqueName, "CycleCountClassID");

        }

    /// <summary>
    /// The pair uses the number as its key and the object itself as its value, matching
    /// INameValueBase&lt;Int32, CycleCountClass&gt;.
    /// </summary>
    public Csla.NameValueListBase<Int32, CycleCountClass>.NameValuePair ToNameValuePair()
    {
      return new Csla.NameValueListBase<Int32, CycleCountClass>.NameValuePair(_cycleCountClassNo, this);
    }
    #endregion


    #region Validation

    #endregion

    #region Data Properties
    /// <summary>
    /// Primary key field. DataObjectField(true, true) marks it as key and identity for data-bound
    /// designers. Its setter is internal, so only code in this assembly can change it.
    /// </summary>
    private Int32 _cycleCountClassNo;
    /// <summary>
    /// No.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    [System.ComponentModel.ReadOnly(true)]
    [DisplayColumn("No.", 3)]
    public Int32 CycleCountClassNo
    {
      get { return _cycleCountClassNo; }
      // Assigning the current value again does nothing, so no change event fires.
      // OnPropertyChanging receives the old value and the backing field's name.
      internal set
      {
        if (_cycleCountClassNo != value)
        {
          OnPropertyChanging("CycleCountClassNo", _cycleCountClassNo, "_cycleCountClassNo");
          _cycleCountClassNo = value;
          PropertyHasChanged("CycleCountClassNo");
        }
      }
    }

    private string _cycleCountClassID;
    /// <summary>
    /// Class
    /// </summary>
    [DisplayColumn("Class", 0)]
    public string CycleCountClassID
    {
      get { return _cycleCountClassID; }
      set
      {
        if (_cycleCountClassID != value)
        {
          OnPropertyChanging("CycleCountClassID", _cycleCountClassID, "_cycleCountClassID");
          _cycleCountClassID = value;
          PropertyHasChanged("CycleCountClassID");
          }
      }
    }

    private string _description;
    /// <summary>
    /// Description
    /// </summary>
    [DisplayColumn("Description", 1)]
    public string Description
    {
      get { return _description; }
      set
      {
        if (_description != value)
        {
          OnPropertyChanging("Description", _description, "_description");
          _description = value;
          PropertyHasChanged("Description");
          }
      }
    }

    private string _comments;
    /// <summary>
    /// Comments
    /// </summary>
    [DisplayColumn("Comments", 2)]
    public string Comments
    {
      get { return _comments; }
      set
      {
        if (_comments != value)
        {
          OnPropertyChanging("Comments", _comments, "_comments");
          _comments = value;
          PropertyHasChanged("Comments");
          }
      }
    }


    /// <summary>
    /// The setter applies StripMilliseconds to the field after assigning it. The inequality check
    /// therefore compares the incoming value before stripping.
    /// </summary>
    private DateTime? _cyclecountclassAdddate;
    /// <summary>
    /// CYCLECOUNTCLASSADDDATE
    /// </summary>
    [ReadOnly(true)]
    public DateTime? CyclecountclassAdddate
    {
      get { return _cyclecountclassAdddate; }
      internal set
      {
        if (_cyclecountclassAdddate != value)
        {
          OnPropertyChanging("CyclecountclassAdddate", _cyclecountclassAdddate, "_cyclecountclassAdddate");
          _cyclecountclassAdddate = value;
          Utilities.StripMilliseconds(ref _cyclecountclassAdddate);
          PropertyHasChanged("CyclecountclassAdddate");
          }
      }
    }

    private string _cyclecountclassAdduid;
    /// <summary>
    /// CYCLECOUNTCLASSADDUID
    /// </summary>
    [ReadOnly(true)]
    public string CyclecountclassAdduid
    {
      get { return _cyclecountclassAdduid; }
      internal set
      {
        if (_cyclecountclassAdduid != value)
        {
          OnPropertyChanging("CyclecountclassAdduid", _cyclecountclassAdduid, "_cyclecountclassAdduid");
          _cyclecountclassAdduid = value;
          PropertyHasChanged("CyclecountclassAdduid");
          }
      }
    }

    /// <summary>
    /// Same pattern as the add date: the field is compared, assigned, then passed to
    /// StripMilliseconds.
    /// </summary>
    private DateTime? _cyclecountclassUpdatedate;
    /// <summary>
    /// CYCLECOUNTCLASSUPDATEDATE
    /// </summary>
    [ReadOnly(true)]
    public DateTime? CyclecountclassUpdatedate
    {
      get { return _cyclecountclassUpdatedate; }
      internal set
      {
        if (_cyclecountclassUpdatedate != value)
        {
          OnPropertyChanging("CyclecountclassUpdatedate", _cyclecountclassUpdatedate, "_cyclecountclassUpdatedate");
          _cyclecountclassUpdatedate = value;
          Utilities.StripMilliseconds(ref _cyclecountclassUpdatedate);
          PropertyHasChanged("CyclecountclassUpdatedate");
          }
      }
    }

    private string _cyclecountclassUpdateuid;
    /// <summary>
    /// CYCLECOUNTCLASSUPDATEUID
    /// </summary>
    [ReadOnly(true)]
    public string CyclecountclassUpdateuid
    {
      get { return _cyclecountclassUpdateuid; }
      internal set
      {
        if (_cyclecountclassUpdateuid != value)
        {
          OnPropertyChanging("CyclecountclassUpdateuid", _cyclecountclassUpdateuid, "_cyclecountclassUpdateuid");
          _cyclecountclassUpdateuid = value;
          PropertyHasChanged("CyclecountclassUpdateuid");
          }
      }
    }

    
  /// <summary>
  /// Returns the text ID. This can be null on an object that was neither loaded nor made through
  /// Create.
  /// </summary>
  public override string ToString()
  {
     return _cycleCountClassID;
  }
  #endregion
  
  #region Factory Methods
  /// <summary>
  /// Keeps outside code from constructing an instance without a tracking choice.
  /// </summary>
  protected CycleCountClass()
  { /* require use of factory methods */ }
  
  /// <summary>
  /// Passes startTracking straight to the base constructor.
  /// </summary>
  public CycleCountClass(bool startTracking) : base(startTracking)
  {
   //  This is to comply with ITrackStatus
  }
  #endregion

  #region CSLA interface.

  /// <summary>
  /// Returns the key as a boxed Int32.
  /// </summary>
  public override object GetPrimaryKeyValue()
  {
    return _cycleCountClassNo;
  }

  /// <summary>
  /// This string must match a case in the IObjectHelper indexer, or mapper access throws.
  /// </summary>
  protected override string GetPrimaryKeyMember()
  {
    return "_cycleCountClassNo";
  }

  #endregion

  #region IObjectHelper

    /// <summary>
    /// The mapper's name-based access to the backing fields. The getter returns boxed values, and
    /// the nullable dates return null when unset.
    /// </summary>
    object Wilson.ORMapper.IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
        case "_cycleCountClassNo": return _cycleCountClassNo;
        case "_cycleCountClassID": return _cycleCountClassID;
        case "_description": return _description;
        case "_comments": return _comments;
        case "_cyclecountclassAdddate": return _cyclecountclassAdddate;
        case "_cyclecountclassAdduid": return _cyclecountclassAdduid;
        case "_cyclecountclassUpdatedate": return _cyclecountclassUpdatedate;
        case "_cyclecountclassUpdateuid": return _cyclecountclassUpdateuid;
        // An unknown name throws instead of returning null, so a mapping mismatch shows up at
        // once.
        default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
        }
      }
      set
      {
      // While loading, a null value leaves the field unchanged. Outside loading, a null for
      // _cycleCountClassNo would fail the unboxing cast, while nulls for string or DateTime?
      // fields cast fine.
      if ((value == null) && IsLoading)
      {
          // This is a temporary hack to allow corrupted 
          // null values to not crash IObjectHelper.
          // Similar code added to PersistBase: 
          // GTFMS-3665
        return;
      }
        // Fields are written directly, bypassing the property setters, so no change notifications
        // fire and dates are not passed to StripMilliseconds.
        switch (memberName)
        {
        case "_cycleCountClassNo": _cycleCountClassNo = (Int32)value;break;
        case "_cycleCountClassID": _cycleCountClassID = (String)value;break;
        case "_description": _description = (String)value;break;
        case "_comments": _comments = (String)value;break;
        case "_cyclecountclassAdddate": _cyclecountclassAdddate = (DateTime?)value;break;
        case "_cyclecountclassAdduid": _cyclecountclassAdduid = (String)value;break;
        case "_cyclecountclassUpdatedate": _cyclecountclassUpdatedate = (DateTime?)value;break;
        case "_cyclecountclassUpdateuid": _cyclecountclassUpdateuid = (String)value;break;
        default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }


	#endregion


        #region Related Child Access
        /// <summary>
        /// The registered property info serves as the key that GetRelatedChildList uses to find the
        /// audit list.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));

        /// <summary>
        /// Returns the table audit history.
        /// </summary>
        [Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
        }
        #endregion
        #region IComparable<CycleCountClassClass> Members

/// <summary>
/// Orders by number only; ID and text are ignored, so two objects with the same number compare as
/// 0. Example: this 3 vs other 7 gives -1, and 7 vs 3 gives 1.
/// </summary>
public int CompareTo(CycleCountClass other)
{
 int retVal;
 if (_cycleCountClassNo == other._cycleCountClassNo) retVal = 0;
 else if (_cycleCountClassNo > other._cycleCountClassNo) retVal = 1;
 else retVal = -1;
 return retVal;
}
#endregion

    #region IObjectHelper Members


    #endregion
  }
}
