/*
 * Keeps a local tool bag record keyed by the integer ToolBagNo in step with a
 * CribMaster.Data.ToolBag record. MatchRecord is the entry point: it loads the local record by
 * number, creates it if missing or copies the source fields over it through MatchInfo, and then
 * saves it when it is valid. Public setters raise change events only when a value differs, while
 * the mapper reads and writes fields through the string-keyed indexer. The detail rows are fetched
 * lazily on first access and cached for the life of the object.
 */
using System;
using Csla.Data;
using System.ComponentModel.DataAnnotations;
using Csla;
using Wilson.ORMapper;
using Csla.Core;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
    #region Class: ToolBagItem

    /// <summary>
    /// Instances sort numerically by ToolBagNo through CompareTo.
    /// </summary>
    [Serializable()]
    [ForceLocal]
    [DataObject(true)]
    public class ToolBag : PersistBase<ToolBag>, IObjectHelper, IComparable<ToolBag>
    {
        #region Business Properties
        public const string SUGGESTEDTOOLBAG = "*SUGGESTED*";

        /// <summary>
        /// Cache for ToolbagDetails, null until first read; nothing in this class resets it.
        /// </summary>
        Csla.WORMapper.WORMapperBusinessListBase<ToolBagDetail> _toolbagdetails;

        private Int32 _toolBagNo;
        private String _employeeID;
        private String _siteID;
        private String _name;
        private String _user1;
        private String _user2;
        private String _user3;
        private String _user4;
        private String _user5;
        private String _user6;

        /// <summary>
        /// Empty, so no detail rows are removed by this step when a bag is deleted.
        /// </summary>
        public override void DeleteReferences(TransactionContext transaction)
        {
        }

        /// <summary>
        /// Builds the object with the parameterless base Create, then copies the source. MatchInfo
        /// assigns ToolBagNo again with the same value, so that second assignment raises no events.
        /// </summary>
        public static ToolBag Create(CribMaster.Data.ToolBag src)
        {
            ToolBag result = ToolBag.Create();

            result.ToolBagNo = src.ToolBagNo;
            
            MatchInfo(result, src);

            return result;
        }

       
        /// <summary>
        /// Writes into src from target, the CribMaster record, copying ToolBagNo and nine text
        /// fields through the setters, so only values that differ raise events.
        /// </summary>
        public static void MatchInfo(ToolBag src, CribMaster.Data.ToolBag target)
        {
            src.ToolBagNo = target.ToolBagNo;
            src.SiteID = target.SiteID;
            src.Name = target.Name;
            src.EmployeeID = target.EmployeeID;
            src.User1 = target.User1;
            src.User2 = target.User2;
            src.User3 = target.User3;
            src.User4 = target.User4;
            src.User5 = target.User5;
            src.User6 = target.User6;
        }

        /// <summary>
        /// For example, if source bag 7 has no local row, Create builds one; otherwise the loaded
        /// row is overwritten field by field. Only a valid item is saved, and the object returned
        /// by Save replaces the local reference. An invalid item is returned unsaved.
        /// </summary>
        public static ToolBag MatchRecord(CribMaster.Data.ToolBag src)
        {
            ToolBag item = ToolBag.Get(src.ToolBagNo);

            if (item == null)
            {
                item = ToolBag.Create(src);
            }
            else
            {
                ToolBag.MatchInfo(item, src);
            }

            if (item.IsValid)
            {
                item = item.Save();
            }

            return item;
        }

        /// <summary>
        /// Loads ToolBagDetail rows matching TOOLBAGNO = {0} with this ToolBagNo, passing an empty
        /// second argument. The list is cached, so it reflects the ToolBagNo at the time of the
        /// first read.
        /// </summary>
        public WORMapperBusinessListBase<ToolBagDetail> ToolbagDetails
        {
            get
            {
                if (_toolbagdetails == null)
                {
                    _toolbagdetails = ToolBagDetail.GetList("TOOLBAGNO = {0}", "", ToolBagNo);
                }

                return _toolbagdetails;
            }
        }

        /// <summary>
        /// Marked as key and identity. The setter is internal, so only this assembly, through
        /// Create and MatchInfo, can assign the number.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public Int32 ToolBagNo
        {
            get
            {
                return this._toolBagNo;
            }
            internal set
            {
                if (_toolBagNo != value)
                {
                    OnPropertyChanging("ToolBagNo", _toolBagNo, "_toolBagNo");
                    this._toolBagNo = value;
                    OnPropertyChanged("ToolBagNo");
                }
            }
        }

        public String EmployeeID
        {
            get
            {
                return this._employeeID;
            }
            set
            {
                if (_employeeID != value)
                {
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    this._employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        public String SiteID
        {
            get
            {
                return this._siteID;
            }
            set
            {
                if (_siteID != value)
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    this._siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }

        public String Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (_name != value)
                {
                    OnPropertyChanging("Name", _name, "_name");
                    this._name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public String User1
        {
            get
            {
                return this._user1;
            }
            set
            {
                if (_user1 != value)
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    this._user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }

        public String User2
        {
            get
            {
                return this._user2;
            }
            set
            {
                if (_user2 != value)
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    this._user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }

        public String User3
        {
            get
            {
                return this._user3;
            }
            set
            {
                if (_user3 != value)
                {
                    OnPropertyChanging("User3", _user3, "_user3");
                    this._user3 = value;
                    OnPropertyChanged("User3");
                }
            }
        }

        public String User4
        {
            get
            {
                return this._user4;
            }
            set
            {
                if (_user4 != value)
                {
                    OnPropertyChanging("User4", _user4, "_user4");
                    this._user4 = value;
                    OnPropertyChanged("User4");
                }
            }
        }

        public String User5
        {
            get
            {
                return this._user5;
            }
            set
            {
                if (_user5 != value)
                {
                    OnPropertyChanging("User5", _user5, "_user5");
                    this._user5 = value;
                    OnPropertyChanged("User5");
                }
            }
        }

        public String User6
        {
            get
            {
                return this._user6;
            }
            set
            {
                if (_user6 != value)
                {
                    OnPropertyChanging("User6", _user6, "_user6");
                    this._user6 = value;
                    OnPropertyChanged("User6");
                }
            }
        }


        #endregion

        #region Constructors

        protected ToolBag()
        {
        }

        /// <summary>
        /// Passes startTracking through to the base constructor.
        /// </summary>
        public ToolBag(bool startTracking)
            : base(startTracking)
        {
        }
        #endregion

        #region IObjectHelper Members
        #region PROPERTYMAP: Classname=ToolBag;Tablename=ToolBag;
        /// <summary>
        /// Must name the same field as GetPrimaryKeyMember ("_toolBagNo"), which is also an indexer
        /// key.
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
        /// Bypasses the setters, so no change events fire. Unlike STATION, an unlisted member name
        /// throws an Exception that names the member, in both get and set.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            #region Get
            get
            {
                switch (memberName)
                {
                    case "_toolBagNo":
                        return _toolBagNo;
                    case "_employeeID":
                        return _employeeID;
                    case "_siteID":
                        return _siteID;
                    case "_name":
                        return _name;
                    case "_user1":
                        return _user1;
                    case "_user2":
                        return _user2;
                    case "_user3":
                        return _user3;
                    case "_user4":
                        return _user4;
                    case "_user5":
                        return _user5;
                    case "_user6":
                        return _user6;
                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            #endregion
            #region Set
            set
            {
                // While loading, a null is skipped and the field keeps its default. Outside
                // loading, a null for "_toolBagNo" throws NullReferenceException on unboxing.
                if (value == null && base.IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    // Allow nulls during object construction in case the value was
                    // never set in DB gateway. All set methods take primitives - 
                    // For primitive value types, just the backing fields are set.
                    // For other value types, the backing field should be null.
                    case "_toolBagNo":
                        _toolBagNo = (Int32)value;
                        break;
                    case "_employeeID":
                        _employeeID = (String)value;
                        break;
                    case "_siteID":
                        _siteID = (String)value;
                        break;
                    case "_name":
                        _name = (String)value;
                        break;
                    case "_user1":
                        _user1 = (String)value;
                        break;
                    case "_user2":
                        _user2 = (String)value;
                        break;
                    case "_user3":
                        _user3 = (String)value;
                        break;
                    case "_user4":
                        _user4 = (String)value;
                        break;
                    case "_user5":
                        _user5 = (String)value;
                        break;
                    case "_user6":
                        _user6 = (String)value;
                        break;

                    default:
                        throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
            #endregion
        }
        #endregion // PROPERTYMAP

        #endregion // IObjectHelper Members

        #region IComparable

        /// <summary>
        /// Compares rather than subtracts, so extreme numbers cannot overflow. For example, 5
        /// against 12 gives -1. A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(ToolBag other)
        {
            if (_toolBagNo == other._toolBagNo)
                return 0;
            else if (_toolBagNo > other._toolBagNo)
                return 1;

            return -1;
        }
        #endregion // IComparable

    }

    #endregion // Class: ToolBagItem
}
