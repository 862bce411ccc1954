using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A kind of relation between two items.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class RelationshipType : PersistBase<RelationshipType>, Wilson.ORMapper.IObjectHelper, IComparable<RelationshipType>
    {
        #region fields
        private int _relationshipTypeNo;
        private string _relationshipTypeDescription;
        private bool? _predefined;
        private int? _usageType;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("No.", -1)]
        public int RelationshipTypeNo
        {
            get { return _relationshipTypeNo; }
            set
            {
                if (!(_relationshipTypeNo == value))
                {
                    OnPropertyChanging("RelationshipTypeNo", _relationshipTypeNo, "_relationshipTypeNo");
                    _relationshipTypeNo = value;
                    OnPropertyChanged("RelationshipTypeNo");
                }
            }
        }

        [DisplayColumn("Relation Type", 0)]
        public string RelationshipTypeDescription
        {
            get { return _relationshipTypeDescription; }
            set
            {
                if (!(_relationshipTypeDescription == value))
                {
                    OnPropertyChanging("RelationshipTypeDescription", _relationshipTypeDescription, "_relationshipTypeDescription");
                    _relationshipTypeDescription = value;
                    OnPropertyChanged("RelationshipTypeDescription");
                }
            }
        }

        [DisplayColumn("Predefined", 1)]
        public bool? Predefined
        {
            get { return _predefined; }
            set
            {
                if (!(System.Object.Equals(_predefined, value)))
                {
                    OnPropertyChanging("Predefined", _predefined, "_predefined");
                    _predefined = value;
                    OnPropertyChanged("Predefined");
                }
            }
        }

        [DisplayColumn("Usage Type", 2)]
        public int? UsageType
        {
            get { return _usageType; }
            set
            {
                if (!(System.Object.Equals(_usageType, value)))
                {
                    OnPropertyChanging("UsageType", _usageType, "_usageType");
                    _usageType = value;
                    OnPropertyChanged("UsageType");
                }
            }
        }

        #endregion

        protected RelationshipType() { /* require use of factory methods */ }

        private static Csla.WORMapper.Util.ObjectCache<RelationshipType, int> _relationshipTypeCache;

        public static Csla.WORMapper.Util.ObjectCache<RelationshipType, int> RelationshipTypeCache
        {
            get
            {
                if (_relationshipTypeCache == null)
                    _relationshipTypeCache = new Csla.WORMapper.Util.ObjectCache<RelationshipType, int>();
                return _relationshipTypeCache;
            }
        }

        public override object GetPrimaryKeyValue()
        {
            return _relationshipTypeNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_relationshipTypeNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_relationshipTypeNo": return _relationshipTypeNo;
                    case "_relationshipTypeDescription": return _relationshipTypeDescription;
                    case "_predefined": return _predefined;
                    case "_usageType": return _usageType;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_relationshipTypeNo": _relationshipTypeNo = (int)value; break;
                    case "_relationshipTypeDescription": _relationshipTypeDescription = (string)value; break;
                    case "_predefined": _predefined = (bool?)value; break;
                    case "_usageType": _usageType = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(RelationshipType other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_relationshipTypeNo, other._relationshipTypeNo);
        }
    }
}
