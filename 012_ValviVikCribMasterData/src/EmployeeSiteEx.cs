/*
 * Represents one node of an employee's site tree, either a site or a crib under a site, with its
 * parent link and an inactive flag loaded through the IObjectHelper indexer. Init attaches the
 * node to an EmployeeSiteExList, and from then on the three SiteAccess properties store nothing in
 * the node. Reads ask the list for the node's permission of that grant type, and writes hand the
 * change to the list and then raise change events for all three cells. Until Init is called, the
 * cells read false and writes are ignored. Rows sort by ID.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A node of the site tree an employee is granted (a site or a crib of a site).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class EmployeeSiteEx : PersistBase<EmployeeSiteEx>, Wilson.ORMapper.IObjectHelper, IComparable<EmployeeSiteEx>
    {
        #region fields
        private int _iD;
        private string _siteID;
        private string _siteName;
        private int? _parentID;
        private string _parentSiteID;
        private int? _crib;
        /// <summary>
        /// Has no public property; only the indexer sets it and only IsActiveRecord reads it.
        /// </summary>
        private bool? _siteInactive;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int ID
        {
            get { return _iD; }
            set
            {
                if (!(_iD == value))
                {
                    // The field is spelled _iD, and that exact string is what GetPrimaryKeyMember
                    // returns and what the indexer matches.
                    OnPropertyChanging("ID", _iD, "_iD");
                    _iD = value;
                    OnPropertyChanged("ID");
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

        public string SiteName
        {
            get { return _siteName; }
            set
            {
                if (!(_siteName == value))
                {
                    OnPropertyChanging("SiteName", _siteName, "_siteName");
                    _siteName = value;
                    OnPropertyChanged("SiteName");
                }
            }
        }

        public int? ParentID
        {
            get { return _parentID; }
            set
            {
                // Object.Equals on nullable ints means a node moving from no parent (null) to
                // parent 0 counts as a change.
                if (!(System.Object.Equals(_parentID, value)))
                {
                    OnPropertyChanging("ParentID", _parentID, "_parentID");
                    _parentID = value;
                    OnPropertyChanged("ParentID");
                }
            }
        }

        public string ParentSiteID
        {
            get { return _parentSiteID; }
            set
            {
                if (!(_parentSiteID == value))
                {
                    OnPropertyChanging("ParentSiteID", _parentSiteID, "_parentSiteID");
                    _parentSiteID = value;
                    OnPropertyChanged("ParentSiteID");
                }
            }
        }

        public int? Crib
        {
            get { return _crib; }
            set
            {
                if (!(System.Object.Equals(_crib, value)))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        #endregion

        protected EmployeeSiteEx() { /* require use of factory methods */ }

        /// <summary>
        /// Not a mapped column, since the indexer has no case for it, so it stays null after a load
        /// until Init runs.
        /// </summary>
        private Security.EmployeeSiteExList _list;

        /// <summary>
        /// Makes the node a member of the site tree list it was added to.
        /// </summary>
        public void Init(Security.EmployeeSiteExList list)
        {
            // Calling Init again simply replaces the list, and the node then reads and writes its
            // cells through the new one.
            _list = list;
        }

        /// <summary>
        /// False for a site marked inactive.
        /// </summary>
        public bool IsActiveRecord
        {
            // A null inactive flag reads as false, so a node with no stored flag counts as active;
            // only a stored true makes this false.
            get { return !_siteInactive.GetValueOrDefault(); }
        }

        /// <summary>
        /// The None, Primary and Secondary cells of the node: the list asks its owner whether the
        /// grant is assigned to this node, and hands a change of a cell to the owner.
        /// </summary>
        public bool SiteAccessNone
        {
            get { return GetPermission(Security.EmployeeSiteExList.GrantType.None); }
            set { SetPermission(Security.EmployeeSiteExList.GrantType.None, value); }
        }

        public bool SiteAccessPrimary
        {
            get { return GetPermission(Security.EmployeeSiteExList.GrantType.Primary); }
            set { SetPermission(Security.EmployeeSiteExList.GrantType.Primary, value); }
        }

        public bool SiteAccessSecondary
        {
            get { return GetPermission(Security.EmployeeSiteExList.GrantType.Secondary); }
            set { SetPermission(Security.EmployeeSiteExList.GrantType.Secondary, value); }
        }

        private bool GetPermission(Security.EmployeeSiteExList.GrantType type)
        {
            // The && short-circuits, so with no list the list is never called. Only the Assigned
            // answer reads as true; every other PermissionAssignType reads false.
            return _list != null && _list.GetNodePermission(this, type) == Security.EmployeeSiteExList.PermissionAssignType.Assigned;
        }

        private void SetPermission(Security.EmployeeSiteExList.GrantType type, bool value)
        {
            // With no list, the write is dropped silently and no event is raised.
            if (_list != null)
            {
                _list.SetNodePermission(this, type, value);
                // Runs after the list call, so handlers that re-read the cells already get the
                // list's new answers.
                Invalidate();
            }
        }

        /// <summary>
        /// Tells bound views that the access cells of the node may read differently now.
        /// </summary>
        public void Invalidate()
        {
            // Raising an event by name for each cell makes bound views re-read all three, not only
            // the one written.
            OnPropertyChanged("SiteAccessNone");
            OnPropertyChanged("SiteAccessPrimary");
            OnPropertyChanged("SiteAccessSecondary");
        }

        public override object GetPrimaryKeyValue()
        {
            return _iD;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_iD";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_iD": return _iD;
                    case "_siteID": return _siteID;
                    case "_siteName": return _siteName;
                    case "_parentID": return _parentID;
                    case "_parentSiteID": return _parentSiteID;
                    case "_crib": return _crib;
                    case "_siteInactive": return _siteInactive;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Only nulls met during a load are skipped; a null ParentID or Crib outside
                // loading is stored as null through the nullable casts.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_iD": _iD = (int)value; break;
                    case "_siteID": _siteID = (string)value; break;
                    case "_siteName": _siteName = (string)value; break;
                    case "_parentID": _parentID = (int?)value; break;
                    case "_parentSiteID": _parentSiteID = (string)value; break;
                    case "_crib": _crib = (int?)value; break;
                    // A boxed bool or null unboxes to bool?; a null only reaches this cast outside
                    // loading.
                    case "_siteInactive": _siteInactive = (bool?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(EmployeeSiteEx other)
        {
            // Compares ID only, so nodes sort by ID rather than by tree position or site name.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_iD, other._iD);
        }
    }
}
