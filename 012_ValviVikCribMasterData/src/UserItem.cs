/*
 * Generic base for item-assignment rows. Each concrete T derives from UserItem<T> and inherits one
 * set of fields: a key, an ID and an item number. Setters and the field-name indexer work as in
 * the other persistable rows. CompareTo can read other._userItemNo because T is constrained to
 * this class. DeferredDelete is a registered CSLA property rather than a mapped field, so the
 * indexer neither reads nor writes it.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An item assigned to a row of a user table (tables UserItem1..UserItem6).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public class UserItem<T> : PersistBase<T>, IUserItemData, Wilson.ORMapper.IObjectHelper, IComparable<T>
        where T : UserItem<T>
    {
        #region DeferredDelete Property
        /// <summary>
        /// A static field of a generic class exists once per closed type, so each UserItem&lt;T&gt;
        /// instantiation registers its own DeferredDelete property info.
        /// </summary>
        private static Csla.PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new Csla.PropertyInfo<bool>("DeferredDelete"));

        /// <summary>
        /// Set to delete the row when its parent is saved.
        /// </summary>
        public bool DeferredDelete
        {
            // The value lives in the property store behind DeferredDeleteProperty, not in a
            // backing field of this class.
            get { return GetProperty<bool>(DeferredDeleteProperty); }
            set { SetProperty<bool>(DeferredDeleteProperty, value); }
        }
        #endregion

        #region fields
        private int _userItemNo;
        private string _iD;
        private string _itemNumber;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marks UserItemNo for data binding as the primary key and an identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int UserItemNo
        {
            get { return _userItemNo; }
            set
            {
                if (!(_userItemNo == value))
                {
                    OnPropertyChanging("UserItemNo", _userItemNo, "_userItemNo");
                    _userItemNo = value;
                    OnPropertyChanged("UserItemNo");
                }
            }
        }

        public string ID
        {
            get { return _iD; }
            set
            {
                if (!(_iD == value))
                {
                    OnPropertyChanging("ID", _iD, "_iD");
                    _iD = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (!(_itemNumber == value))
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        #endregion

        /// <summary>
        /// Protected, so only subclasses can construct it directly.
        /// </summary>
        protected UserItem() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _userItemNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_userItemNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_userItemNo": return _userItemNo;
                    case "_iD": return _iD;
                    case "_itemNumber": return _itemNumber;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null value while loading is dropped and the field keeps its value. Outside
                // loading, a null for _userItemNo fails the (int) cast.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_userItemNo": _userItemNo = (int)value; break;
                    case "_iD": _iD = (string)value; break;
                    case "_itemNumber": _itemNumber = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by UserItemNo only. other must not be null, and because it is typed T, only rows
        /// of the same concrete type can be compared.
        /// </summary>
        public int CompareTo(T other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_userItemNo, other._userItemNo);
        }
    }
}
