/*
 * Represents a crib row in the ATR database, keyed by the short CribMember, with its FOD option,
 * work-order requirement, type, device-crib link and two integer user columns. Property setters
 * raise OnPropertyChanging and OnPropertyChanged only on real changes. The mapper reads and writes
 * the fields by name through the IObjectHelper indexer. Names the indexer does not map go to the
 * base class's IObjectHelperUnknownGet and IObjectHelperUnknownSet instead of throwing.
 * SetCribType loads, changes and saves a crib in one call.
 */
using System;
using ValviVik.CribMaster.Data;
using System.ComponentModel;
using Csla.Core;
using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.ATR.Data
{
    [Serializable()]
	[ForceLocalAttribute]
	[DataObject(true)]
    public class Crib : PersistBase<Crib>, ISupportCustomFields, IObjectHelper, IComparable<Crib>
    {
        #region Custom

        //==========================================================
        ///<summary> Purpose: Delete references to a <see cref="Crib"/>. </summary>
        ///<remarks>  Architectural Intent: Internal use only.
        ///           Remember to update this whenever update Crib. </remarks>
        /// 
        public override void DeleteReferences(TransactionContext transaction)
        {
            //There are no other tables that refer to Crib table.
        }

        #endregion Custom

        #region Private Members

        /// <summary>
        /// Key field. The text "_cribMember" in GetPrimaryKeyMember and in the indexer cases must
        /// match this name.
        /// </summary>
        private short _cribMember;
        private byte? _cribFODOption;
        private bool? _requireWOForIssue;
        private int? _cribType;
        private int? _deviceCrib;
        private int? _user1;
        private int? _user2;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// DataObjectField(true, false) marks this as the primary key but not an identity column
        /// for data-binding designers.
        /// </summary>
        [DataObjectField(true, false)]
        public short CribMember
        {
            get { return _cribMember; }
            set
            {
                if (_cribMember != value)
                {
                    OnPropertyChanging("CribMember", _cribMember, "_cribMember");

                    _cribMember = value;
                    OnPropertyChanged("CribMember");
                }
            }
        }

        /// <summary> Gets or sets the CribFODOption. </summary>
        public byte? CribFODOption
        {
            get { return _cribFODOption; }
            set
            {
                if (_cribFODOption != value)
                {
                    OnPropertyChanging("CribFODOption", _cribFODOption, "_cribFODOption");

                    _cribFODOption = value;
                    OnPropertyChanged("CribFODOption");
                }
            }
        }

        /// <summary>
        /// Nullable, so "no value" is stored as a separate state from false.
        /// </summary>
        public bool? RequireWOForIssue
        {
            get { return _requireWOForIssue; }
            set
            {
                if (_requireWOForIssue != value)
                {
                    OnPropertyChanging("RequireWOForIssue", _requireWOForIssue, "_requireWOForIssue");

                    _requireWOForIssue = value;
                    OnPropertyChanged("RequireWOForIssue");
                }
            }
        }

        public int? CribType
        {
            get { return _cribType; }
            set
            {
                if (_cribType != value)
                {
                    OnPropertyChanging("CribType", _cribType, "_cribType");
                    _cribType = value;
                    OnPropertyChanged("CribType");
                }
            }
        }

        /// <summary>
        /// Holds the number of the device crib this crib points to; SetCribType leaves it null on
        /// the device crib itself.
        /// </summary>
        public int? DeviceCrib
        {
            get { return _deviceCrib; }
            set
            {
                if (_deviceCrib != value)
                {
                    OnPropertyChanging("DeviceCrib", _deviceCrib, "_deviceCrib");
                    _deviceCrib = value;
                    OnPropertyChanged("DeviceCrib");
                }
            }
        }

        public int? User1
        {
            get { return _user1; }
            set
            {
                if (_user1 != value)
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }

        public int? User2
        {
            get { return _user2; }
            set
            {
                if (_user2 != value)
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Stores a crib's type and its link to the device crib: the device crib itself has
        /// none, every other crib points to it.
        /// </summary>
        public static void SetCribType(int cribNumber, int cribType, int deviceCrib)
        {
            // Loads the crib by number. The setters flag only values that differ, but Save is
            // called either way.
            Crib c = Get(cribNumber);
            c.CribType = cribType;
            // For example, SetCribType(4, 2, 3) stores CribType 2 and DeviceCrib 3, while
            // SetCribType(3, 2, 3) stores CribType 2 and DeviceCrib null.
            c.DeviceCrib = cribNumber == deviceCrib ? (int?)null : deviceCrib;
            c.Save();
        }

        #region Constructors
        /// <summary> Initializes a new instance of the <see cref="Crib"/> class. </summary>
        protected Crib()
        { /* required by abstract base class */ }
		
        #endregion Constructors

        #region IObjectHelper Members

        public override object GetPrimaryKeyValue()
        {
            return _cribMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_cribMember";
        }

        /// <summary>
        /// Writes go straight to the fields, so values set here raise no change notifications.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_cribMember":
                        return _cribMember;
                    case "_cribFODOption":
                        return _cribFODOption;
                    case "_requireWOForIssue":
                        return _requireWOForIssue;
                    case "_cribType":
                        return _cribType;
                    case "_deviceCrib":
                        return _deviceCrib;
                    case "_user1":
                        return _user1;
                    case "_user2":
                        return _user2;
					
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // While loading, nulls are dropped and the field keeps its value. Outside loading,
                // a null for _cribMember fails the unboxing cast to short with
                // NullReferenceException.
                if (value == null && IsLoading == true)
                    return;
				
                switch (memberName)
                {
                    case "_cribMember":
                        // Unboxing needs a boxed short exactly; a boxed int here throws
                        // InvalidCastException.
                        _cribMember = (short)value;
                        break;
                    case "_cribFODOption":
                        _cribFODOption = (byte?)value;
                        break;
                    case "_requireWOForIssue":
                        _requireWOForIssue = (bool?)value;
                        break;
                    case "_cribType":
                        _cribType = (int?)value;
                        break;
                    case "_deviceCrib":
                        _deviceCrib = (int?)value;
                        break;
                    case "_user1":
                        _user1 = (int?)value;
                        break;
                    case "_user2":
                        _user2 = (int?)value;
                        break;
					
                    default:
                        // Any name outside the seven cases reaches the base handler, including
                        // null values passed outside loading.
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }

		#endregion

		#region IComparable<Crib> Members

        /// <summary>
        /// Compares the key values directly; for example, crib 2 against crib 9 returns -1. other
        /// must not be null.
        /// </summary>
        public int CompareTo(Crib other)
        {
            if (this._cribMember == other._cribMember)
                return 0;
            else if (this._cribMember > other._cribMember)
                return 1;
            else
                return -1;
        }

        #endregion IComparable<Crib> Members
    }
}
