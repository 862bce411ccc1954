/*
 * Stores a block of file or image bytes as a persisted record, together with its name, extension,
 * description, size, source-type code, retention code and creation time. LoadFile builds an
 * unsaved record from a file on disk. OnSave refreshes ImageSize from the bytes before each save.
 * Update catches an OleDbException raised for an existing row and then re-inserts the data under a
 * new key, moving references to that key. The source type is stored as a nullable int and compared
 * with the ImageSourceTypes enum through IsImageType. As with the other mapped records here,
 * setters raise change notifications, the IObjectHelper indexer reads and writes backing fields by
 * name, and records sort by their numeric key.
 */
using System;
using System.Data; // System.Data.IDbCommand
using Csla.WORMapper; // BusinessBase
using Csla.WORMapper.Util;
using Wilson.ORMapper; // IObjectHelper
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using System.ComponentModel;
using System.IO;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public class BinaryImage : PersistBase<BinaryImage>, IImageDetail, IImageData, IObjectHelper, IComparable<BinaryImage>
    {        
        /// <summary>
        /// Primary key and identity value; Update's fallback replaces it with the key of the
        /// re-inserted copy.
        /// </summary>
        private int _binaryImageNo;
        private int? _imageSourceType;
        private byte? _retentionType;
        private int? _imageSize;
        private int? _imageDataCRC;
        private string _fileName;
        private string _fileExt;
        private string _imageDescription;
        private DateTime? _dateCreated;
        private byte[] _imageData;
        private string _employeeID;

        /// <summary>
        /// Sets only the creation time, with milliseconds dropped by its setter. Source type,
        /// retention code and the file fields stay null until LoadFile or the caller fill them.
        /// </summary>
        protected override void DataPortal_Create()
        {
        	DateCreated = DateTimeHelper.CurrentTime;
        }     
        
        /// <summary>
        /// Each member from CameraCrib onward reuses an earlier value. CameraCrib equals
        /// NamedStructs (9), and both CustomView and CustomViewColumn equal SavedColumnView (7).
        /// Neither IsImageType nor a cast back from the stored int can tell these names apart.
        /// </summary>
        public enum ImageSourceTypes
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
        	PersistantJob = 10,
        	LoserRecord = 11,
        	RequestNotificationSet = 12,
        	WebUserProfile = 13,
        	WebGridLayout = 14,
        	ApiSession = 15,
          Dashboard = 16,
          GridConditionalFormatting = 17,
          BARCODEMAPPINGS = 18,
          // the kiosk's camera settings, a named struct read back as one (ATR BinaryImage.GetCameraSettings)
          CameraCrib = NamedStructs,
          // the desktop client's saved custom grid views (GridViewManager.SaveCustomView, listed by the Explorer)
          CustomView = SavedColumnView,
          /// <summary>
          /// Shares the value 7 with CustomView, so IsImageType(CustomViewColumn) and
          /// IsImageType(CustomView) both return true for the same rows.
          /// </summary>
          CustomViewColumn = SavedColumnView,
          // the desktop client's conditional formatting of grids (GridViewManager)
          GridFormatCondition = GridConditionalFormatting,
          // the agent's names for the job rows it reads (Agent.FillJobQueue) and the type it gives a row it cannot process
          Parts = CMServerTmpFile,
          Text1 = CMServerDataFile,
          PurchaseOrderEDIDownload = PersistantJob,
          NotificationRequest = RequestNotificationSet,
          /// <summary>
          /// This is the value 11 of LoserRecord, not a missing source type; a record with a null
          /// ImageSourceType compares as 0 instead.
          /// </summary>
          Null = LoserRecord
        }
        
        /// <summary>
        /// Check if ImageSourceType is the passed in type
        /// Use this method so that entity objects do not expose ImageSourceType value object
        /// </summary>
        public bool IsImageType(ImageSourceTypes type)
        {
            // A null source type reads as 0, so IsImageType(ImageSourceTypes.CameraImage) is true
            // both for type 0 and for a record with no type set.
            return (int)type == ImageSourceType.GetValueOrDefault(0);
        }
        
        #region BuilderMethods

        /// <summary>
        /// Creates a new BinaryImage object from the specified file
        /// </summary>
        /// <param name="szFile">Path of file to use as name and image source</param>
        /// <param name="description">Description of the file reference</param>
        /// <param name="type">Type of file/image</param>
        /// <param name="retentionType">Desired retention type for the file</param>
        /// <param name="optionalNewFileName">Alternate name to use, used for generating a new file on server side</param>
    	public static BinaryImage LoadFile(string szFile, string description, ImageSourceTypes type, byte retentionType, string optionalNewFileName)
    	{
    		var item = Create();
    		
    		// The alternate name replaces only FileName. For "a.jpg" with the new name "b.png",
    		// FileName is "b.png" but FileExt stays ".jpg", since the extension always comes from
    		// szFile and includes the dot.
    		if (!String.IsNullOrEmpty(optionalNewFileName))
    		{
    			item.FileName = optionalNewFileName;
    		}
    		else
    		{
    			item.FileName = Path.GetFileName(szFile);
    		}    		
    		
    		item.FileExt = Path.GetExtension(szFile);    		
    		item.ImageDescription = description;    		
    		// Reads the whole file into memory. A missing or unreadable file throws here, and
    		// LoadFile returns nothing.
    		item.ImageData = File.ReadAllBytes(szFile);
            // A 2048-byte file gives ImageSize 2048. EmployeeID and ImageDataCRC are left as
            // Create set them.
            item.ImageSize = item.ImageData.Length;
			item.ImageSourceType = (int) type;
			item.RetentionType = retentionType;
    		
    		// The record is returned unsaved; the caller must save it to persist it.
    		return item;
    	}
        #endregion

        /// <summary>
        /// Recomputes ImageSize from the bytes on every save, so a changed ImageData cannot be
        /// stored with a stale size. When ImageData is null, the previous ImageSize is kept.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            if (ImageData != null)
            {
                ImageSize = ImageData.Length;
            }
            base.OnSave(transaction);
        }
        /// <summary>
        /// Only an OleDbException leads to the fallback below; every other exception passes
        /// straight to the caller.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            try
            {
                base.Update(transaction);
            }
            catch (System.Data.OleDb.OleDbException)
            {
                // A new record has no row to replace, so it goes straight to the rethrow below.
                // Whenever the fallback fails, its exception is swallowed and the rethrow sends
                // out the original OleDbException.
                if (!IsNew)
                {
                    //Following code accomplishes this :
                    //1. Save a second copy of this object that is distinct and has a backing record
                    //2. Move all references to the original identifier over to the new copy
                    //3. Delete the original row
                    //4. Copy all changes from the new object into this (running) instance
                    try
                    {
                        // MarkNew turns the copy's Update into an insert, which gives it a fresh
                        // key. RenameReferences receives this object's old BinaryImageNo before
                        // Delete removes that row. This order lets references point at the new row
                        // before the old one is gone.
                        var ins_copy = Clone();
                        ins_copy.MarkNew();
                        ins_copy.Update(transaction);
                        //Tell the new copy to update any references to the original identifier
                        ins_copy.RenameReferences(transaction, BinaryImageNo);
                        //Delete the original row
                        Delete(transaction);
                        //Now copy all of the changes from the new copy into this object instance
                        ins_copy.CopyFields(this);
                        // By this point CopyFields has moved the copy's values, including its new
                        // key, into this instance. Callers keep the same object, but its
                        // BinaryImageNo has changed.
                        return;
                    }
                    catch (Exception) { }
                }
                //pass through otherwise
                throw;
            }
        }
        
        private static void AddClassReferentialIntegrityRules()
        {
        	// Declares ReportSchedule's BinaryImageNo column as a reference to this record and
        	// attaches IntegrityRule.Delete to it.
        	IMPLEMENT_RELATEDTABLEEX("ReportSchedule", "BinaryImageNo", Csla.WORMapper.Util.IntegrityRule.Delete);
        }

        #region Properties
        /// <summary>
        /// Marks BinaryImageNo as the primary key and identity column for data binding. It can be
        /// set only from inside this assembly.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public int BinaryImageNo
        {
            get { return _binaryImageNo; }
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

        /// <summary>
        /// Nothing in this class computes a value from ImageData; this changes only when it is
        /// assigned or loaded.
        /// </summary>
        public int? ImageDataCRC
        {
            get { return _imageDataCRC; }
            set
            {
                if (_imageDataCRC != value)
                {
                    OnPropertyChanging("ImageDataCRC", _imageDataCRC, "_imageDataCRC");
                    _imageDataCRC = value;
                    OnPropertyChanged("ImageDataCRC");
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
                    // Milliseconds are dropped from the nullable time before OnPropertyChanged
                    // runs. A null value is passed through the same call.
                    Utilities.StripMilliseconds(ref _dateCreated);
                    OnPropertyChanged("DateCreated");
                }
            }
        }

        /// <summary>
        /// The check compares array references, not contents. Assigning a new array with identical
        /// bytes still raises both notifications, while editing bytes inside the returned array
        /// raises neither.
        /// </summary>
        public byte[] ImageData
        {
            get { return _imageData; }
            set
            {
                if (_imageData != value)
                {
                    OnPropertyChanging("ImageData", _imageData, "_imageData");
                    _imageData = value;
                    OnPropertyChanged("ImageData");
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
        #endregion

        protected BinaryImage()
        {
        }

        public BinaryImage(bool startTracking) : base(startTracking)
        {
        }

        public override object GetPrimaryKeyValue()
        {
            return _binaryImageNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_binaryImageNo";
        }

        #region IObjectHelper Members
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
                    case "_imageDataCRC": return _imageDataCRC;
                    case "_fileName": return _fileName;
                    case "_fileExt": return _fileExt;
                    case "_imageDescription": return _imageDescription;
                    case "_dateCreated": return _dateCreated;
                    case "_imageData": return _imageData;
                    case "_employeeID": return _employeeID;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null value leaves the field as it is, so a null _imageData
                // column keeps any bytes already held.
                if (value == null && IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    // Only the key is non-nullable here, so outside loading a null for
                    // _binaryImageNo throws when it is unboxed to int.
                    case "_binaryImageNo": _binaryImageNo = (int)value; break;
                    case "_imageSourceType": _imageSourceType = (int?)value; break;
                    case "_retentionType": _retentionType = (byte?)value; break;
                    case "_imageSize": _imageSize = (int?)value; break;
                    case "_imageDataCRC": _imageDataCRC = (int?)value; break;
                    case "_fileName": _fileName = (string)value; break;
                    case "_fileExt": _fileExt = (string)value; break;
                    case "_imageDescription": _imageDescription = (string)value; break;
                    case "_dateCreated": _dateCreated = (DateTime?)value; break;
                    // Stores the array reference as given without copying it, so later changes by
                    // the caller to that array show up in ImageData.
                    case "_imageData": _imageData = (byte[])value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion

        /// <summary>
        /// Orders ascending by BinaryImageNo. After Update's fallback the key changes, so any list
        /// already sorted by this key must be sorted again.
        /// </summary>
        public int CompareTo(BinaryImage other)
        {
            if (_binaryImageNo == other._binaryImageNo)
            {
                return 0;
            }
            return _binaryImageNo > other._binaryImageNo ? 1 : -1;
        }
    }
}
