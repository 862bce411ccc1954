/*
 * CribGroupCribJunction is a mapped link row that pairs a crib id with a group id and is keyed by
 * its own integer _id; CribGroupCribJunctionList is its cached name/value list keyed by that _id.
 * The mapper moves data through the IObjectHelper indexer by field-name string, and setters notify
 * only on a real change. Data portal updates and deletes reset the list, and a save that yields a
 * new instance invalidates its cache. CribGroup.Delete finds these rows by GroupId and deletes
 * them one by one.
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

	#region CribGroupCribJunctionList
    [Serializable]
    [DatabaseResetAttribute("OnDatabaseReset", "Base", ResetPriority.Base)]
    public class CribGroupCribJunctionList : WORMapperNameValueListBase<int, CribGroupCribJunction, CribGroupCribJunction, CribGroupCribJunctionList>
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

	#region CribGroupCribJunction
	/// <summary>
	/// An object of type <see cref="CribGroupCribJunction" /> contains the data for a CribGroupCribJunction.
	/// </summary>
	/// <completionlist cref="ValviVik.CribMaster.Data.CribGroupCribJunction" /> 
      [System.Serializable]
      [System.ComponentModel.DataObject(true)]
	public class CribGroupCribJunction : PersistBase<CribGroupCribJunction>, IObjectHelper, IComparable<CribGroupCribJunction>, INameValueBase<int, CribGroupCribJunction>  
	{
        private int _cribId;
        private int _groupId;
        /// <summary>
        /// The row key is _id, not the CribId/GroupId pair. GetPrimaryKeyValue, CompareTo and
        /// ToNameValuePair all use it.
        /// </summary>
        private int _id;

	    #region Private Methods
        #endregion 

		#region Database Members

		public int CribId
		{
			get { return _cribId; }
			set 
			{ 
				if ( _cribId != value)
				{
                    OnPropertyChanging("CribId", _cribId, "_cribId");
					_cribId = value;
					OnPropertyChanged("CribId");
				}
			}
		}

		
		public int GroupId
		{
			get { return _groupId; }
			set 
			{ 
				if ( _groupId != value)
				{
                    OnPropertyChanging("GroupId", _groupId, "_groupId");
					_groupId = value;
					OnPropertyChanged("GroupId");
				}
			}
		}

        /// <summary>
        /// DataObjectField(true, true) flags Id as key and identity for data-bound designers, and
        /// ReadOnly(true) keeps property grids from editing it.
        /// </summary>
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
		public CribGroupCribJunction() { }
		public CribGroupCribJunction( bool startTracking ) : base( startTracking ) { }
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
            // Only Update and Delete reset the list; other operations leave the cache alone.
            if ((e.Operation == DataPortalOperations.Update || e.Operation == DataPortalOperations.Delete))
            {
                CribGroupCribJunctionList.ResetList();
            }
        }
        #endregion

        #region CribMaster Specific Code
        #region BO specific override methods
        public override CribGroupCribJunction Save()
        {
            CribGroupCribJunction retVal = base.Save();
            // The cache is invalidated only when base.Save returns a different instance; the
            // caller gets retVal either way.
            if (retVal != this)
            {
                CribGroupCribJunctionList.InvalidateCache(); // refresh cached list object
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
                    case "_cribId":
                        return _cribId;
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
                // Null is skipped only while loading. All three fields are int, so the indexer
                // otherwise expects boxed int values.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                    case "_groupId":
                        _groupId = (int)value;
                        break;
                    case "_cribId":
                        _cribId = (int)value;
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

        #region IComparable<CribGroupCribJunction> Members

        /// <summary>
        /// Orders by _id alone: 10 against 4 gives 1, 4 against 10 gives -1. CribId and GroupId
        /// play no part.
        /// </summary>
        public int CompareTo(CribGroupCribJunction other)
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

        public NameValueListBase<int, CribGroupCribJunction>.NameValuePair ToNameValuePair()
        {
            // The key is _id, which matches the list's int key type.
            return new NameValueListBase<int, CribGroupCribJunction>.NameValuePair(_id, this);
        }
    }

	#endregion
	
	#endregion
}
