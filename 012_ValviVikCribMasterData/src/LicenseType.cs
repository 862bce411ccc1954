/*
 * LicenseType is a persistable record holding an integer key and a description, exposed read-only
 * to data binding and settable only inside the assembly. Property setters report changes through
 * OnPropertyChanging and OnPropertyChanged, passing a callback that can write a value back into
 * the field. The mapper instead reads and writes the backing fields by name through the
 * IObjectHelper indexer, which skips those notifications. The same key serves as the primary key,
 * as the name-value pair's key and as the sort order in CompareTo.
 */
using System;
using System.Linq;

using Csla;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Code Behind partial class for LicenseType
    /// </summary>	
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public partial class LicenseType 
        :
        PersistBase<LicenseType>, //base class extensions
        Csla.WORMapper.INameValueBase<int, string>, // mapped interface
        Wilson.ORMapper.IObjectHelper, // provides indirect access to some private storages
        System.IComparable<LicenseType> // CompareTo implementation

    {
        #region INameValueBase
        Csla.NameValueListBase<int, string>.NameValuePair Csla.WORMapper.INameValueBase<int, string>.ToNameValuePair()
        {
            // Pairs the key with Description, so a name-value list built from these records shows
            // descriptions keyed by LicenseTypeMember.
            return new Csla.NameValueListBase<int, string>.NameValuePair(LicenseTypeMember, Description);
        }
        #endregion

        #region Property Definitions

        private int _licenseTypeMember;
        [System.ComponentModel.DataObjectField(true, false)]
        [System.ComponentModel.ReadOnly(true)]
        public int LicenseTypeMember
        {
            get { return _licenseTypeMember; }
            internal set
            {
                // Assigning the current value returns without raising either change event.
                if (_licenseTypeMember != value)
                {
                    // Runs before the field changes, handing over the old value and a lambda that
                    // writes a given value into the field.
                    OnPropertyChanging(PropertyChangedType.LicenseTypeMember, _licenseTypeMember, val => _licenseTypeMember = (int)val );
                    _licenseTypeMember = value;
                    OnPropertyChanged(PropertyChangedType.LicenseTypeMember);
                }
            }
        }

        private string _description;
        [System.ComponentModel.ReadOnly(true)]
        public string Description
        {
            get { return _description; }
            internal set
            {
                if (_description != value)
                {
                    OnPropertyChanging(PropertyChangedType.Description, _description, val => _description = (string)val);
                    _description = value;
                    OnPropertyChanged(PropertyChangedType.Description);
                }
            }
        }
        #endregion

        #region Constructors
        protected LicenseType() { ; }
        #endregion

        public override object GetPrimaryKeyValue()
        {
            return _licenseTypeMember;
        }
        protected override System.String GetPrimaryKeyMember()
        {
            // This string must match the case label the IObjectHelper indexer switches on, or
            // lookups by key member name throw.
            return "_licenseTypeMember";
        }


        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_licenseTypeMember": return this._licenseTypeMember;
                    case "_description": return this._description;
 
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null for either member leaves the field unchanged; outside
                // loading, a null for _licenseTypeMember fails the unboxing cast to int.
                if (value == null && this.IsLoading)
                {
				    // ignore null values when loading from DAL - so a check is not needed in mapping stubs
                    return;
                }
                switch (memberName)
                {
                    case "_licenseTypeMember":
                        this._licenseTypeMember = (int)value;
                        break;
                    case "_description":
                        this._description = (string)value;
                        break;

                    // Unknown member names throw, so any new persisted field needs a case both
                    // here and in the getter.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        public int CompareTo(LicenseType other)
        {
            int rtn = 0;
            // Orders by key alone, ignoring Description; for example, key 3 against key 7 gives
            // -1, and 7 against 3 gives 1.
            if (_licenseTypeMember == other._licenseTypeMember)
            {
                rtn = 0;
            }
            else if(_licenseTypeMember > other._licenseTypeMember)
            {
                rtn = 1;
            }
            else
            {
                rtn = -1;
            }
            return rtn;
        }
    }
}
