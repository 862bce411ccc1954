using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// The measurements a gauge is calibrated against.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CalibrationReference : PersistBase<CalibrationReference>, Wilson.ORMapper.IObjectHelper, IComparable<CalibrationReference>
    {
        #region fields
        private int _calibrationReferenceID;
        private int? _revision;
        private DateTime? _creationDate;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int CalibrationReferenceID
        {
            get { return _calibrationReferenceID; }
            set
            {
                if (!(_calibrationReferenceID == value))
                {
                    OnPropertyChanging("CalibrationReferenceID", _calibrationReferenceID, "_calibrationReferenceID");
                    _calibrationReferenceID = value;
                    OnPropertyChanged("CalibrationReferenceID");
                }
            }
        }

        public int? Revision
        {
            get { return _revision; }
            set
            {
                if (!(System.Object.Equals(_revision, value)))
                {
                    OnPropertyChanging("Revision", _revision, "_revision");
                    _revision = value;
                    OnPropertyChanged("Revision");
                }
            }
        }

        public DateTime? CreationDate
        {
            get { return _creationDate; }
            set
            {
                if (!(System.Object.Equals(_creationDate, value)))
                {
                    OnPropertyChanging("CreationDate", _creationDate, "_creationDate");
                    _creationDate = value;
                    OnPropertyChanged("CreationDate");
                }
            }
        }

        #endregion

        protected CalibrationReference() { /* require use of factory methods */ }

        private static Csla.PropertyInfo<WORMapperBusinessListBase<GaugeMeasurement>> GaugeMeasurementListProperty =
            RegisterProperty<WORMapperBusinessListBase<GaugeMeasurement>>(new Csla.PropertyInfo<WORMapperBusinessListBase<GaugeMeasurement>>("GaugeMeasurementList"));

        public WORMapperBusinessListBase<GaugeMeasurement> GaugeMeasurementList
        {
            get { return GetRelatedChildList<GaugeMeasurement>(GaugeMeasurementListProperty, "CalibrationReferenceID"); }
        }

        protected override void AddReferentialIntegrityRules()
        {
            WORMapperBusinessBase<CalibrationReference>
                .IMPLEMENT_RELATEDTABLEEX("GaugeMeasurement", "CalibrationReferenceID", Csla.WORMapper.Util.IntegrityRule.Delete);
        }

        public override object GetPrimaryKeyValue()
        {
            return _calibrationReferenceID;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_calibrationReferenceID";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_calibrationReferenceID": return _calibrationReferenceID;
                    case "_revision": return _revision;
                    case "_creationDate": return _creationDate;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_calibrationReferenceID": _calibrationReferenceID = (int)value; break;
                    case "_revision": _revision = (int?)value; break;
                    case "_creationDate": _creationDate = (DateTime?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>A new, empty reference, shown where a calibration has none.</summary>
        public static CalibrationReference GetNullReference()
        {
            return Create();
        }

        public int CompareTo(CalibrationReference other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_calibrationReferenceID, other._calibrationReferenceID);
        }
    }
}
