using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// CheckList persistent class (table CheckList).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CheckList : PersistBase<CheckList>, Wilson.ORMapper.IObjectHelper, IComparable<CheckList>
    {
        #region fields
        private int _checkListNo;
        private string _itemNumber;
        private int _checkListProcess;
        private string _checkListID;
        private string _checkListInstruction;
        private int? _checkListSequence;
        private bool? _checkListScanRequired;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int CheckListNo
        {
            get { return _checkListNo; }
            set
            {
                if (!(_checkListNo == value))
                {
                    OnPropertyChanging("CheckListNo", _checkListNo, "_checkListNo");
                    _checkListNo = value;
                    OnPropertyChanged("CheckListNo");
                }
            }
        }


        /// <summary>The item the step belongs to.</summary>
        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (_itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        /// <summary>The process the step belongs to (issue, return, receive ...).</summary>
        public int CheckListProcess
        {
            get { return _checkListProcess; }
            set
            {
                if (_checkListProcess != value)
                {
                    OnPropertyChanging("CheckListProcess", _checkListProcess, "_checkListProcess");
                    _checkListProcess = value;
                    OnPropertyChanged("CheckListProcess");
                }
            }
        }

        public string CheckListID
        {
            get { return _checkListID; }
            set
            {
                if (_checkListID != value)
                {
                    OnPropertyChanging("CheckListID", _checkListID, "_checkListID");
                    _checkListID = value;
                    OnPropertyChanged("CheckListID");
                }
            }
        }

        /// <summary>The step's place in its check list.</summary>
        public int? CheckListSequence
        {
            get { return _checkListSequence; }
            set
            {
                if (_checkListSequence != value)
                {
                    OnPropertyChanging("CheckListSequence", _checkListSequence, "_checkListSequence");
                    _checkListSequence = value;
                    OnPropertyChanged("CheckListSequence");
                }
            }
        }

        /// <summary>Whether the step is confirmed by scanning the step's ID.</summary>
        public bool? CheckListScanRequired
        {
            get { return _checkListScanRequired; }
            set
            {
                if (_checkListScanRequired != value)
                {
                    OnPropertyChanging("CheckListScanRequired", _checkListScanRequired, "_checkListScanRequired");
                    _checkListScanRequired = value;
                    OnPropertyChanged("CheckListScanRequired");
                }
            }
        }

        public string CheckListInstruction
        {
            get { return _checkListInstruction; }
            set
            {
                if (_checkListInstruction != value)
                {
                    OnPropertyChanging("CheckListInstruction", _checkListInstruction, "_checkListInstruction");
                    _checkListInstruction = value;
                    OnPropertyChanged("CheckListInstruction");
                }
            }
        }

        #endregion

        protected CheckList() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _checkListNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_checkListNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_checkListNo": return _checkListNo;
                    case "_itemNumber": return _itemNumber;
                    case "_checkListProcess": return _checkListProcess;
                    case "_checkListID": return _checkListID;
                    case "_checkListInstruction": return _checkListInstruction;
                    case "_checkListSequence": return _checkListSequence;
                    case "_checkListScanRequired": return _checkListScanRequired;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_checkListNo": _checkListNo = (int)value; break;
                    case "_itemNumber": _itemNumber = (string)value; break;
                    case "_checkListProcess": _checkListProcess = value == null ? 0 : Convert.ToInt32(value); break;
                    case "_checkListID": _checkListID = (string)value; break;
                    case "_checkListInstruction": _checkListInstruction = (string)value; break;
                    case "_checkListSequence": _checkListSequence = (int?)value; break;
                    case "_checkListScanRequired": _checkListScanRequired = (bool?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(CheckList other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_checkListNo, other._checkListNo);
        }
    }
}
