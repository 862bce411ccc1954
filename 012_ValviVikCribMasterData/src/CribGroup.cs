/*
 * CribGroup is a mapped record keyed by an integer group id, holding a name and a description;
 * CribGroupList is its cached name/value list keyed by the same id. The object mapper reads and
 * writes the three private fields through the IObjectHelper indexer, using the field-name strings.
 * The public setters raise change notifications only when the value differs. Updating, deleting or
 * re-saving a group resets or invalidates the list cache. Deleting a group also calls Delete on
 * every crib and employee junction row whose GroupId matches.
 */
using System;
using Csla;
using Csla.Core;
using Csla.DataPortalClient;
using Wilson.ORMapper; 
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using ValviVik.CribMaster.Util; 

namespace ValviVik.CribMaster.Data
{
	#region PersistData

	#region CribGroupList
    [Serializable]
    [DatabaseResetAttribute("OnDatabaseReset", "Base", ResetPriority.Base)]
    public class CribGroupList : WORMapperNameValueListBase<int, CribGroup, CribGroup, CribGroupList>
    {
        #region Business Rules
        #endregion

        #region Constructor
        #endregion
    }
	#endregion

	#region CribGroup
	/// <summary>
	/// An object of type <see cref="CribGroup" /> contains the data for a CribGroup.
	/// </summary>
	/// <completionlist cref="ValviVik.CribMaster.Data.CribGroup" /> 
    [Serializable]
    [System.ComponentModel.DataObject(true)]
	public class CribGroup : PersistBase<CribGroup>, IObjectHelper, IComparable<CribGroup>, INameValueBase<int, CribGroup>  
	{
        /// <summary>
        /// Primary key. GetPrimaryKeyMember names this field by the string "_groupId", so renaming
        /// it means changing that string and the indexer cases too.
        /// </summary>
        private int _groupId;
        private string _name;
        private string _description;

	    #region Private Methods
        #endregion 

		#region Database Members

        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
		public int GroupId
		{
			get { return _groupId; }
			set 
			{ 
				// Assigning the current value is a no-op, so no changing or changed event fires.
				if ( _groupId != value)
				{
                    OnPropertyChanging("GroupId", _groupId, "_groupId");
					_groupId = value;
					OnPropertyChanged("GroupId");
				}
			}
		}

		[DisplayColumn("Name", 1)]
		public string Name
		{
			get { return _name; }
			set 
			{ 
				if ( _name != value)
				{
                    OnPropertyChanging("Name", _name, "_name");
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		[DisplayColumn("Description", 2)]
		public string Description
		{
			get { return _description; }
			set
			{
				if( _description != value)
				{
					OnPropertyChanging("Description", _description, "Description");
					_description = value;
					OnPropertyChanged("Description");
				}
			}
		}
		#endregion 

		#region Constructors
		public CribGroup() { }
		public CribGroup( bool startTracking ) : base( startTracking ) { }
		#endregion

		#region Business Methods
		public override object GetPrimaryKeyValue() 
	    {
            return _groupId; 
	    }

        protected override string GetPrimaryKeyMember()
        {
            return "_groupId";
        }
		#endregion 

        #region DataPortal partial methods
        /// <summary>
        /// Runs after every data portal call. Only Update and Delete clear CribGroupList, so
        /// fetches and creates leave the cached list as it is.
        /// </summary>
        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            if ((e.Operation == DataPortalOperations.Update || e.Operation == DataPortalOperations.Delete))
            {
                CribGroupList.ResetList();
            }
        }
        #endregion

        #region CribMaster Specific Code
        #region BO specific override methods
        /// <summary>
        /// base.Delete() runs first. Then each CribGroupCribJunction row, and after that each
        /// CribGroupEmployeeJunction row, found with the filter "GroupId = n" (for id 7, "GroupId =
        /// 7") gets its own Delete call.
        /// </summary>
        public override void Delete()
        {
            base.Delete();

            // delete all associated junction objects
            WORMapperEditableRootList<CribGroupCribJunction> cribGroupCribJunctionCustomCriteriaReadOnlyList =
                    WORMapperBusinessBase<CribGroupCribJunction>.GetEditableRootList(String.Format("GroupId = {0}", this.GroupId));
            for (int i = 0; i < cribGroupCribJunctionCustomCriteriaReadOnlyList.Count; i++)
            {
                cribGroupCribJunctionCustomCriteriaReadOnlyList[i].Delete();
            }

            // delete all associated junction objects
            WORMapperEditableRootList<CribGroupEmployeeJunction> cribGroupEmployeeJunctionCustomCriteriaReadOnlyList =
                    WORMapperBusinessBase<CribGroupEmployeeJunction>.GetEditableRootList(String.Format("GroupId = {0}", this.GroupId));
            for (int i = 0; i < cribGroupEmployeeJunctionCustomCriteriaReadOnlyList.Count;i++)
            {
                cribGroupEmployeeJunctionCustomCriteriaReadOnlyList[i].Delete();
            }
        }

        public override CribGroup Save()
        {
            CribGroup retVal = base.Save();
            // The cache is invalidated only when base.Save hands back a different instance than
            // this. The caller always receives retVal.
            if (retVal != this)
            {
                CribGroupList.InvalidateCache(); // refresh cached list object
            }
            return retVal;
        }
        #endregion

        #region Business Rules
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Attaches the UniqueName check to Name after the base rules are in place.
            ValidationRules.AddRule<CribGroup>(UniqueName, "Name");
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Keys are private field names, not property names. Any other name throws in both get and
        /// set, so a new mapped field needs a case in each.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_name":
                        return _name;
                    case "_groupId":
                        return _groupId;
                    case "_description":
                        return _description;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null from the mapper is skipped and the field keeps its current
                // value; for example, a null description leaves _description as it was.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                    case "_groupId":
                        _groupId = (int)value;
                        break;
                    case "_name":
                        _name = (string)value;
                        break;
                    case "_description":
                        _description = (string)value;
                        break;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        #region IComparable<CribGroup> Members

        /// <summary>
        /// Orders by _groupId only: ids 3 and 7 give -1, 7 and 3 give 1, and equal ids give 0
        /// whatever the names. other must be non-null because its field is read directly.
        /// </summary>
        public int CompareTo(CribGroup other)
        {
            int retVal = 0;

            if (this._groupId == other._groupId)
                retVal = 0;
            else if (this._groupId > other._groupId)
                retVal = 1;
            else
                retVal = -1;

            return retVal;
        }

        #endregion

        #endregion

        public NameValueListBase<int, CribGroup>.NameValuePair ToNameValuePair()
        {
            // The pair's key is GroupId and its value is this CribGroup itself.
            return new NameValueListBase<int, CribGroup>.NameValuePair(GroupId, this);
        }
    }
	#endregion
	
	#endregion
}
