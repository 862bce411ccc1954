/*
 * Maps one grant row that links a security group to a function by their nullable int ids, with its
 * own int key SecurityGrpAccessNo. Setters skip unchanged values. Otherwise they call
 * OnPropertyChanging with the old value and the field name before assigning, and OnPropertyChanged
 * after. The mapper reads and writes the three fields by private name through the IObjectHelper
 * indexer, and CompareTo orders rows by the key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A permission (FunctionNames row) granted to a security group.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class SecurityGrpAccess : PersistBase<SecurityGrpAccess>, Wilson.ORMapper.IObjectHelper, IComparable<SecurityGrpAccess>
    {
        #region fields
        private int _securityGrpAccessNo;
        /// <summary>
        /// Both link ids are nullable, so a row may name no group or no function; the setters
        /// compare them with Object.Equals so that null and values compare without throwing.
        /// </summary>
        private int? _securityGrpId;
        private int? _functionID;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int SecurityGrpAccessNo
        {
            get { return _securityGrpAccessNo; }
            set
            {
                if (!(_securityGrpAccessNo == value))
                {
                    OnPropertyChanging("SecurityGrpAccessNo", _securityGrpAccessNo, "_securityGrpAccessNo");
                    _securityGrpAccessNo = value;
                    OnPropertyChanged("SecurityGrpAccessNo");
                }
            }
        }

        public int? SecurityGrpId
        {
            get { return _securityGrpId; }
            set
            {
                // Object.Equals on the boxed nullables: null against null is equal and raises
                // nothing, null against 5 differs and raises both notifications, and 5 against 5
                // is equal.
                if (!(System.Object.Equals(_securityGrpId, value)))
                {
                    OnPropertyChanging("SecurityGrpId", _securityGrpId, "_securityGrpId");
                    _securityGrpId = value;
                    OnPropertyChanged("SecurityGrpId");
                }
            }
        }

        public int? FunctionID
        {
            get { return _functionID; }
            set
            {
                if (!(System.Object.Equals(_functionID, value)))
                {
                    OnPropertyChanging("FunctionID", _functionID, "_functionID");
                    _functionID = value;
                    OnPropertyChanged("FunctionID");
                }
            }
        }

        #endregion

        protected SecurityGrpAccess() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _securityGrpAccessNo;
        }

        /// <summary>
        /// Returns the key field's name in the same form the indexer accepts, so the two must
        /// change together.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_securityGrpAccessNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_securityGrpAccessNo": return _securityGrpAccessNo;
                    case "_securityGrpId": return _securityGrpId;
                    case "_functionID": return _functionID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // During loading a null is skipped, so a missing link id leaves the field null on
                // a new object rather than setting it.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_securityGrpAccessNo": _securityGrpAccessNo = (int)value; break;
                    // A boxed int and a null both cast to int?, so outside loading a null here
                    // clears the id; a value of another boxed type fails with
                    // InvalidCastException.
                    case "_securityGrpId": _securityGrpId = (int?)value; break;
                    case "_functionID": _functionID = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Sorts by SecurityGrpAccessNo only, so two grants of the same group and function still
        /// get separate places; a null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(SecurityGrpAccess other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_securityGrpAccessNo, other._securityGrpAccessNo);
        }
    }
}
