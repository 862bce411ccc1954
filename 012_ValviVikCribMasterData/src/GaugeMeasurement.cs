/*
 * Holds one gauge measurement row: a key, the reference it belongs to, a nominal Standard and
 * optional MinValue and MaxValue bounds. Public setters change a field only when the new value
 * differs. They pass the old value and the field's name to OnPropertyChanging before the change
 * and raise OnPropertyChanged after it. The mapper reads and writes the fields directly through
 * the IObjectHelper indexer, using the same field-name strings that GetPrimaryKeyMember and the
 * change calls use, so those strings must stay in step with the field names. Instances order by
 * key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A measurement of a calibration reference, with its allowed range.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class GaugeMeasurement : PersistBase<GaugeMeasurement>, Wilson.ORMapper.IObjectHelper, IComparable<GaugeMeasurement>
    {
        #region fields
        private int _gaugeMeasurementNo;
        private decimal? _standard;
        private int? _calibrationReferenceID;
        private decimal? _minValue;
        private decimal? _maxValue;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marked as primary key and identity for data-binding designers; GetPrimaryKeyValue and
        /// CompareTo read the field behind it.
        /// </summary>
        [DataObjectField(true, true)]
        public int GaugeMeasurementNo
        {
            get { return _gaugeMeasurementNo; }
            set
            {
                if (!(_gaugeMeasurementNo == value))
                {
                    OnPropertyChanging("GaugeMeasurementNo", _gaugeMeasurementNo, "_gaugeMeasurementNo");
                    _gaugeMeasurementNo = value;
                    OnPropertyChanged("GaugeMeasurementNo");
                }
            }
        }

        public int? CalibrationReferenceID
        {
            get { return _calibrationReferenceID; }
            set
            {
                // Object.Equals treats two nulls as equal and null against a value as different,
                // so setting null over null raises nothing while setting 5 over null notifies.
                if (!(System.Object.Equals(_calibrationReferenceID, value)))
                {
                    OnPropertyChanging("CalibrationReferenceID", _calibrationReferenceID, "_calibrationReferenceID");
                    _calibrationReferenceID = value;
                    OnPropertyChanged("CalibrationReferenceID");
                }
            }
        }

        public decimal? MinValue
        {
            get { return _minValue; }
            set
            {
                // MinValue and MaxValue are set independently: neither setter checks the other
                // bound, and either may be null.
                if (!(System.Object.Equals(_minValue, value)))
                {
                    OnPropertyChanging("MinValue", _minValue, "_minValue");
                    _minValue = value;
                    OnPropertyChanged("MinValue");
                }
            }
        }

        public decimal? MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (!(System.Object.Equals(_maxValue, value)))
                {
                    OnPropertyChanging("MaxValue", _maxValue, "_maxValue");
                    _maxValue = value;
                    OnPropertyChanged("MaxValue");
                }
            }
        }

        #endregion

        protected GaugeMeasurement() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _gaugeMeasurementNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // Names the field, not the GaugeMeasurementNo property, matching the indexer case for
            // the key.
            return "_gaugeMeasurementNo";
        }
        /// <summary>This row's key under the name the certification screens use.</summary>
        public int GaugeMeasureID { get { return GaugeMeasurementNo; } }

        /// <summary>The nominal value the measurement should show.</summary>
        public decimal? Standard
        {
            get { return _standard; }
            set
            {
                if (!System.Object.Equals(_standard, value))
                {
                    OnPropertyChanging("Standard", _standard, "_standard");
                    _standard = value;
                    OnPropertyChanged("Standard");
                }
            }
        }


        /// <summary>
        /// Gives the mapper field-level access by name. An unlisted name throws in both directions,
        /// so a new mapped field needs a case in both the getter and the setter.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_standard": return _standard;
                    case "_gaugeMeasurementNo": return _gaugeMeasurementNo;
                    case "_calibrationReferenceID": return _calibrationReferenceID;
                    case "_minValue": return _minValue;
                    case "_maxValue": return _maxValue;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null leaves the field at its current value instead of reaching
                // the cast. This matters for _gaugeMeasurementNo, since unboxing null to int
                // throws NullReferenceException. Outside loading, a null reaches the cast, which
                // works only for the nullable fields.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Each cast unboxes, so the value must be boxed as exactly that type: a boxed
                    // double for _standard throws InvalidCastException rather than converting.
                    case "_standard": _standard = (decimal?)value; break;
                    case "_gaugeMeasurementNo": _gaugeMeasurementNo = (int)value; break;
                    case "_calibrationReferenceID": _calibrationReferenceID = (int?)value; break;
                    case "_minValue": _minValue = (decimal?)value; break;
                    case "_maxValue": _maxValue = (decimal?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by key ascending, so key 3 against key 7 gives a negative result; other must not
        /// be null, because its field is read directly.
        /// </summary>
        public int CompareTo(GaugeMeasurement other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_gaugeMeasurementNo, other._gaugeMeasurementNo);
        }
    }
}
