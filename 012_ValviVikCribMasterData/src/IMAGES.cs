/*
 * Describes one captured picture row: an identity key, the camera's ID, an optional capture time,
 * the stored file's name and an optional sequence number. Public setters store a value only when
 * it differs. They raise OnPropertyChanging with the old value and field name before the change
 * and OnPropertyChanged after it. The IObjectHelper indexer lets the mapper read and write the
 * five fields by field-name strings, which must match GetPrimaryKeyMember and the names passed to
 * OnPropertyChanging. Instances order by key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A picture a device camera took: the camera, when, and the file it is kept under.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class IMAGES : PersistBase<IMAGES>, Wilson.ORMapper.IObjectHelper, IComparable<IMAGES>
    {
        #region fields
        private int _imagesNo;
        private string _cameraID;
        private DateTime? _captureDate;
        private string _fileName;
        private int? _sequence;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marked as primary key and identity for data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int ImagesNo
        {
            get { return _imagesNo; }
            set
            {
                if (!(_imagesNo == value))
                {
                    OnPropertyChanging("ImagesNo", _imagesNo, "_imagesNo");
                    _imagesNo = value;
                    OnPropertyChanged("ImagesNo");
                }
            }
        }

        public string CameraID
        {
            get { return _cameraID; }
            set
            {
                // String == compares by value, so assigning an equal string held in a different
                // instance raises no notification.
                if (!(_cameraID == value))
                {
                    OnPropertyChanging("CameraID", _cameraID, "_cameraID");
                    _cameraID = value;
                    OnPropertyChanged("CameraID");
                }
            }
        }

        public DateTime? CaptureDate
        {
            get { return _captureDate; }
            set
            {
                // Null over null counts as no change. Two DateTime values are equal when their
                // Ticks match, whatever their Kind, so the same ticks with another Kind raises
                // nothing while a one-tick difference notifies.
                if (!(System.Object.Equals(_captureDate, value)))
                {
                    OnPropertyChanging("CaptureDate", _captureDate, "_captureDate");
                    _captureDate = value;
                    OnPropertyChanged("CaptureDate");
                }
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (!(_fileName == value))
                {
                    OnPropertyChanging("FileName", _fileName, "_fileName");
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        public int? Sequence
        {
            get { return _sequence; }
            set
            {
                if (!(System.Object.Equals(_sequence, value)))
                {
                    OnPropertyChanging("Sequence", _sequence, "_sequence");
                    _sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }

        #endregion

        protected IMAGES() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _imagesNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_imagesNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_imagesNo": return _imagesNo;
                    case "_cameraID": return _cameraID;
                    case "_captureDate": return _captureDate;
                    case "_fileName": return _fileName;
                    case "_sequence": return _sequence;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, nulls are skipped, leaving the field as it was (0 for a new
                // object's _imagesNo) instead of failing the unboxing to int.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_imagesNo": _imagesNo = (int)value; break;
                    case "_cameraID": _cameraID = (string)value; break;
                    // The cast needs a boxed DateTime; a date held as a string throws
                    // InvalidCastException.
                    case "_captureDate": _captureDate = (DateTime?)value; break;
                    case "_fileName": _fileName = (string)value; break;
                    case "_sequence": _sequence = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(IMAGES other)
        {
            // Ascending by key; other must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_imagesNo, other._imagesNo);
        }
    }
}
