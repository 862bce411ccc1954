/*
 * Maps one security-group row to an object with an int key and a name. Each property setter does
 * nothing when the value is unchanged. Otherwise it calls OnPropertyChanging with the old value
 * and the private field name, assigns the field, then calls OnPropertyChanged. The mapper reaches
 * both fields by private name through the IObjectHelper indexer, and GetPrimaryKeyMember returns
 * the key field's name in that same form.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A security group: a named set of permissions (SecurityGrpAccess rows) that employees are
    /// made members of (EmployeeSecurity rows, per scope).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class SecurityGrp : PersistBase<SecurityGrp>, Wilson.ORMapper.IObjectHelper, IComparable<SecurityGrp>
    {
        #region fields
        private int _securityGrpId;
        private string _securityGrpName;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marked for data-binding tools as both primary key and identity; it is the value
        /// GetPrimaryKeyValue returns.
        /// </summary>
        [DataObjectField(true, true)]
        public int SecurityGrpId
        {
            get { return _securityGrpId; }
            set
            {
                if (!(_securityGrpId == value))
                {
                    OnPropertyChanging("SecurityGrpId", _securityGrpId, "_securityGrpId");
                    _securityGrpId = value;
                    OnPropertyChanged("SecurityGrpId");
                }
            }
        }

        public string SecurityGrpName
        {
            get { return _securityGrpName; }
            set
            {
                if (!(_securityGrpName == value))
                {
                    OnPropertyChanging("SecurityGrpName", _securityGrpName, "_securityGrpName");
                    _securityGrpName = value;
                    OnPropertyChanged("SecurityGrpName");
                }
            }
        }

        #endregion

        protected SecurityGrp() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _securityGrpId;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_securityGrpId";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_securityGrpId": return _securityGrpId;
                    case "_securityGrpName": return _securityGrpName;
                    // Any name other than the two mapped fields throws, so a field added to the
                    // class needs a case here and in the setter before the mapper can reach it.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While IsLoading, a null from the store is ignored, so the field keeps what it
                // had: 0 for the id or null for the name on a new object.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_securityGrpId": _securityGrpId = (int)value; break;
                    case "_securityGrpName": _securityGrpName = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders groups by id alone, so the name plays no part in the order; a null other throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(SecurityGrp other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_securityGrpId, other._securityGrpId);
        }
    }
}
