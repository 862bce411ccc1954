/*
 * Models one row of user-defined data attached to another record. A type code and up to two text
 * keys say which record it belongs to, a template number names the template, and eighteen text
 * slots hold the values. Each property writes its field only on a real change and reports it
 * through OnPropertyChanging and OnPropertyChanged, while the mapper reads and writes the fields
 * directly through the IObjectHelper indexer, keyed by field name. TemplateObject looks up the
 * template on demand from the stored number. Clear resets the number and every slot through the
 * properties, but leaves the row's number, type and keys in place.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// ExtendUserData persistent class (table ExtendUserData): up to 18 user-defined values of a
    /// record, labelled by a template. TableType 0 is an item record: UDKEY1 the item number, and
    /// for a kit line UDKEY1 the kit and UDKEY2 the component item.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ExtendUserData : PersistBase<ExtendUserData>, Wilson.ORMapper.IObjectHelper, IComparable<ExtendUserData>
    {
        #region fields
        /// <summary>
        /// The row number and primary key; CompareTo orders rows by it.
        /// </summary>
        private int _extendUserDataNo;
        /// <summary>
        /// A short code for the kind of record the keys point at; it can be null.
        /// </summary>
        private short? _tableType;
        /// <summary>
        /// The owning record's keys, held as text; the type decides whether UDKEY2 is used. Both
        /// are compared by content in their setters.
        /// </summary>
        private string _uDKEY1;
        private string _uDKEY2;
        /// <summary>
        /// Only the number is stored; TemplateObject looks the template up from it on every read.
        /// </summary>
        private int? _templateID;
        /// <summary>
        /// Eighteen value slots, all plain strings; any conversion to numbers or dates is left to
        /// the code that reads them.
        /// </summary>
        private string _data1;
        private string _data2;
        private string _data3;
        private string _data4;
        private string _data5;
        private string _data6;
        private string _data7;
        private string _data8;
        private string _data9;
        private string _data10;
        private string _data11;
        private string _data12;
        private string _data13;
        private string _data14;
        private string _data15;
        private string _data16;
        private string _data17;
        private string _data18;
        #endregion

        #region Public Properties
        /// <summary>
        /// DataObjectField(true, true) marks this as the primary key and an identity column for
        /// designers and data-source controls.
        /// </summary>
        [DataObjectField(true, true)]
        public int ExtendUserDataNo
        {
            get { return _extendUserDataNo; }
            set
            {
                // Equal numbers skip both notifications, so setting the same key again raises
                // nothing.
                if (!(_extendUserDataNo == value))
                {
                    // The last argument is the field's name, the same string the indexer and
                    // GetPrimaryKeyMember use.
                    OnPropertyChanging("ExtendUserDataNo", _extendUserDataNo, "_extendUserDataNo");
                    _extendUserDataNo = value;
                    OnPropertyChanged("ExtendUserDataNo");
                }
            }
        }

        public short? TableType
        {
            get { return _tableType; }
            set
            {
                // Object.Equals compares the boxed values: null to null is no change, while null
                // to 0 is a change.
                if (!(System.Object.Equals(_tableType, value)))
                {
                    OnPropertyChanging("TableType", _tableType, "_tableType");
                    _tableType = value;
                    OnPropertyChanged("TableType");
                }
            }
        }

        public string UDKEY1
        {
            get { return _uDKEY1; }
            set
            {
                if (!(_uDKEY1 == value))
                {
                    // String == compares by content and case, so "a1" replacing "A1" counts as a
                    // change, while an equal copy does not.
                    OnPropertyChanging("UDKEY1", _uDKEY1, "_uDKEY1");
                    _uDKEY1 = value;
                    OnPropertyChanged("UDKEY1");
                }
            }
        }

        public string UDKEY2
        {
            get { return _uDKEY2; }
            set
            {
                if (!(_uDKEY2 == value))
                {
                    OnPropertyChanging("UDKEY2", _uDKEY2, "_uDKEY2");
                    _uDKEY2 = value;
                    OnPropertyChanged("UDKEY2");
                }
            }
        }

        public int? TemplateID
        {
            get { return _templateID; }
            set
            {
                // Null to 5 or 5 to null is a change; 5 to 5 is not, even though each side is
                // boxed separately.
                if (!(System.Object.Equals(_templateID, value)))
                {
                    OnPropertyChanging("TemplateID", _templateID, "_templateID");
                    _templateID = value;
                    OnPropertyChanged("TemplateID");
                }
            }
        }

        public string Data1
        {
            get { return _data1; }
            set
            {
                if (!(_data1 == value))
                {
                    OnPropertyChanging("Data1", _data1, "_data1");
                    _data1 = value;
                    OnPropertyChanged("Data1");
                }
            }
        }

        public string Data2
        {
            get { return _data2; }
            set
            {
                if (!(_data2 == value))
                {
                    OnPropertyChanging("Data2", _data2, "_data2");
                    _data2 = value;
                    OnPropertyChanged("Data2");
                }
            }
        }

        public string Data3
        {
            get { return _data3; }
            set
            {
                if (!(_data3 == value))
                {
                    OnPropertyChanging("Data3", _data3, "_data3");
                    _data3 = value;
                    OnPropertyChanged("Data3");
                }
            }
        }

        public string Data4
        {
            get { return _data4; }
            set
            {
                if (!(_data4 == value))
                {
                    OnPropertyChanging("Data4", _data4, "_data4");
                    _data4 = value;
                    OnPropertyChanged("Data4");
                }
            }
        }

        public string Data5
        {
            get { return _data5; }
            set
            {
                if (!(_data5 == value))
                {
                    OnPropertyChanging("Data5", _data5, "_data5");
                    _data5 = value;
                    OnPropertyChanged("Data5");
                }
            }
        }

        public string Data6
        {
            get { return _data6; }
            set
            {
                if (!(_data6 == value))
                {
                    OnPropertyChanging("Data6", _data6, "_data6");
                    _data6 = value;
                    OnPropertyChanged("Data6");
                }
            }
        }

        public string Data7
        {
            get { return _data7; }
            set
            {
                if (!(_data7 == value))
                {
                    OnPropertyChanging("Data7", _data7, "_data7");
                    _data7 = value;
                    OnPropertyChanged("Data7");
                }
            }
        }

        public string Data8
        {
            get { return _data8; }
            set
            {
                if (!(_data8 == value))
                {
                    OnPropertyChanging("Data8", _data8, "_data8");
                    _data8 = value;
                    OnPropertyChanged("Data8");
                }
            }
        }

        public string Data9
        {
            get { return _data9; }
            set
            {
                if (!(_data9 == value))
                {
                    OnPropertyChanging("Data9", _data9, "_data9");
                    _data9 = value;
                    OnPropertyChanged("Data9");
                }
            }
        }

        public string Data10
        {
            get { return _data10; }
            set
            {
                if (!(_data10 == value))
                {
                    OnPropertyChanging("Data10", _data10, "_data10");
                    _data10 = value;
                    OnPropertyChanged("Data10");
                }
            }
        }

        public string Data11
        {
            get { return _data11; }
            set
            {
                if (!(_data11 == value))
                {
                    OnPropertyChanging("Data11", _data11, "_data11");
                    _data11 = value;
                    OnPropertyChanged("Data11");
                }
            }
        }

        public string Data12
        {
            get { return _data12; }
            set
            {
                if (!(_data12 == value))
                {
                    OnPropertyChanging("Data12", _data12, "_data12");
                    _data12 = value;
                    OnPropertyChanged("Data12");
                }
            }
        }

        public string Data13
        {
            get { return _data13; }
            set
            {
                if (!(_data13 == value))
                {
                    OnPropertyChanging("Data13", _data13, "_data13");
                    _data13 = value;
                    OnPropertyChanged("Data13");
                }
            }
        }

        public string Data14
        {
            get { return _data14; }
            set
            {
                if (!(_data14 == value))
                {
                    OnPropertyChanging("Data14", _data14, "_data14");
                    _data14 = value;
                    OnPropertyChanged("Data14");
                }
            }
        }

        public string Data15
        {
            get { return _data15; }
            set
            {
                if (!(_data15 == value))
                {
                    OnPropertyChanging("Data15", _data15, "_data15");
                    _data15 = value;
                    OnPropertyChanged("Data15");
                }
            }
        }

        public string Data16
        {
            get { return _data16; }
            set
            {
                if (!(_data16 == value))
                {
                    OnPropertyChanging("Data16", _data16, "_data16");
                    _data16 = value;
                    OnPropertyChanged("Data16");
                }
            }
        }

        public string Data17
        {
            get { return _data17; }
            set
            {
                if (!(_data17 == value))
                {
                    OnPropertyChanging("Data17", _data17, "_data17");
                    _data17 = value;
                    OnPropertyChanged("Data17");
                }
            }
        }

        public string Data18
        {
            get { return _data18; }
            set
            {
                if (!(_data18 == value))
                {
                    OnPropertyChanging("Data18", _data18, "_data18");
                    _data18 = value;
                    OnPropertyChanged("Data18");
                }
            }
        }

        #endregion

        protected ExtendUserData() { /* require use of factory methods */ }

        /// <summary>The template that labels the values; null with none.</summary>
        public Template TemplateObject
        {
            // With no number it returns null without a lookup; otherwise it calls
            // WORMapperBusinessBase<Template>.Get each time. Nothing is cached, so the result
            // always follows the current TemplateID.
            get { return _templateID.HasValue ? WORMapperBusinessBase<Template>.Get(_templateID.Value) : null; }
        }

        /// <summary>Drops the template and every value.</summary>
        public void Clear()
        {
            // Goes through the properties, so only slots that are not already null raise change
            // notifications. TableType, the keys and the row number are left alone, so the row
            // stays tied to the same record.
            TemplateID = null;
            // The slots are cleared one by one in order, so a listener that handles an early
            // notification sees a partly cleared row.
            Data1 = null;
            Data2 = null;
            Data3 = null;
            Data4 = null;
            Data5 = null;
            Data6 = null;
            Data7 = null;
            Data8 = null;
            Data9 = null;
            Data10 = null;
            Data11 = null;
            Data12 = null;
            Data13 = null;
            Data14 = null;
            Data15 = null;
            Data16 = null;
            Data17 = null;
            Data18 = null;
        }

        /// <summary>
        /// Returns the boxed row number; this is 0 while the number was never set.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _extendUserDataNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // This string must equal the indexer's case label for the key field.
            return "_extendUserDataNo";
        }

        /// <summary>
        /// Lets the mapper get and set all 23 stored fields by name without going through the
        /// setters, so no notifications fire. TemplateObject is not listed because it is computed,
        /// not stored.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_extendUserDataNo": return _extendUserDataNo;
                    case "_tableType": return _tableType;
                    case "_uDKEY1": return _uDKEY1;
                    case "_uDKEY2": return _uDKEY2;
                    case "_templateID": return _templateID;
                    case "_data1": return _data1;
                    case "_data2": return _data2;
                    case "_data3": return _data3;
                    case "_data4": return _data4;
                    case "_data5": return _data5;
                    case "_data6": return _data6;
                    case "_data7": return _data7;
                    case "_data8": return _data8;
                    case "_data9": return _data9;
                    case "_data10": return _data10;
                    case "_data11": return _data11;
                    case "_data12": return _data12;
                    case "_data13": return _data13;
                    case "_data14": return _data14;
                    case "_data15": return _data15;
                    case "_data16": return _data16;
                    case "_data17": return _data17;
                    case "_data18": return _data18;
                    // An unknown name throws an exception that names it; a new mapped field needs
                    // a case here and in the setter.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While IsLoading, a null passed in is ignored and the field keeps the value it
                // already held.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Each cast unboxes, so the value must be boxed as the field's exact type: an
                    // int for the row number and template, a short for TableType.
                    case "_extendUserDataNo": _extendUserDataNo = (int)value; break;
                    // A boxed int given here throws InvalidCastException, even when its value fits
                    // in a short.
                    case "_tableType": _tableType = (short?)value; break;
                    case "_uDKEY1": _uDKEY1 = (string)value; break;
                    case "_uDKEY2": _uDKEY2 = (string)value; break;
                    case "_templateID": _templateID = (int?)value; break;
                    // The slots accept only strings or null; outside loading, null is stored as
                    // null.
                    case "_data1": _data1 = (string)value; break;
                    case "_data2": _data2 = (string)value; break;
                    case "_data3": _data3 = (string)value; break;
                    case "_data4": _data4 = (string)value; break;
                    case "_data5": _data5 = (string)value; break;
                    case "_data6": _data6 = (string)value; break;
                    case "_data7": _data7 = (string)value; break;
                    case "_data8": _data8 = (string)value; break;
                    case "_data9": _data9 = (string)value; break;
                    case "_data10": _data10 = (string)value; break;
                    case "_data11": _data11 = (string)value; break;
                    case "_data12": _data12 = (string)value; break;
                    case "_data13": _data13 = (string)value; break;
                    case "_data14": _data14 = (string)value; break;
                    case "_data15": _data15 = (string)value; break;
                    case "_data16": _data16 = (string)value; break;
                    case "_data17": _data17 = (string)value; break;
                    case "_data18": _data18 = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by row number alone, ignoring TableType and the keys; other must be non-null.
        /// </summary>
        public int CompareTo(ExtendUserData other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_extendUserDataNo, other._extendUserDataNo);
        }
    }
}
