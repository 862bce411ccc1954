/*
 * Represents one transfer status row, an int number with a description, as a persistable lookup
 * object. Its properties have internal setters and are marked read-only, so values come in through
 * the IObjectHelper indexer during load. The record can be turned into a Csla name/value pair
 * keyed by the number, and records sort numerically. A nested enum names seven status numbers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Csla.WORMapper;
using Wilson.ORMapper;
using Csla;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public partial class TransferStatus
        : PersistBase<TransferStatus>, INameValueBase<int, string>, Wilson.ORMapper.IObjectHelper, IComparable<TransferStatus>
    {
        /// <summary>
        /// Each member has an explicit value from 0 to 6, so reordering the members does not change
        /// any number. No member of this class converts between this enum and _transferStatusNo.
        /// </summary>
        public enum TransferStatusValues
        {
            Open = 0
            , InTransit = 1
            , Approved = 2
            , OffSite = 3
            , Complete = 4
            , Cancelled = 5
            , Delete = 6
        }
        /// <summary>
        /// Being an int, the key starts at 0 on a new object, which is the same number the enum
        /// gives Open.
        /// </summary>
        private int _transferStatusNo;
        private string _transferStatusDescription;

        #region Business Methods

        /// <summary>
        /// Builds the pair from the number and the description fields directly. A record that was
        /// never loaded gives the pair 0 and null.
        /// </summary>
        public Csla.NameValueListBase<int, string>.NameValuePair ToNameValuePair()
        {
            return new NameValueListBase<int, string>.NameValuePair(this._transferStatusNo, this._transferStatusDescription);
        }

        #endregion

        #region Properties

        /// <summary>
        /// DataObjectField marks this as the key and not an identity. The internal setter and
        /// ReadOnly(true) keep outside code and designers from changing it.
        /// </summary>
        [DataObjectField(true, false)]
        [ReadOnly(true)]
        public int TransferStatusNo
        {
            get { return _transferStatusNo; }
            internal set
            {
                if (_transferStatusNo != value)
                {
                    OnPropertyChanging("TransferStatusNo", _transferStatusNo, "_transferStatusNo");
                    _transferStatusNo = value;
                    OnPropertyChanged("TransferStatusNo");
                }
            }
        }

        [ReadOnly(true)]
        public string TransferStatusDescription
        {
            get { return _transferStatusDescription; }
            internal set
            {
                if (_transferStatusDescription != value)
                {
                    OnPropertyChanging("TransferStatusDescription", _transferStatusDescription, "_transferStatusDescription");
                    _transferStatusDescription = value;
                    OnPropertyChanged("TransferStatusDescription");
                }
            }
        }
        #endregion

        #region Persistence

        protected TransferStatus()
        {
        }


        /// <summary>
        /// Returns a reference to the primary key value of this object.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            // Boxes the int, so callers always get an object holding a number, such as 3, and
            // never null.
            return this._transferStatusNo;
        }

        /// <summary>
        /// Returns the name of the primary key member of this object.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_transferStatusNo";
        }

        #region PersistBase

        #region ORMapper

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_transferStatusNo":
                        return _transferStatusNo;
                    case "_transferStatusDescription":
                        return _transferStatusDescription;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // loading an optional column 'value' may be null
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_transferStatusNo":
                        // The (int)value cast needs a boxed int exactly. A boxed short or long
                        // throws InvalidCastException.
                        this._transferStatusNo = (int)value;
                        break;
                    case "_transferStatusDescription":
                        this._transferStatusDescription = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        #endregion

        #region ISortable Members

        /// <summary>
        /// Compares the numbers without subtraction, so the result is always -1, 0 or 1. For
        /// example, 2 against 5 gives -1 and 5 against 2 gives 1. other must not be null.
        /// </summary>
        public int CompareTo(TransferStatus other)
        {
            int result;
            if (_transferStatusNo == other._transferStatusNo)
                result = 0;
            else if (_transferStatusNo > other._transferStatusNo)
                result = 1;
            else
                result = -1;
            return result;
        }

        #endregion

        #endregion
    }
}
