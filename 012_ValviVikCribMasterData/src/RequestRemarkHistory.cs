/*
 * Represents one remark entry attached to a request, holding who wrote it, when, its text and a
 * privacy byte. DataPortal_Create stamps the current user's id, name and time, and OnNewParent
 * copies the request number from the nearest Request or RequestDetail ancestor. Public property
 * setters raise changing and changed notifications only when the value differs, passing the
 * backing field name. The IObjectHelper indexer reads and writes those same backing fields by name
 * for the mapper, bypassing the setters. CanViewIfPrivateRestricted combines the privacy byte with
 * the author's id, and CompareTo orders entries by history number.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;

using Csla;
using Csla.Data;
using Csla.Core;

using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Remark History is a class that contains the history of ReqRemark objects
    /// These are used to keep track of where a ReqRemark came from, and who ment it
    /// </summary>
    [Serializable]
    [DefaultSort("ReqRemDate", DefaultSortType.Descending)]
    [System.ComponentModel.DataObject(true)]
    public class RequestRemarkHistory : PersistBase<RequestRemarkHistory>, Wilson.ORMapper.IObjectHelper, IComparable<RequestRemarkHistory>
    {
        private int _reqRemHistoryNo;
        private int _reqNo;
        private int? _reqDetNo;
        private string _reqRemEmployeeID;
        private string _reqRemarkText;
        /// <summary>
        /// Null and 0 both count as not private in CanViewIfPrivateRestricted; any other value
        /// limits viewing to the author.
        /// </summary>
        private byte? _reqRemPrivateOption;
        private DateTime _reqRemDate;
        /// <summary>
        /// Has no property setter, so it is filled only in DataPortal_Create or through the
        /// IObjectHelper indexer.
        /// </summary>
        private string _reqRemEmployeeName;

        /// <summary>
        /// Uses the protected parameterless constructor, so nothing in this class stamps the
        /// employee, name or date on the returned instance.
        /// </summary>
        public static RequestRemarkHistory GetNullEntry()
        {
            return new RequestRemarkHistory();
        }

        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            // Runs after base.DataPortal_Create, so these stamps are the values the new object
            // ends up with.
            this.ReqRemEmployeeID = EMPLOYEE.GetCurrentUserId();
            // Goes through the ReqRemDate setter, which strips milliseconds before raising the
            // change notification.
            this.ReqRemDate = Csla.WORMapper.Util.DateTimeHelper.Now;

            // Written straight to the field because ReqRemEmployeeName has no setter, so no change
            // notification is raised for it.
            _reqRemEmployeeName = EMPLOYEE.GetCurrentUserName();
        }

        public override void OnNewParent(IParent parent)
        {
            base.OnNewParent(parent);

            // A Request ancestor wins: once it is found, the method returns without looking for a
            // RequestDetail.
            Request request = this.GetAncestor(typeof(Request)) as Request;
            if (request != null)
            {
                ReqNo = request.ReqNo;
                return;
            }

            // Fallback when no Request ancestor exists; if neither ancestor is found, ReqNo keeps
            // its previous value, and ReqDetNo is never set here.
            RequestDetail requestDetail = this.GetAncestor(typeof(RequestDetail)) as RequestDetail;
            if (requestDetail != null)
            {
                ReqNo = requestDetail.ReqNo;
            }
        }


        #region Business Rules

        /// <summary>
        /// Handler to intercept requests for property names
        /// </summary>
        /// <param name="target"></param>
        /// <param name="propertyName"></param>
        /// <param name="friendlyName"></param>
        /// <returns></returns>
        private static bool GetFriendlyPropertyName(object target, string propertyName, out string friendlyName)
        {
            // First pass, try annotation of DisplayInDataGridColumn Name
            friendlyName = ValviVik.CribMaster.Data.Util.FriendlyPropertyNameLookup.ExtractNameFromDisplayColumnAttribute(typeof(RequestRemarkHistory), propertyName);

            // Second pass; strip prefix
            if (string.IsNullOrEmpty(friendlyName))
            {
                friendlyName = ValviVik.CribMaster.Data.Util.FriendlyPropertyNameLookup.StripPrefix("ReqRem", propertyName);
            }

            // Returns true whatever the two passes produced, so the handler always claims to have
            // supplied a name.
            return true;
        }

        protected override void AddBusinessRules()
        {
            // Registers the handler against this type each time AddBusinessRules runs, before the
            // base rules are added.
            ValviVik.CribMaster.Data.Util.FriendlyPropertyNameLookup.RegisterNameHandler(typeof(RequestRemarkHistory), new Csla.Validation.RuleArgs.GetFriendlyPropertyNameHandler(GetFriendlyPropertyName));
            base.AddBusinessRules();
        }

        #endregion

        [System.ComponentModel.Browsable(false)]
        public bool CanViewIfPrivateRestricted
        {
            get
            {
                // Worked cases: option null becomes 0, so the entry is visible to everyone; option
                // 1 with an author id equal to the current user id is visible; option 1 with a
                // different id gives false. Static string.Equals treats two null ids as equal.
                return this.ReqRemPrivateOption.GetValueOrDefault((byte)0) == 0
                    || string.Equals(this.ReqRemEmployeeID, EMPLOYEE.GetCurrentUserId());
            }
        }

        #region Business Properties
        /// <summary>
        /// Marks this property as the primary key and an identity column for data-binding tools,
        /// and the internal setter keeps outside callers from changing it.
        /// </summary>
        [DataObjectField(true, true), System.ComponentModel.ReadOnly(true)]
        public int ReqRemHistoryNo
        {
            get { return _reqRemHistoryNo; }
            internal set
            {
                if (_reqRemHistoryNo != value)
                {
                    // Passes the old value and the backing field name, the same name the
                    // IObjectHelper indexer and GetPrimaryKeyMember use.
                    OnPropertyChanging("ReqRemHistoryNo", _reqRemHistoryNo, "_reqRemHistoryNo");
                    _reqRemHistoryNo = value;
                    OnPropertyChanged("ReqRemHistoryNo");
                }
            }
        }

        public int ReqNo
        {
            get { return _reqNo; }
            set
            {
                if (_reqNo != value)
                {
                    OnPropertyChanging("ReqNo", _reqNo, "_reqNo");
                    _reqNo = value;
                    OnPropertyChanged("ReqNo");
                }
            }
        }

        /// <summary>
        /// Read-only for callers outside the assembly; OnNewParent never sets it, so it is filled
        /// through the internal setter or the mapper.
        /// </summary>
        [DisplayColumn("Detail No.", 5)]
        [ReadOnly(true)]
        public int? ReqDetNo
        {
            get { return _reqDetNo; }
            internal set
            {
                if (_reqDetNo != value)
                {
                    OnPropertyChanging("ReqDetNo", _reqDetNo, "_reqDetNo");
                    _reqDetNo = value;
                    OnPropertyChanged("ReqDetNo");
                }
            }
        }


        [DisplayColumn("Employee", 1)]
        [ReadOnly(true)]
        public string ReqRemEmployeeID
        {
            get { return _reqRemEmployeeID; }
            internal set
            {
                if (_reqRemEmployeeID != value)
                {
                    OnPropertyChanging("ReqRemEmployeeID", _reqRemEmployeeID, "_reqRemEmployeeID");
                    _reqRemEmployeeID = value;
                    OnPropertyChanged("ReqRemEmployeeID");
                }
            }
        }

        [DisplayColumn("Remarks", 3)]
        public string ReqRemarkText
        {
            get { return _reqRemarkText; }
            set
            {
                if (_reqRemarkText != value)
                {
                    OnPropertyChanging("ReqRemarkText", _reqRemarkText, "_reqRemarkText");
                    _reqRemarkText = value;
                    OnPropertyChanged("ReqRemarkText");
                }
            }
        }

        [DisplayColumn("Private", 4)]
        public byte? ReqRemPrivateOption
        {
            get { return _reqRemPrivateOption; }
            set
            {
                if (_reqRemPrivateOption != value)
                {
                    OnPropertyChanging("ReqRemPrivateOption", _reqRemPrivateOption, "_reqRemPrivateOption");
                    _reqRemPrivateOption = value;
                    OnPropertyChanged("ReqRemPrivateOption");
                }
            }
        }


        [DisplayColumn("Date", 0)]
        [ReadOnly(true)]
        public DateTime ReqRemDate
        {
            get { return _reqRemDate; }
            internal set
            {
                if (_reqRemDate != value)
                {
                    OnPropertyChanging("ReqRemDate", _reqRemDate, "_reqRemDate");
                    _reqRemDate = value;
                    // The equality check above compares the unstripped value, so a new value that
                    // differs only in milliseconds still raises both events, and the stored value
                    // then equals the old one.
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _reqRemDate);
                    OnPropertyChanged("ReqRemDate");
                }
            }
        }

        [DisplayColumn("Name", 2)]
        public string ReqRemEmployeeName
        {
            // Read-only, with no change notification, since the name comes from creation or
            // loading only.
            get { return _reqRemEmployeeName; }
        }
        #endregion

        protected RequestRemarkHistory()
        {
        }

        /// <summary>
        /// startTracking is forwarded unchanged to the base constructor.
        /// </summary>
        public RequestRemarkHistory(bool startTracking) : base(startTracking)
        {
        }

        #region Interfaces
        public override object GetPrimaryKeyValue()
        {
            // Must match the field named by GetPrimaryKeyMember and the "_reqRemHistoryNo" case of
            // the indexer.
            return this._reqRemHistoryNo;
        }
        protected override string GetPrimaryKeyMember()
        {
            return "_reqRemHistoryNo";
        }

        #region IObjectHelper Members
        /// <summary>
        /// Keys are the private field names, not the property names; any other name throws in both
        /// get and set.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reqRemHistoryNo":
                        return _reqRemHistoryNo;
                    case "_reqNo":
                        return _reqNo;
                    case "_reqDetNo":
                        return _reqDetNo;
                    case "_reqRemEmployeeID":
                        return _reqRemEmployeeID;
                    case "_reqRemarkText":
                        return _reqRemarkText;
                    case "_reqRemPrivateOption":
                        return _reqRemPrivateOption;
                    case "_reqRemDate":
                        return _reqRemDate;
                    case "_reqRemEmployeeName":
                        return _reqRemEmployeeName;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null value is ignored and the field keeps its current value, so
                // nullable fields such as _reqDetNo stay at their defaults instead of receiving a
                // null.
                if (value == null && IsLoading)
                {
                    // Workaround for nullable value members again  (see Expiration Date test case)
                    return;
                }

                switch (memberName)
                {
                    case "_reqRemHistoryNo":
                        // Outside loading, unboxing a null here throws, and each cast needs the
                        // exact boxed type; for example a boxed short given for
                        // _reqRemPrivateOption raises InvalidCastException.
                        _reqRemHistoryNo = (int)value;
                        break;
                    case "_reqNo":
                        _reqNo = (int)value;
                        break;
                    case "_reqDetNo":
                        _reqDetNo = (int?)value;
                        break;
                    case "_reqRemEmployeeID":
                        _reqRemEmployeeID = (string)value;
                        break;
                    case "_reqRemarkText":
                        _reqRemarkText = (string)value;
                        break;
                    case "_reqRemPrivateOption":
                        _reqRemPrivateOption = (byte?)value;
                        break;
                    case "_reqRemDate":
                        // Assigns the field directly, so milliseconds are not stripped and no
                        // change notification fires, unlike the ReqRemDate setter.
                        _reqRemDate = (DateTime)value;
                        break;
                    case "_reqRemEmployeeName":
                        _reqRemEmployeeName = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion IObjectHelper Members

        #region IComparable<RequestRemarkHistory> Members
        /// <summary>
        /// Compares only history numbers: for 5 against 9 it returns -1, for 9 against 5 it returns
        /// 1, and for equal numbers 0, even if the remarks differ. A null other throws when its
        /// field is read.
        /// </summary>
        public int CompareTo(RequestRemarkHistory other)
        {
            int retVal;
            if (this._reqRemHistoryNo == other._reqRemHistoryNo)
            {
                retVal = 0;
            }
            else
            {
                if (this._reqRemHistoryNo > other._reqRemHistoryNo)
                    retVal = 1;
                else
                    retVal = -1;
            }
            return retVal;
        }
        #endregion
        #endregion
    }
}
