/*
 * Holds one template row as a persistable object built on PersistBase: an integer key, a name and
 * eighteen label strings. Each public setter follows the same order. It returns early when the
 * value is unchanged, then calls OnPropertyChanging with the old value and the backing field's
 * name, writes the field, and calls OnPropertyChanged. The explicit IObjectHelper indexer lets the
 * mapper reach the same fields by their private names without those notifications.
 * GetPrimaryKeyValue and GetPrimaryKeyMember tell the base class which field is the key, and
 * CompareTo orders templates by that key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A template of user-defined data: the names of the 18 data fields (Label1..Label18) that an item's extended user data fills in.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class Template : PersistBase<Template>, Wilson.ORMapper.IObjectHelper, IComparable<Template>
    {
        #region fields
        /// <summary>
        /// Key of the row. Its field name "_templateID" is also the string GetPrimaryKeyMember
        /// returns and a case label in the indexer, so renaming the field means changing those
        /// strings too.
        /// </summary>
        private int _templateID;
        /// <summary>
        /// Template name. Like the labels it can stay null, because the indexer skips null values
        /// while loading and the field keeps its default.
        /// </summary>
        private string _templateName;
        /// <summary>
        /// _label1 to _label18 back Label1 to Label18. Each field name also appears as a string in
        /// its property's OnPropertyChanging call and in both halves of the indexer, so the three
        /// places must stay in step.
        /// </summary>
        private string _label1;
        private string _label2;
        private string _label3;
        private string _label4;
        private string _label5;
        private string _label6;
        private string _label7;
        private string _label8;
        private string _label9;
        private string _label10;
        private string _label11;
        private string _label12;
        private string _label13;
        private string _label14;
        private string _label15;
        private string _label16;
        private string _label17;
        private string _label18;
        #endregion

        #region Public Properties
        /// <summary>
        /// DataObjectField(true, true) marks TemplateID for data binding as both the primary key
        /// and an identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int TemplateID
        {
            get { return _templateID; }
            set
            {
                // An unchanged value returns at once, so assigning the same key again raises
                // neither OnPropertyChanging nor OnPropertyChanged.
                if (!(_templateID == value))
                {
                    // OnPropertyChanging runs before the write, so the base class receives the
                    // value as it was. Moving this call below the assignment would hand it the new
                    // value as the old one.
                    OnPropertyChanging("TemplateID", _templateID, "_templateID");
                    _templateID = value;
                    // OnPropertyChanged comes only after the field holds the new value, so a
                    // listener that reads TemplateID back sees the update.
                    OnPropertyChanged("TemplateID");
                }
            }
        }

        public string TemplateName
        {
            get { return _templateName; }
            set
            {
                // String == compares contents. Reassigning an equal string, or null over null, is
                // a no-op, while changing null to "" counts as a change and notifies.
                if (!(_templateName == value))
                {
                    // The third argument must be the exact backing field name that the indexer
                    // accepts, here "_templateName".
                    OnPropertyChanging("TemplateName", _templateName, "_templateName");
                    _templateName = value;
                    OnPropertyChanged("TemplateName");
                }
            }
        }

        public string Label1
        {
            get { return _label1; }
            set
            {
                // Label1 through Label18 repeat this check, notify, write, notify pattern. Only
                // the property-name and field-name strings differ, and a mismatch would report the
                // change under the wrong member.
                if (!(_label1 == value))
                {
                    OnPropertyChanging("Label1", _label1, "_label1");
                    _label1 = value;
                    OnPropertyChanged("Label1");
                }
            }
        }

        public string Label2
        {
            get { return _label2; }
            set
            {
                if (!(_label2 == value))
                {
                    OnPropertyChanging("Label2", _label2, "_label2");
                    _label2 = value;
                    OnPropertyChanged("Label2");
                }
            }
        }

        public string Label3
        {
            get { return _label3; }
            set
            {
                if (!(_label3 == value))
                {
                    OnPropertyChanging("Label3", _label3, "_label3");
                    _label3 = value;
                    OnPropertyChanged("Label3");
                }
            }
        }

        public string Label4
        {
            get { return _label4; }
            set
            {
                if (!(_label4 == value))
                {
                    OnPropertyChanging("Label4", _label4, "_label4");
                    _label4 = value;
                    OnPropertyChanged("Label4");
                }
            }
        }

        public string Label5
        {
            get { return _label5; }
            set
            {
                if (!(_label5 == value))
                {
                    OnPropertyChanging("Label5", _label5, "_label5");
                    _label5 = value;
                    OnPropertyChanged("Label5");
                }
            }
        }

        public string Label6
        {
            get { return _label6; }
            set
            {
                if (!(_label6 == value))
                {
                    OnPropertyChanging("Label6", _label6, "_label6");
                    _label6 = value;
                    OnPropertyChanged("Label6");
                }
            }
        }

        public string Label7
        {
            get { return _label7; }
            set
            {
                if (!(_label7 == value))
                {
                    OnPropertyChanging("Label7", _label7, "_label7");
                    _label7 = value;
                    OnPropertyChanged("Label7");
                }
            }
        }

        public string Label8
        {
            get { return _label8; }
            set
            {
                if (!(_label8 == value))
                {
                    OnPropertyChanging("Label8", _label8, "_label8");
                    _label8 = value;
                    OnPropertyChanged("Label8");
                }
            }
        }

        public string Label9
        {
            get { return _label9; }
            set
            {
                if (!(_label9 == value))
                {
                    OnPropertyChanging("Label9", _label9, "_label9");
                    _label9 = value;
                    OnPropertyChanged("Label9");
                }
            }
        }

        public string Label10
        {
            get { return _label10; }
            set
            {
                if (!(_label10 == value))
                {
                    OnPropertyChanging("Label10", _label10, "_label10");
                    _label10 = value;
                    OnPropertyChanged("Label10");
                }
            }
        }

        public string Label11
        {
            get { return _label11; }
            set
            {
                if (!(_label11 == value))
                {
                    OnPropertyChanging("Label11", _label11, "_label11");
                    _label11 = value;
                    OnPropertyChanged("Label11");
                }
            }
        }

        public string Label12
        {
            get { return _label12; }
            set
            {
                if (!(_label12 == value))
                {
                    OnPropertyChanging("Label12", _label12, "_label12");
                    _label12 = value;
                    OnPropertyChanged("Label12");
                }
            }
        }

        public string Label13
        {
            get { return _label13; }
            set
            {
                if (!(_label13 == value))
                {
                    OnPropertyChanging("Label13", _label13, "_label13");
                    _label13 = value;
                    OnPropertyChanged("Label13");
                }
            }
        }

        public string Label14
        {
            get { return _label14; }
            set
            {
                if (!(_label14 == value))
                {
                    OnPropertyChanging("Label14", _label14, "_label14");
                    _label14 = value;
                    OnPropertyChanged("Label14");
                }
            }
        }

        public string Label15
        {
            get { return _label15; }
            set
            {
                if (!(_label15 == value))
                {
                    OnPropertyChanging("Label15", _label15, "_label15");
                    _label15 = value;
                    OnPropertyChanged("Label15");
                }
            }
        }

        public string Label16
        {
            get { return _label16; }
            set
            {
                if (!(_label16 == value))
                {
                    OnPropertyChanging("Label16", _label16, "_label16");
                    _label16 = value;
                    OnPropertyChanged("Label16");
                }
            }
        }

        public string Label17
        {
            get { return _label17; }
            set
            {
                if (!(_label17 == value))
                {
                    OnPropertyChanging("Label17", _label17, "_label17");
                    _label17 = value;
                    OnPropertyChanged("Label17");
                }
            }
        }

        /// <summary>
        /// The last of the eighteen labels. The indexer lists exactly _label1 to _label18 and
        /// throws for any other label name, such as "_label19".
        /// </summary>
        public string Label18
        {
            get { return _label18; }
            set
            {
                if (!(_label18 == value))
                {
                    OnPropertyChanging("Label18", _label18, "_label18");
                    _label18 = value;
                    OnPropertyChanged("Label18");
                }
            }
        }

        #endregion

        /// <summary>
        /// Protected, so code outside Template and its subclasses cannot write new Template().
        /// </summary>
        protected Template() { /* require use of factory methods */ }

        /// <summary>
        /// Returns the key boxed as object. A template whose TemplateID was never set or loaded
        /// returns 0, the int default.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _templateID;
        }

        /// <summary>
        /// Names the key by its backing field, not its property, which matches the names the
        /// indexer switches on.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_templateID";
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IObjectHelper reference.
        /// Reads and writes here touch the fields directly and raise no change notification.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Each case returns the field boxed: _templateID as a boxed int, the string fields
                // as a string or null.
                switch (memberName)
                {
                    case "_templateID": return _templateID;
                    case "_templateName": return _templateName;
                    case "_label1": return _label1;
                    case "_label2": return _label2;
                    case "_label3": return _label3;
                    case "_label4": return _label4;
                    case "_label5": return _label5;
                    case "_label6": return _label6;
                    case "_label7": return _label7;
                    case "_label8": return _label8;
                    case "_label9": return _label9;
                    case "_label10": return _label10;
                    case "_label11": return _label11;
                    case "_label12": return _label12;
                    case "_label13": return _label13;
                    case "_label14": return _label14;
                    case "_label15": return _label15;
                    case "_label16": return _label16;
                    case "_label17": return _label17;
                    case "_label18": return _label18;
                    // Any name not listed throws. For example, "TemplateID" (the property name)
                    // fails because only the underscored field names match.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While IsLoading, a null value returns before the switch, so a null column leaves
                // the field at its current value. Outside loading, a null reaches the switch: the
                // string fields store it, and the (int) cast for _templateID throws.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // These casts unbox or cast references, so the value must already have the
                    // field's exact type. A boxed long for _templateID throws
                    // InvalidCastException.
                    case "_templateID": _templateID = (int)value; break;
                    case "_templateName": _templateName = (string)value; break;
                    case "_label1": _label1 = (string)value; break;
                    case "_label2": _label2 = (string)value; break;
                    case "_label3": _label3 = (string)value; break;
                    case "_label4": _label4 = (string)value; break;
                    case "_label5": _label5 = (string)value; break;
                    case "_label6": _label6 = (string)value; break;
                    case "_label7": _label7 = (string)value; break;
                    case "_label8": _label8 = (string)value; break;
                    case "_label9": _label9 = (string)value; break;
                    case "_label10": _label10 = (string)value; break;
                    case "_label11": _label11 = (string)value; break;
                    case "_label12": _label12 = (string)value; break;
                    case "_label13": _label13 = (string)value; break;
                    case "_label14": _label14 = (string)value; break;
                    case "_label15": _label15 = (string)value; break;
                    case "_label16": _label16 = (string)value; break;
                    case "_label17": _label17 = (string)value; break;
                    case "_label18": _label18 = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders by key only, so two templates with the same TemplateID compare as equal whatever
        /// their names. other must not be null, since its field is read directly.
        /// </summary>
        public int CompareTo(Template other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_templateID, other._templateID);
        }
    }
}
