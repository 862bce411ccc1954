using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A measurement of a gauge certification.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class GaugeCertifyDetail : PersistBase<GaugeCertifyDetail>, Wilson.ORMapper.IObjectHelper, IComparable<GaugeCertifyDetail>
    {
        #region fields
        private int _gaugeCertifyDetailNo;
        private int? _gaugeMeasureID;
        private int? _certifyNo;
        private decimal? _minValue;
        private decimal? _maxValue;
        private decimal? _preMeasurement;
        private decimal? _postMeasurement;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("No.", -1)]
        public int GaugeCertifyDetailNo
        {
            get { return _gaugeCertifyDetailNo; }
            set
            {
                if (!(_gaugeCertifyDetailNo == value))
                {
                    OnPropertyChanging("GaugeCertifyDetailNo", _gaugeCertifyDetailNo, "_gaugeCertifyDetailNo");
                    _gaugeCertifyDetailNo = value;
                    OnPropertyChanged("GaugeCertifyDetailNo");
                }
            }
        }

        [DisplayColumn("Certify No.", -1)]
        public int? CertifyNo
        {
            get { return _certifyNo; }
            set
            {
                if (!(System.Object.Equals(_certifyNo, value)))
                {
                    OnPropertyChanging("CertifyNo", _certifyNo, "_certifyNo");
                    _certifyNo = value;
                    OnPropertyChanged("CertifyNo");
                }
            }
        }

        [DisplayColumn("Min Value", 0)]
        public decimal? MinValue
        {
            get { return _minValue; }
            set
            {
                if (!(System.Object.Equals(_minValue, value)))
                {
                    OnPropertyChanging("MinValue", _minValue, "_minValue");
                    _minValue = value;
                    OnPropertyChanged("MinValue");
                }
            }
        }

        [DisplayColumn("Max Value", 1)]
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

        [DisplayColumn("Pre-Calibration", 2)]
        public decimal? PreMeasurement
        {
            get { return _preMeasurement; }
            set
            {
                if (!(System.Object.Equals(_preMeasurement, value)))
                {
                    OnPropertyChanging("PreMeasurement", _preMeasurement, "_preMeasurement");
                    _preMeasurement = value;
                    OnPropertyChanged("PreMeasurement");
                }
            }
        }

        [DisplayColumn("Post-Calibration", 3)]
        public decimal? PostMeasurement
        {
            get { return _postMeasurement; }
            set
            {
                if (!(System.Object.Equals(_postMeasurement, value)))
                {
                    OnPropertyChanging("PostMeasurement", _postMeasurement, "_postMeasurement");
                    _postMeasurement = value;
                    OnPropertyChanged("PostMeasurement");
                }
            }
        }

        #endregion

        protected GaugeCertifyDetail() { /* require use of factory methods */ }

        /// <summary>
        /// A detail for one measurement of the gauge's calibration reference, with its range.
        /// </summary>
        public static GaugeCertifyDetail CreateChild(GaugeMeasurement measurement)
        {
            GaugeCertifyDetail detail = CreateChild();
            detail.MinValue = measurement.MinValue;
            detail.MaxValue = measurement.MaxValue;
            return detail;
        }

        public override object GetPrimaryKeyValue()
        {
            return _gaugeCertifyDetailNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_gaugeCertifyDetailNo";
        }
        /// <summary>The certification this detail belongs to (CertifyNo).</summary>
        [DisplayColumn("Certification ID", -1)]
        public int? GaugeCertifyID
        {
            get { return CertifyNo; }
            set { CertifyNo = value; }
        }

        /// <summary>The gauge measurement the detail records.</summary>
        [DisplayColumn("Measurement ID", -1)]
        public int? GaugeMeasureID
        {
            get { return _gaugeMeasureID; }
            set
            {
                if (!System.Object.Equals(_gaugeMeasureID, value))
                {
                    OnPropertyChanging("GaugeMeasureID", _gaugeMeasureID, "_gaugeMeasureID");
                    _gaugeMeasureID = value;
                    OnPropertyChanged("GaugeMeasureID");
                }
            }
        }


        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_gaugeMeasureID": return _gaugeMeasureID;
                    case "_gaugeCertifyDetailNo": return _gaugeCertifyDetailNo;
                    case "_certifyNo": return _certifyNo;
                    case "_minValue": return _minValue;
                    case "_maxValue": return _maxValue;
                    case "_preMeasurement": return _preMeasurement;
                    case "_postMeasurement": return _postMeasurement;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_gaugeMeasureID": _gaugeMeasureID = (int?)value; break;
                    case "_gaugeCertifyDetailNo": _gaugeCertifyDetailNo = (int)value; break;
                    case "_certifyNo": _certifyNo = (int?)value; break;
                    case "_minValue": _minValue = (decimal?)value; break;
                    case "_maxValue": _maxValue = (decimal?)value; break;
                    case "_preMeasurement": _preMeasurement = (decimal?)value; break;
                    case "_postMeasurement": _postMeasurement = (decimal?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(GaugeCertifyDetail other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_gaugeCertifyDetailNo, other._gaugeCertifyDetailNo);
        }
    }
}
