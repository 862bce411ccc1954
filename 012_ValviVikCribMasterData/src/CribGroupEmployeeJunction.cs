/*
 * CribGroupEmployeeJunction is a mapped link row that pairs a string employee id with an integer
 * group id and is keyed by its own integer _id; CribGroupEmployeeJunctionList is its cached
 * name/value list keyed by that _id. Field values pass to and from the mapper through the
 * IObjectHelper indexer by field-name string, and setters raise events only when the value
 * changes. Data portal updates and deletes reset the list, and a save that returns a new instance
 * invalidates its cache. CribGroup.Delete loads these rows by GroupId and deletes each one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Wilson.ORMapper;
using Csla;
using Csla.Core; 
using Csla.DataPortalClient;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using Csla.Validation;
using ValviVik.CribMaster.Util; 

namespace ValviVik.CribMaster.Data
{
	#region PersistData

	#region CribGroupEmployeeJunctionList
    [Serializable]
    [DatabaseResetAttribute("OnDatabaseReset", "Base", ResetPriority.Base)]
    public class CribGroupEmployeeJunctionList : WORMapperNameValueListBase<int, CribGroupEmployeeJunction, CribGroupEmployeeJunction, CribGroupEmployeeJunctionList>
    {
        #region BusinessProperties
        #endregion

        #region Business Methods
        #endregion

        #region Business Rules
        #endregion

        #region Constructor
        #endregion
    }
	#endregion

	#region CribGroupEmployeeJunction
	/// <summary>
	/// An object of type <see cref="CribGroupEmployeeJunction" /> contains the data for a CribGroupEmployeeJunction.
	/// </summary>
	/// <completionlist cref="ValviVik.CribMaster.Data.CribGroupEmployeeJunction" /> 
      [System.Serializable]
      [System.ComponentModel.DataObject(true)]
	public class CribGroupEmployeeJunction : PersistBase<CribGroupEmployeeJunction>, IObjectHelper, IComparable<CribGroupEmployeeJunction>, INameValueBase<int, CribGroupEmployeeJunction>  
	{
        /// <summary>
        /// Unlike the two int columns, the employee id is a string. The indexer casts it with
        /// (string), so the mapper supplies a string or null.
        /// </summary>
        private string _employeeId;
        private int _groupId;
        private int _id;

	    #region Private Methods
        #endregion 

		#region Database Members

		public string EmployeeId
		{
			get { return _employeeId; }
			set 
			{ 
				// String != compares values, so assigning an equal string fires no events.
				if ( _employeeId != value)
				{
                    OnPropertyChanging("EmployeeId", _employeeId, "_employeeId");
					_employeeId = value;
					OnPropertyChanged("EmployeeId");
				}
			}
		}

		public int GroupId
		{
			get { return _groupId; }
			set
			{
				if (_groupId != value)
				{
					OnPropertyChanging("GroupId", _groupId, "_groupId");
					_groupId = value;
					OnPropertyChanged("GroupId");
				}
			}
		}

        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
		public int Id
		{
			get { return _id; }
			set 
			{ 
				if ( _id != value)
				{
                    OnPropertyChanging("Id", _id, "_id");
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}
		#endregion 

		#region Constructors
		public CribGroupEmployeeJunction() { }
		public CribGroupEmployeeJunction( bool startTracking ) : base( startTracking ) { }
		#endregion

		#region Business Methods
		public override object GetPrimaryKeyValue() 
	    {
            return _id; 
	    }

        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
		#endregion 

        #region DataPortal partial methods
        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            // Only Update and Delete reset the list; fetches and creates do not touch it.
            if ((e.Operation == DataPortalOperations.Update || e.Operation == DataPortalOperations.Delete))
            {
                CribGroupEmployeeJunctionList.ResetList();
            }
        }
        #endregion

        #region CribMaster Specific Code
        #region BO specific override methods
        public override CribGroupEmployeeJunction Save()
        {
            CribGroupEmployeeJunction retVal = base.Save();
            // The cache is invalidated only when base.Save hands back another instance; the caller
            // gets retVal.
            if (retVal != this)
            {
                CribGroupEmployeeJunctionList.InvalidateCache(); // refresh cached list object
            }
            return retVal;
        }
        #endregion

        #region IObjectHelper Members

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_employeeId":
                        return _employeeId;
                    case "_groupId":
                        return _groupId;
                    case "_id":
                        return _id;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null while loading is skipped, so on a fresh object _employeeId stays null
                // when the column is null.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                    case "_groupId":
                        _groupId = (int)value;
                        break;
                    case "_employeeId":
                        _employeeId = (string)value;
                        break;
                    case "_id":
                        _id = (int)value;
                        break;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        #region IComparable<CribGroupEmployeeJunction> Members

        /// <summary>
        /// Orders by _id only: 5 against 5 gives 0 even when the employee ids differ.
        /// </summary>
        public int CompareTo(CribGroupEmployeeJunction other)
        {
            int retVal = 0;

            if (this._id == other._id)
                retVal = 0;
            else if (this._id > other._id)
                retVal = 1;
            else
                retVal = -1;

            return retVal;
        }

        #endregion

        #endregion

        public NameValueListBase<int, CribGroupEmployeeJunction>.NameValuePair ToNameValuePair()
        {
            // The key is the row id _id, not GroupId, and the value is this row.
            return new NameValueListBase<int, CribGroupEmployeeJunction>.NameValuePair(_id, this);
        }
    }
	#endregion
	
	#endregion
}
