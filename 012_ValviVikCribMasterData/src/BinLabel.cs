/*
 * Keeps one row of a queue of labels to print. CribBin carries the key of the labelled record, and
 * DateOfRun and BatchId record the run it belongs to. The three Create overloads start from the
 * base's parameterless Create and copy a bin's CribBin, an employee's ID or a serial's SerialID
 * into CribBin, so all three kinds of label share one column. Setters raise change events only on
 * a real change. The mapper fills the fields through the IObjectHelper indexer, whose names match
 * GetPrimaryKeyMember.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A bin label queued for printing.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class BinLabel : PersistBase<BinLabel>, IBatchId, Wilson.ORMapper.IObjectHelper, IComparable<BinLabel>
    {
        #region fields
        private int _binLabelNo;
        private string _cribBin;
        private DateTime? _dateOfRun;
        private int? _batchId;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marks BinLabelNo for data-binding tools as both primary key and identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int BinLabelNo
        {
            get { return _binLabelNo; }
            set
            {
                if (!(_binLabelNo == value))
                {
                    OnPropertyChanging("BinLabelNo", _binLabelNo, "_binLabelNo");
                    _binLabelNo = value;
                    OnPropertyChanged("BinLabelNo");
                }
            }
        }

        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                if (!(_cribBin == value))
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        public DateTime? DateOfRun
        {
            get { return _dateOfRun; }
            set
            {
                // object.Equals treats two nulls as equal and otherwise compares the values, so
                // reassigning the same run date raises no events.
                if (!(System.Object.Equals(_dateOfRun, value)))
                {
                    OnPropertyChanging("DateOfRun", _dateOfRun, "_dateOfRun");
                    _dateOfRun = value;
                    OnPropertyChanged("DateOfRun");
                }
            }
        }

        public int? BatchId
        {
            get { return _batchId; }
            set
            {
                if (!(System.Object.Equals(_batchId, value)))
                {
                    OnPropertyChanging("BatchId", _batchId, "_batchId");
                    _batchId = value;
                    OnPropertyChanged("BatchId");
                }
            }
        }

        #endregion

        protected BinLabel() { /* require use of factory methods */ }

        /// <summary>
        /// A label of a bin, an employee (card) or a serial ID: the label row carries the record's
        /// key in CribBin, which the label reports of the batch join on.
        /// </summary>
        public static BinLabel Create(STATION bin)
        {
            // Nothing is saved here, and DateOfRun and BatchId stay as Create left them.
            BinLabel label = Create();
            label.CribBin = bin.CribBin;
            return label;
        }

        public static BinLabel Create(EMPLOYEE employee)
        {
            BinLabel label = Create();
            label.CribBin = employee.ID;
            return label;
        }

        public static BinLabel Create(ItemSerial serial)
        {
            BinLabel label = Create();
            label.CribBin = serial.SerialID;
            return label;
        }

        public override object GetPrimaryKeyValue()
        {
            return _binLabelNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_binLabelNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_binLabelNo": return _binLabelNo;
                    case "_cribBin": return _cribBin;
                    case "_dateOfRun": return _dateOfRun;
                    case "_batchId": return _batchId;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // These are direct casts, not Convert calls. The value must be a boxed int, so
                    // a column read as another numeric type throws InvalidCastException.
                    case "_binLabelNo": _binLabelNo = (int)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    // Unboxing a DateTime into DateTime? works, and a null value outside loading
                    // sets the field to null.
                    case "_dateOfRun": _dateOfRun = (DateTime?)value; break;
                    case "_batchId": _batchId = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(BinLabel other)
        {
            // Sorts labels by BinLabelNo; other must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_binLabelNo, other._binLabelNo);
        }
    }
}
