/*
 * Maps one row of the ItemStatus table, a string code with a description, as a persisted business
 * object that also feeds a cached code/description list. Field values move between the mapper and
 * the object through the IObjectHelper indexer, keyed by backing-field names. The property setters
 * report those same names, and GetPrimaryKeyMember returns one of them, so all these strings must
 * stay in step. Saving that returns a different instance invalidates the shared ItemStatusList
 * cache, and a finished create or delete resets that list. Fetching needs the view permission;
 * new, modify and remove need the edit permission.
 */
using System;
using System.Collections.Generic;
using Wilson.ORMapper;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;


namespace ValviVik.CribMaster.Data
{
   /// <summary>
   /// ItemStatus
   /// </summary>
  
   [Permission(PermissionType.Remove, "Inventory:Edit Item")]
   [Permission(PermissionType.New, "Inventory:Edit Item")]
   [Permission(PermissionType.Modify, "Inventory:Edit Item")]
   [Permission(PermissionType.Fetch, "Inventory:View Item")]
   [DataObject()]
   [Serializable]
   public partial class ItemStatus: PersistBase<ItemStatus>, INameValueBase<System.String, System.String> ,  IPrimaryDescription, Wilson.ORMapper.IObjectHelper, System.IComparable<ItemStatus>
      {
         #region Attributes
 		/// <summary>
 		/// Primary key, the sort key used by CompareTo, and the key half of the pair built by
 		/// ToNameValuePair.
 		/// </summary>
 		private string _itemStatusCode; // Table:ItemStatus  Column: ItemStatusCode
		private string _itemStatusDescription; // Table:ItemStatus  Column: ItemStatusDescription

      #endregion

      #region Constructor

      /// <summary>
      /// Protected constructor 
      /// </summary>
      protected ItemStatus() { }

        #endregion




        #region Factory Methods


        /// <summary>
        /// Saves the current instance in the database.
        /// </summary>
        public override ItemStatus Save()
        {
            // base.Save returns the instance to use afterwards; only when that is not this object
            // is the shared ItemStatusList cache invalidated.
            ItemStatus iID = base.Save();
            if (iID != this)
            {
                WORMapperNameValueListBase<string, string, ItemStatus, CribMaster.Data.NameValueLists.ItemStatusList>.InvalidateCache();
            }
            return iID;
        }
        protected override void DataPortal_OnDataPortalInvokeComplete(Csla.DataPortalEventArgs e)
        {
            // Only create and delete operations reset the list; fetch and update complete without
            // touching it.
            if (e.Operation == DataPortalOperations.Delete || e.Operation == DataPortalOperations.Create)
            {
                WORMapperNameValueListBase<string, string, ItemStatus, CribMaster.Data.NameValueLists.ItemStatusList>.ResetList();
            }

        }



        #endregion

        #region Methods


        public NameValueListBase<System.String, System.String>.NameValuePair ToNameValuePair()
      {
         // The code becomes the pair's key and the description its value, matching
         // INameValueBase<String, String>.
         return new NameValueListBase<System.String, System.String>.NameValuePair(_itemStatusCode, _itemStatusDescription);
      }

	  protected override void AddReferentialIntegrityRules() 
      { 
		  AddClassReferentialIntegrityRules();
		 } 
	  	  static private void AddClassReferentialIntegrityRules()
	{
		// Declares a Restrict rule tying this record to the ItemStatusCode column of the Inventry
		// table.
		IMPLEMENT_RELATEDTABLEEX("Inventry", "ItemStatusCode", Csla.WORMapper.Util.IntegrityRule.Restrict);
	}
        #endregion

        #region Public Properties

		/// <summary>
		///  Description
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		public string PrimaryDescription
		{
					get { return ItemStatusDescription; }
		}


		/// <summary>
		///  Code
		/// </summary>
		[DataObjectField(true,  false)]
        [DisplayColumn("Code", 0)]
        public string ItemStatusCode
        {
            get
            {
                return _itemStatusCode;
            }
            // Change events fire only when the value actually differs; the old value and the
            // backing-field name go to OnPropertyChanging, and that name must match a case in the
            // indexer below.
            set { if (_itemStatusCode != value) { OnPropertyChanging("ItemStatusCode", _itemStatusCode, "_itemStatusCode"); _itemStatusCode = value; OnPropertyChanged("ItemStatusCode"); } }
        }
		/// <summary>
		///  Description
		/// </summary>
		[DisplayColumn("Description", 1)]
		public string ItemStatusDescription 
		{ 
			get
			{
				return _itemStatusDescription;
			}
            set { if (_itemStatusDescription != value) { OnPropertyChanging("ItemStatusDescription", _itemStatusDescription, "_itemStatusDescription"); _itemStatusDescription = value; OnPropertyChanged("ItemStatusDescription"); } }
        }
		#endregion


		#region IObjectHelper Members



        public override object GetPrimaryKeyValue() 
		{ 
			// The code string itself is the key, the same value that ToNameValuePair uses as the
			// pair's key.
			return _itemStatusCode;
		}

        protected override string GetPrimaryKeyMember()
        {
            return "_itemStatusCode";
        }



		object IObjectHelper.this[string memberName]
		{
			get
			{ 
				switch(memberName)
				{
					case "_itemStatusCode":
						return _itemStatusCode;
					case "_itemStatusDescription":
						return _itemStatusDescription;
				default:
                    // An unknown member name means the mapping and this switch disagree, so it
                    // throws rather than returning null.
                    throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{  
				// While loading, a null column value is skipped so the field keeps its current
				// value; outside loading a null is stored.
				if(value == null && IsLoading == true)
					return;
			
				switch(memberName)
				{
					case "_itemStatusCode":
						_itemStatusCode = (System.String)value;
						break;
					case "_itemStatusDescription":
						_itemStatusDescription = (System.String)value;
						break;
				default:
                    throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
	#endregion

          #region IComparable<ItemStatus> Members
        public int CompareTo(ItemStatus other)
        {
            // String.Compare is culture-sensitive, and a null code sorts before any non-null code.
            return String.Compare(_itemStatusCode, other._itemStatusCode);
        }
       #endregion

      }
}
