/*
 * Holds one saved key/value pair and stores it under the integer CheckNo. A check is built either
 * from two strings or from a check node of a saved report's XML. Each property setter acts only
 * when the new value differs: it calls OnPropertyChanging with the old value and the backing
 * field's name, writes the field, then calls OnPropertyChanged. The mapper reads and writes the
 * same fields by field name through the IObjectHelper indexer, which assigns them directly and
 * raises neither call.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A saved key/value choice of a Ranger report.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class Check : PersistBase<Check>, Wilson.ORMapper.IObjectHelper, IComparable<Check>
    {
        #region fields
        private int _checkNo;
        private string _key;
        private string _value;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int CheckNo
        {
            get { return _checkNo; }
            set
            {
                if (!(_checkNo == value))
                {
                    OnPropertyChanging("CheckNo", _checkNo, "_checkNo");
                    _checkNo = value;
                    OnPropertyChanged("CheckNo");
                }
            }
        }

        public string Key
        {
            get { return _key; }
            set
            {
                if (!(_key == value))
                {
                    OnPropertyChanging("Key", _key, "_key");
                    _key = value;
                    OnPropertyChanged("Key");
                }
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                if (!(_value == value))
                {
                    OnPropertyChanging("Value", _value, "_value");
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        #endregion

        protected Check() { /* require use of factory methods */ }

        public static Check Create(string key, string value)
        {
            // Key and Value are set through the properties rather than the fields, so both
            // assignments go through the same change calls as any later edit.
            Check check = CreateChild();
            check.Key = key;
            check.Value = value;
            return check;
        }

        /// <summary>
        /// A check read from a saved report's XML (its Key and Value elements).
        /// </summary>
        public static Check Get(WxXmlDocument xDoc, System.Xml.XmlNode checkNode)
        {
            // Both elements are read from the same check node, and the pair then goes through
            // Create, so a check read from XML starts out the same way as one made from two
            // strings.
            return Create(xDoc.GetStringFromNode(checkNode, "Key"), xDoc.GetStringFromNode(checkNode, "Value"));
        }

        public override object GetPrimaryKeyValue()
        {
            return _checkNo;
        }

        /// <summary>
        /// Returns the field name, not the property name, because the mapper addresses members by
        /// the same field names the indexer switches on.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_checkNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_checkNo": return _checkNo;
                    case "_key": return _key;
                    case "_value": return _value;
                    // Only the three field names are known here, so renaming a field means
                    // renaming it in both switches and in GetPrimaryKeyMember.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null that arrives while IsLoading is set is ignored, and the field keeps its
                // current value. Outside loading, a null for _checkNo throws when it is unboxed to
                // int, while the two strings simply become null.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_checkNo": _checkNo = (int)value; break;
                    case "_key": _key = (string)value; break;
                    case "_value": _value = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(Check other)
        {
            // Orders by CheckNo alone, so a check numbered 3 sorts before 7 whatever their keys.
            // other must be non-null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_checkNo, other._checkNo);
        }
    }
}
