using System;
using Csla;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;

using System.Xml.Schema;

using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Properties;

using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Business object for an item group. Its ItemClass name is what inventory rows reference, so a
	/// rename or merge must update those rows in the same transaction.
	/// </summary>
	[Serializable]
	[DefaultSortAttribute("ItemClass")]
	[DataObject(true)]
	[DisplayName("Item Group")]
	public class ITEMCLASS : PersistBase<ITEMCLASS>, INameValueBase<String, ITEMCLASS>, IObjectHelper, IComparable<ITEMCLASS>
	{
		#region Business Methods
		
		private int _itemClassNo;
		private string _itemClass;
		private string _itemClassDescription;
		private string _defaultBuyerGroupID;
		private Nullable<byte> _itemRestrictionOption;

		public NameValueListBase<String, ITEMCLASS>.NameValuePair ToNameValuePair()
		{
			return new NameValueListBase<String, ITEMCLASS>.NameValuePair(this.ItemClass, this);
		}

		#region Referential Integrity

		private static void AddClassReferentialIntegrityRules()
		{
			// Inventory rows link by the ItemClass name, not by ItemClassNo. Restrict blocks
			// deleting a group while inventory still references it.
			ITEMCLASS.IMPLEMENT_RELATEDTABLEEX("Inventry", "ITEMCLASS", IntegrityRule.Restrict)
					.SetPrimaryColumnName("ItemClass");
            
		}

		protected override void AddReferentialIntegrityRules()
		{
			ITEMCLASS.AddClassReferentialIntegrityRules();
		}

		public override ForeignKeyReferenceList GetReferenceList()
		{
			// References are looked up by name, to match the rule's primary column.
			return DataPortal.Fetch<ForeignKeyReferenceList>(new ForeignKeyReferenceList.Criteria(this.GetType(), this.ItemClass));
		}

		protected override void OnSave(TransactionContext transaction)
		{
			base.OnSave(transaction);
			object oldValue;

			// The old name comes from dirty-field tracking, so this must run before the tracked
			// state is cleared. Only rules keyed on ItemClass rename their references.
			if (this.IsDirtyField("_itemClass", out oldValue))
			{
				foreach (var rule in ITEMCLASS.RefIntRulesManager.RulesList)
				{
					if (rule.PrimaryColumnName == "ItemClass")
						rule.RenameReferences(oldValue, _itemClass, transaction);
				}
			}
		}

		protected override void MergeRuleReferences(TransactionContext trans, ITEMCLASS source)
		{
			foreach (var rule in ReferentialIntegrityRules)
			{
				// Every reference to the source group's name is repointed to this group's name.
				rule.MergeReferences(source.ItemClass, this.ItemClass, trans);
			}
		}
		#endregion
		#region Business Rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule<ITEMCLASS>(ITEMCLASS.UniqueName, "ItemClass");
		}

		public override ITEMCLASS Save()
		{
			ITEMCLASS tmp = base.Save();
			// The cached item group list is only invalidated when Save returns a different
			// instance. The same instance returned means the cache is left alone.
			if (tmp != this)
				NameValueLists.ItemClassList.InvalidateCache();
			return tmp;
		}

		#endregion

		public override String ToString()
		{
			return this.ItemClass;
		}

		public bool ByteFriendlyItemOption
		{
			// A null option reads as false, and any non-zero byte reads as true. Writing stores 1
			// or 0.
			get { return Convert.ToBoolean(this.ItemRestrictionOption.GetValueOrDefault()); }
			set { this.ItemRestrictionOption = Convert.ToByte(value); }
		}

		#endregion

		#region IDataNode Members

		public override object GetPrimaryKeyValue()
		{
			// The key is the numeric ItemClassNo, even though references use the name.
			return this._itemClassNo;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_itemClassNo";
		}

		#endregion

		#region Mapping Methods

		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_itemClassNo":
						return _itemClassNo;
					case "_itemClass":
						return _itemClass;
					case "_itemClassDescription":
						return _itemClassDescription;
					case "_defaultBuyerGroupID":
						return _defaultBuyerGroupID;
					case "_itemRestrictionOption":
						return _itemRestrictionOption;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// Null values read during loading are skipped. This also avoids casting null into
				// the int field _itemClassNo.
				if (value == null && IsLoading)
				{
					// This is a null save
					return;
				}
				switch (memberName)
				{
					case "_itemClassNo":
						_itemClassNo = (int)value; break;
					case "_itemClass":
						_itemClass = (string)value; break;
					case "_itemClassDescription":
						_itemClassDescription = (string)value; break;
					case "_defaultBuyerGroupID":
						_defaultBuyerGroupID = (string)value; break;
					case "_itemRestrictionOption":
						_itemRestrictionOption = (Nullable<byte>)value; break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

		#region Public Properties

		[DataObjectField(true, true)]
		[ReadOnly(true)]
		public int ItemClassNo
		{
			get
			{
				return _itemClassNo;
			}
			internal set
			{
				if (_itemClassNo != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("ItemClassNo", _itemClassNo, "_itemClassNo");
					_itemClassNo = value;
					this.OnPropertyChanged("ItemClassNo");
				}
			}
		}
		[DisplayColumnAttribute("Group", 0)]
		public string ItemClass
		{
			get
			{
				return _itemClass;
			}
			set
			{
				if (_itemClass != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("ItemClass", _itemClass, "_itemClass");
					_itemClass = value;
					this.OnPropertyChanged("ItemClass");
				}
			}
		}
		[DisplayColumnAttribute("Description", 1)]
		public string ItemClassDescription
		{
			get
			{
				return _itemClassDescription;
			}
			set
			{
				if (_itemClassDescription != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("ItemClassDescription", _itemClassDescription, "_itemClassDescription");
					_itemClassDescription = value;
					this.OnPropertyChanged("ItemClassDescription");
				}
			}
		}
		[DisplayColumnAttribute("Default Buyer Group", 2)]
		public string DefaultBuyerGroupID
		{
			get
			{
				return _defaultBuyerGroupID;
			}
			set
			{
				if (_defaultBuyerGroupID != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("DefaultBuyerGroupID", _defaultBuyerGroupID, "_defaultBuyerGroupID");
					_defaultBuyerGroupID = value;
					this.OnPropertyChanged("DefaultBuyerGroupID");
				}
			}
		}
		[DisplayColumnAttribute("Allow Overdue Issue", 3)]
		public Nullable<byte> ItemRestrictionOption
		{
			get
			{
				return _itemRestrictionOption;
			}
			set
			{
				if (_itemRestrictionOption != value)
				{
					// this call to OnPropertyChanging must be called 
					//BEFORE the property is actually known to have changed it will stop
					//thinking that the property never changed!!!
					this.OnPropertyChanging("ItemRestrictionOption", _itemRestrictionOption, "_itemRestrictionOption");
					_itemRestrictionOption = value;
					this.OnPropertyChanged("ItemRestrictionOption");
				}
			}
		}

		#endregion

		#region Framework Constructors

		protected ITEMCLASS() : base() { }

		// Meant for editable results lists -- we don't use tracking and read them 
		//directly from the table
		public ITEMCLASS(bool startTracking) : base(startTracking) { }

		#endregion

		#region IComparable<ITEMCLASS> Members

		public int CompareTo(ITEMCLASS other)
		{
			// Groups are ordered by ItemClassNo, not by name. other must not be null.
			if (this._itemClassNo == other._itemClassNo)
			{
				return 0;
			}
			else if (this._itemClassNo > other._itemClassNo)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}

		#endregion
	}

}
