/*
 * Maps a stored binary record (data bytes, file name and extension, size, creation time, source
 * and retention codes, employee ID) to a database row through the Wilson OR mapper. It relies on
 * PersistBase for change tracking and on the IObjectHelper indexer for access to fields by name.
 * Update adds a fallback: when the provider rejects an update of an existing row, the record is
 * reinserted as a new row and its references are moved to it. Static helpers read and write named
 * structures (camera settings, user table info, serial status reason codes) as StoredDictionary
 * entries under the NamedStructs source type. Two of those lists are cached in static fields, and
 * their Save methods replace the cache.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using Wilson.ORMapper;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;

namespace ValviVik.ATR.Data
{

  [Serializable()]
  [ForceLocal]
  [System.ComponentModel.DataObject(true)]
  public class BinaryImage : PersistBase<BinaryImage>, ValviVik.CribMaster.Util.IImageDetail, ValviVik.CribMaster.Util.IImageData, IObjectHelper, IComparable<BinaryImage>
  {
    #region Fields

    /// <summary>
    /// Primary key; GetPrimaryKeyMember returns this field's name, so the mapper reads and writes
    /// it through the IObjectHelper indexer.
    /// </summary>
    private int _binaryImageNo;
    private int? _imageSourceType;
    private byte? _retentionType;
    private int? _imageSize;
    private string _fileName;
    private string _fileExt;
    private string _imageDescription;
    private DateTime? _dateCreated;
    private byte[] _imageData;
    private int? _imageDateCRC;
    private string _employeeID;

    #endregion Fields

    #region Business Rules

    public override void DeleteReferences( Csla.WORMapper.TransactionContext transaction )
    {
      
    }

    /// <summary>
    /// Tries a normal update first. Only an OleDbException on a row that is not new takes the
    /// fallback path; new rows and every other exception type propagate unchanged.
    /// </summary>
    public override void Update(Csla.WORMapper.TransactionContext transaction)
    {
      try
      {
        base.Update(transaction);
      }
      catch (OleDbException)
      {
        if (!this.IsNew)
        {
          try
          {
            // The clone is marked new and inserted before the original is deleted, so a row exists
            // for RenameReferences to point the references at; that call receives the original
            // BinaryImageNo.
            BinaryImage b = this.Clone();
            b.MarkNew();
            b.Update(transaction);
            b.RenameReferences(transaction, this.BinaryImageNo);
            this.Delete(transaction);
            b.CopyFields(this);
            return;
          }
          catch (Exception)
          {
          }
        }
        // Reached when the row is new or any step of the fallback threw; rethrows the original
        // OleDbException rather than the fallback's error, keeping its stack trace.
        throw;
      }
    }
    #endregion Business Rules

    #region CAMERA SETTINGS NAMED STRUCT

    public static readonly string CameraStructName = String.Intern("CAMERAS");

    /// <summary>
    /// Loads the CAMERAS named struct and returns the entry keyed by the crib number's decimal
    /// text, e.g. crib 12 looks up "12"; the as cast yields null when that entry is not a CAMERA.
    /// </summary>
    public static CAMERA GetCameraSettings( int crib )
    {
      BinaryImage.StoredDictionary cameras = ValviVik.CribMaster.BOL.Util.BinaryImageDictionary<BinaryImage, BinaryImage.StoredDictionary>.
        Get( ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.NamedStructs, null, CameraStructName );
      return cameras[crib.ToString()] as CAMERA;
    }
    #endregion

    #region USER TABLE INFO -  NAMED STRUCT

    private static ValviVik.CribMaster.Data.Util.UserTableInfoList _userTableInfoList = null;
    /// <summary>
    /// Lazily loads and caches the USERFIELDINFO entry. If the cast yields null the cache stays
    /// null, so the next call queries the store again.
    /// </summary>
    public static ValviVik.CribMaster.Data.Util.UserTableInfoList GetUserTableInfo()
    {
      if ( _userTableInfoList == null  )
      {
        BinaryImage.StoredDictionary d = ValviVik.CribMaster.BOL.Util.BinaryImageDictionary<BinaryImage, BinaryImage.StoredDictionary>.
          Get( ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.NamedStructs, null, "USERFIELDINFO" );
        _userTableInfoList = d["USERFIELDINFO"] as ValviVik.CribMaster.Data.Util.UserTableInfoList;
      }
      return _userTableInfoList;
    }
    /// <summary>
    /// Clears the global list, rebuilds the list for the current crib, and saves it as the
    /// USERFIELDINFO struct. It then replaces the cache so GetUserTableInfo returns this list
    /// without reloading.
    /// </summary>
    public static void SaveUserTableInfo()
    {
      // named structs saved on crib have no extension
      ValviVik.CribMaster.Data.Util.UserTableInfoList.ClearGlobalList();
      ValviVik.CribMaster.Data.Util.UserTableInfoList userTableInfoList = ValviVik.CribMaster.Data.
          Crib.GetUserTableInfo( CribMaster.BOL.ContextHelper.CurrentCrib );
      BinaryImage.StoredDictionary d = new BinaryImage.StoredDictionary();
      d["USERFIELDINFO"] = userTableInfoList;
      d.Save( ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.NamedStructs, null, "USERFIELDINFO" );
      _userTableInfoList = userTableInfoList;
    }
    #endregion

    #region SERIAL STATUS REASON CODES - NAMED STRUCT

    public static readonly string SerialStatusReasonCodesStructName = String.Intern("SS_REASON_CODES");

    private static IList<StatusReasonCode> _serialStatusReasonCodeList = null;

    /// <summary>
    /// Same lazy caching as GetUserTableInfo, keyed by SerialStatusReasonCodesStructName; a missing
    /// or non-matching entry leaves the cache null.
    /// </summary>
    public static IList<StatusReasonCode> GetSerialStatusReasonCodes()
    {
      if ( _serialStatusReasonCodeList == null)
      {
        BinaryImage.StoredDictionary d = ValviVik.CribMaster.BOL.Util.BinaryImageDictionary<BinaryImage, BinaryImage.StoredDictionary>.
          Get( ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.NamedStructs, null, SerialStatusReasonCodesStructName );
        _serialStatusReasonCodeList = d[SerialStatusReasonCodesStructName] as IList<StatusReasonCode>;
      }
      return _serialStatusReasonCodeList;
    }
    /// <summary>
    /// Selects the reason codes whose extension row has serialstatusno 11 and saves them under
    /// SerialStatusReasonCodesStructName. The cache is then set to the same list instance.
    /// </summary>
    public static void SaveSerialStatusReasonCodes()
    {
      // named structs saved on crib have no extension and UTI must be refreshed
      IList<StatusReasonCode> list = StatusReasonCode.GetReadOnlyList(
        "StatusReasonCode in (SELECT StatusReasonCodeExt.StatusReasonCode FROM StatusReasonCodeExt where StatusReasonCodeExt.serialstatusno = 11)" );
      ValviVik.CribMaster.Data.Util.UserTableInfoList.ClearGlobalList();
      BinaryImage.StoredDictionary d = new BinaryImage.StoredDictionary();
      d[SerialStatusReasonCodesStructName] = list;
      d.Save( ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.NamedStructs, null, SerialStatusReasonCodesStructName );
      _serialStatusReasonCodeList = list;
    }
    #endregion

    #region Class Referential Integrity

		private static void AddClassReferentialIntegrityRules()
		{
      // Declares ReportSchedule as a related table joined on BinaryImageNo, with cascade delete as
      // its integrity rule.
      WORMapperBusinessBase<BinaryImage>.IMPLEMENT_RELATEDTABLEEX( "ReportSchedule", "BinaryImageNo", IntegrityRule.CascadeDelete );
		}

    #endregion

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    [System.ComponentModel.ReadOnly(true)]
    public int BinaryImageNo
    {
      get { return _binaryImageNo; }
      // Only code in this assembly can assign the key. Like every setter here, it skips
      // notifications when the value is unchanged and passes the backing field name to
      // OnPropertyChanging, matching the indexer keys.
      internal set
      {
        if (_binaryImageNo != value)
        {
          OnPropertyChanging("BinaryImageNo", _binaryImageNo, "_binaryImageNo");
          _binaryImageNo = value;
          OnPropertyChanged("BinaryImageNo");
        }
      }
    }

    public int? ImageSourceType
    {
      get { return _imageSourceType; }
      set
      {
        if (_imageSourceType != value)
        {
          OnPropertyChanging("ImageSourceType", _imageSourceType, "_imageSourceType");
          _imageSourceType = value;
          OnPropertyChanged("ImageSourceType");
        }
      }
    }

    public byte? RetentionType
    {
      get { return _retentionType; }
      set
      {
        if (_retentionType != value)
        {
          OnPropertyChanging("RetentionType", _retentionType, "_retentionType");
          _retentionType = value;
          OnPropertyChanged("RetentionType");
        }
      }
    }

    public int? ImageSize
    {
      get { return _imageSize; }
      set
      {
        if (_imageSize != value)
        {
          OnPropertyChanging("ImageSize", _imageSize, "_imageSize");
          _imageSize = value;
          OnPropertyChanged("ImageSize");
        }
      }
    }

    public string FileName
    {
      get { return _fileName; }
      set
      {
        if (_fileName != value)
        {
          OnPropertyChanging("FileName", _fileName, "_fileName");
          _fileName = value;
          OnPropertyChanged("FileName");
        }
      }
    }

    public string FileExt
    {
      get { return _fileExt; }
      set
      {
        if (_fileExt != value)
        {
          OnPropertyChanging("FileExt", _fileExt, "_fileExt");
          _fileExt = value;
          OnPropertyChanged("FileExt");
        }
      }
    }

    public string ImageDescription
    {
      get { return _imageDescription; }
      set
      {
        if (_imageDescription != value)
        {
          OnPropertyChanging("ImageDescription", _imageDescription, "_imageDescription");
          _imageDescription = value;
          OnPropertyChanged("ImageDescription");
        }
      }
    }

    public DateTime? DateCreated
    {
      get { return _dateCreated; }
      set
      {
        if (_dateCreated != value)
        {
          OnPropertyChanging("DateCreated", _dateCreated, "_dateCreated");
          _dateCreated = value;
          // Runs after the equality check and before OnPropertyChanged, so listeners see the
          // adjusted value; the check itself compares the incoming, unadjusted value.
          Util.Utilities.StripMilliseconds(ref _dateCreated);
          OnPropertyChanged("DateCreated");
        }
      }
    }

    public byte[] ImageData
    {
      get { return _imageData; }
      set
      {
        // Arrays compare by reference here, so assigning a new array with identical bytes still
        // counts as a change, while mutating the current array in place raises nothing.
        if (_imageData != value)
        {
          OnPropertyChanging("ImageData", _imageData, "_imageData");
          _imageData = value;
          OnPropertyChanged("ImageData");
        }
      }
    }

    public int? ImageDateCRC
    {
      get { return _imageDateCRC; }
      set
      {
        if (_imageDateCRC != value)
        {
          OnPropertyChanging("ImageDateCRC", _imageDateCRC, "_imageDateCRC");
          _imageDateCRC = value;
          OnPropertyChanged("ImageDateCRC");
        }
      }
    }

    public string EmployeeID
    {
      get { return _employeeID; }
      set
      {
        if (_employeeID != value)
        {
          OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
          _employeeID = value;
          OnPropertyChanged("EmployeeID");
        }
      }
    }

    #endregion Properties

    #region Constructors

    protected BinaryImage()
    {
    }

    public BinaryImage(bool startTracking)
      : base(startTracking)
    {
    }

    #endregion Constructors

    #region Mapping

    public override object GetPrimaryKeyValue()
    {
      return _binaryImageNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_binaryImageNo";
    }

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_binaryImageNo": return _binaryImageNo;
          case "_imageSourceType": return _imageSourceType;
          case "_retentionType": return _retentionType;
          case "_imageSize": return _imageSize;
          case "_fileName": return _fileName;
          case "_fileExt": return _fileExt;
          case "_imageDescription": return _imageDescription;
          case "_dateCreated": return _dateCreated;
          case "_imageData": return _imageData;
          case "_imageDateCRC": return _imageDateCRC;
          case "_employeeID": return _employeeID;
          default:
            // Any member name not listed throws, so a new column needs a case in both the getter
            // and the setter.
            throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
        }
      }
      set
      {
        // While loading, a null column value is skipped and the field keeps its current value;
        // outside loading, null is assigned, which the unboxing cast for the int key would reject.
        if (value == null && this.IsLoading)
          return;

        switch (memberName)
        {
          case "_binaryImageNo": _binaryImageNo = (int)value; break;
          case "_imageSourceType": _imageSourceType = (int?)value; break;
          case "_retentionType": _retentionType = (byte?)value; break;
          case "_imageSize": _imageSize = (int?)value; break;
          case "_fileName": _fileName = (string)value; break;
          case "_fileExt": _fileExt = (string)value; break;
          case "_imageDescription": _imageDescription = (string)value; break;
          case "_dateCreated": _dateCreated = (DateTime?)value; break;
          case "_imageData": _imageData = (byte[])value; break;
          case "_imageDateCRC": _imageDateCRC = (int?)value; break;
          case "_employeeID": _employeeID = (string)value; break;
          default:
            throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }

    #endregion Mapping

    #region Comparison

    public int CompareTo(BinaryImage other)
    {
      // Orders by primary key ascending, e.g. 5 against 9 gives -1; a null argument throws
      // NullReferenceException because other's field is read.
      if (_binaryImageNo == other._binaryImageNo)
        return 0;
      return _binaryImageNo > other._binaryImageNo ? 1 : -1;
    }

    #endregion Comparison

    #region Stored Dictionary

    /// <summary>
    /// Closes the generic BinaryImageDictionary over BinaryImage, giving the static helpers a
    /// concrete serializable type to load and save.
    /// </summary>
    [Serializable]
    public class StoredDictionary : ValviVik.CribMaster.BOL.Util.BinaryImageDictionary<BinaryImage, BinaryImage.StoredDictionary>
    { }
    #endregion

    #region Image Source Types

    public enum ImageSourceTypes : int
    {
      CameraImage = 0,
      CMServerTmpFile = 1,
      CMServerDataFile = 2,
      ScheduledReportFile = 3,
      UserFile = 4,
      SavedColumnList = 5,
      UserProfile = 6,
      SavedColumnView = 7,
      ScheduledReportNew = 8,
      NamedStructs = 9,
      /// <summary>
      /// Has the same value 0 as CameraImage, so the two names are interchangeable when stored or
      /// compared.
      /// </summary>
      TakenOnDevice = CameraImage,
    }

    #endregion
  }

}
