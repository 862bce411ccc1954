/*
 * Holds one tool bag row, persisted through PersistBase: an integer key, site, name, employee and
 * six user strings. Setters compare the value, call OnPropertyChanging with the old value and the
 * field name, write, then call OnPropertyChanged. The IObjectHelper indexer reads and writes the
 * same fields by field name without notification. The bag's detail rows are not mapped fields:
 * ToolBagDetailList fetches them from ToolBagDetail on first read, keyed by the current ToolBagNo.
 * GetListFilter builds an IN filter over several bag numbers, and CompareTo orders bags by key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An employee tool bag (table ToolBag); its items are ToolBagDetail rows.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ToolBag : PersistBase<ToolBag>, Wilson.ORMapper.IObjectHelper, IComparable<ToolBag>
    {
        #region fields
        private int _toolBagNo;
        private string _siteID;
        private string _name;
        private string _employeeID;
        private string _user1;
        private string _user2;
        private string _user3;
        private string _user4;
        private string _user5;
        private string _user6;
        /// <summary>
        /// Cached detail list, null until ToolBagDetailList is first read. It is not one of the
        /// indexer's members, so the mapper never reads or sets it.
        /// </summary>
        private Csla.WORMapper.WORMapperBusinessListBase<ToolBagDetail> _toolBagDetailList;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marks ToolBagNo for data binding as the primary key and an identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int ToolBagNo
        {
            get { return _toolBagNo; }
            set
            {
                // Equal ints return without notification. Only a real change reaches
                // OnPropertyChanging and OnPropertyChanged.
                if (!(_toolBagNo == value))
                {
                    OnPropertyChanging("ToolBagNo", _toolBagNo, "_toolBagNo");
                    _toolBagNo = value;
                    OnPropertyChanged("ToolBagNo");
                }
            }
        }

        public string SiteID
        {
            get { return _siteID; }
            set
            {
                if (!(_siteID == value))
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (!(_name == value))
                {
                    OnPropertyChanging("Name", _name, "_name");
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set
            {
                if (!(_employeeID == value))
                {
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        /// <summary>
        /// The bag's ToolBagDetail rows, loaded once at first access.
        /// </summary>
        public WORMapperBusinessListBase<ToolBagDetail> ToolBagDetailList
        {
            get
            {
                // The query uses ToolBagNo as it stands at the first read, and the result is kept
                // from then on. If ToolBagNo changes afterwards, the list still holds the rows for
                // the old number. A bag read while its number is still 0 caches the rows for bag
                // 0.
                if (_toolBagDetailList == null)
                    _toolBagDetailList = ToolBagDetail.GetList("TOOLBAGNO = {0}", "", ToolBagNo);
                return _toolBagDetailList;
            }
        }

        /// <summary>
        /// User1 to User6 follow the same change-check-notify pattern, and each field-name string
        /// must match the indexer's case label.
        /// </summary>
        public string User1
        {
            get { return _user1; }
            set
            {
                if (!(_user1 == value))
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }

        public string User2
        {
            get { return _user2; }
            set
            {
                if (!(_user2 == value))
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }

        public string User3
        {
            get { return _user3; }
            set
            {
                if (!(_user3 == value))
                {
                    OnPropertyChanging("User3", _user3, "_user3");
                    _user3 = value;
                    OnPropertyChanged("User3");
                }
            }
        }

        public string User4
        {
            get { return _user4; }
            set
            {
                if (!(_user4 == value))
                {
                    OnPropertyChanging("User4", _user4, "_user4");
                    _user4 = value;
                    OnPropertyChanged("User4");
                }
            }
        }

        public string User5
        {
            get { return _user5; }
            set
            {
                if (!(_user5 == value))
                {
                    OnPropertyChanging("User5", _user5, "_user5");
                    _user5 = value;
                    OnPropertyChanged("User5");
                }
            }
        }

        public string User6
        {
            get { return _user6; }
            set
            {
                if (!(_user6 == value))
                {
                    OnPropertyChanging("User6", _user6, "_user6");
                    _user6 = value;
                    OnPropertyChanged("User6");
                }
            }
        }

        #endregion

        /// <summary>
        /// Protected, so code outside ToolBag and its subclasses cannot write new ToolBag().
        /// </summary>
        protected ToolBag() { /* require use of factory methods */ }

        /// <summary>
        /// Returns the key boxed; GetPrimaryKeyMember below names the field it comes from.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _toolBagNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_toolBagNo";
        }

        /// <summary>
        /// Mapper access to the ten scalar fields only; the detail list is reached through its
        /// property, not here.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_toolBagNo": return _toolBagNo;
                    case "_siteID": return _siteID;
                    case "_name": return _name;
                    case "_employeeID": return _employeeID;
                    case "_user1": return _user1;
                    case "_user2": return _user2;
                    case "_user3": return _user3;
                    case "_user4": return _user4;
                    case "_user5": return _user5;
                    case "_user6": return _user6;
                    // Any other name throws, including property names such as "ToolBagNo".
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null value while loading is dropped, so the field keeps its current value.
                // Outside loading, a null for _toolBagNo fails the (int) cast.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_toolBagNo": _toolBagNo = (int)value; break;
                    case "_siteID": _siteID = (string)value; break;
                    case "_name": _name = (string)value; break;
                    case "_employeeID": _employeeID = (string)value; break;
                    case "_user1": _user1 = (string)value; break;
                    case "_user2": _user2 = (string)value; break;
                    case "_user3": _user3 = (string)value; break;
                    case "_user4": _user4 = (string)value; break;
                    case "_user5": _user5 = (string)value; break;
                    case "_user6": _user6 = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// The filter "fieldName IN (...)" over the given tool bag numbers, each one a parameter.
        /// </summary>
        public static SQLFilterBuilder GetListFilter(System.Collections.Generic.List<int> toolBagNumbers, string fieldName)
        {
            // Builds the text in order: the field name and " IN (", the numbers separated by
            // commas, then ")". For fieldName "TOOLBAGNO" and numbers 4 and 9, the appends are
            // "TOOLBAGNO IN (", "{0}" with 4, ",", "{0}" with 9, then ")".
            SQLFilterBuilder builder = new SQLFilterBuilder();
            builder.Append(fieldName + " IN (");
            // An empty list adds nothing inside the parentheses, giving fieldName + " IN ()". A
            // null list throws on Count.
            for (int i = 0; i < toolBagNumbers.Count; i++)
            {
                // The comma goes before every number except the first, so none comes right before
                // the closing parenthesis.
                if (i > 0) builder.Append(",");
                // fieldName goes in through plain Append, while each number goes through
                // AppendFormat with a "{0}" placeholder.
                builder.AppendFormat("{0}", toolBagNumbers[i]);
            }
            builder.Append(")");
            return builder;
        }

        /// <summary>
        /// Orders bags by ToolBagNo only. other must not be null.
        /// </summary>
        public int CompareTo(ToolBag other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_toolBagNo, other._toolBagNo);
        }
    }
}
