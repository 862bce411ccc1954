/*
 * Builds one editable row per craft code for an item, pairing each craft code with the item's
 * existing limit for that code so a grid can edit the limit, day interval and group-limit flag.
 * GetList can filter the craft codes by site, then merges them with the item's limits in
 * craft-code order. Craft codes with no limit still get a row, and limits with no matching craft
 * code are dropped. Setting a value on a row without a limit creates one through the parent, and
 * after each edit the limit is flagged for deferred delete whenever it holds no data; reads treat
 * a flagged limit as empty.
 */
using System;
using System.ComponentModel;

using Csla;

namespace ValviVik.CribMaster.Data.Util
{
	public class CraftCodeIntermediate : BusinessBase<CraftCodeIntermediate>, IItemLimit, Csla.WORMapper.Util.IDeferredDelete
	{
		private string _code;
		private string _description;
		private IItemLimit _itemLimit;
		private IItemLimitParent _item;

		/// <summary>
		/// itemLimit is null for a craft code with no limit yet; item is kept so CreateLimit can
		/// add one on the first edit.
		/// </summary>
		private CraftCodeIntermediate(IItemLimitParent item, CraftCode craftCode, IItemLimit itemLimit)
		{
			_item = item;
			_code = craftCode.CraftCodeMember;
			_description = craftCode.CraftDescription;
			_itemLimit = itemLimit;
		}

		#region defaults
		/// <summary>
		/// Shared by every row; zero means the setting has not been read yet.
		/// </summary>
		private static int _DefaultInterval;
		public static int DefaultInterval
		{
			get
			{
				// get it from the db if the interval used hasn't been set...
				if (_DefaultInterval == 0)
				{
					// Falls back to 1 when the setting is absent.
					_DefaultInterval = GlobalSettingsCache.Get("Options", "DefaultLimitInterval", 1);
				}
				return _DefaultInterval;
			}
			set { _DefaultInterval = value; }
		}
		#endregion

		#region properties

		[ValviVik.CribMaster.Util.DisplayColumnAttribute("Item Limit No", -1)]
		public int ItemLimitNo
		{
			// Returns -1 when the row has no limit.
			get { return (_itemLimit != null) ? _itemLimit.ItemLimitNo : -1; }
		}

		[ValviVik.CribMaster.Util.DisplayColumnAttribute("Craft Code", 0)]
		public string CraftCode
		{
			get { return _code; }
		}

		[ValviVik.CribMaster.Util.DisplayColumnAttribute("Description", 1)]
		public string Description
		{
			get { return _description; }
		}

		[ValviVik.CribMaster.Util.DisplayColumnAttribute("Limit", 2)]
		public int? Limit
		{
			get
			{
				// A limit flagged for deferred delete reads as empty, so a cleared row shows blank
				// although its limit object still exists.
				return (_itemLimit != null && !_itemLimit.DeferredDelete) ? _itemLimit.Limit : null;
			}
			set
			{
				if (_itemLimit != null)
				{
					_itemLimit.Limit = value;
				}
				else if (value != null)
				{
					// Only a non-null value creates a limit, so clearing a row that has none adds
					// nothing.
					CreateLimit();
					_itemLimit.Limit = value;
				}

				// Keeps Limit and Days paired: with DefaultInterval 7, entering Limit 5 on a row
				// with no Days sets Days to 7. Clearing Limit clears Days through its setter.
				if (value.HasValue && !Days.HasValue)
				{
					Days = DefaultInterval;
				}
				else if (!value.HasValue && Days.HasValue)
				{
					Days = null;
				}

				// Clearing the limit also turns off the group-limit flag.
				if (value == null && ItemLimitOption == true)
				{
					ItemLimitOption = false;
				}

				// A row that has no limit is left without one. A limit left with no data is marked
				// for deferred delete rather than removed.
				if (_itemLimit != null) _itemLimit.DeferredDelete = (!_itemLimit.HaveData);
				this.PropertyHasChanged("Limit");
			}
		}

		[ValviVik.CribMaster.Util.DisplayColumnAttribute("Day", 3)]
		public int? Days
		{
			get { return (_itemLimit != null && !_itemLimit.DeferredDelete) ? _itemLimit.Days : null; }
			set
			{
				if (_itemLimit != null)
				{
					_itemLimit.Days = value;
				}
				else if (value != null)
				{
					CreateLimit();
					_itemLimit.Days = value;
				}
				// keep track of what the last day value was, in case if we need to preset a default that is based on the last entered day...
				if (value.HasValue)
				{
					// The last day entered on any row becomes the default: after Days 30 is
					// entered, a later Limit entry on a row with no Days fills in 30.
					_DefaultInterval = value.Value;
				}

				if (_itemLimit != null) _itemLimit.DeferredDelete = (!_itemLimit.HaveData);
				this.PropertyHasChanged("Days");
			}
		}

		[ValviVik.CribMaster.Util.DisplayColumnAttribute("Group Limit", 4)]
		public bool ItemLimitOption
		{
			get { return (_itemLimit != null && !_itemLimit.DeferredDelete) ? _itemLimit.ItemLimitOption : false; }
			set
			{
				if (_itemLimit != null)
				{
					_itemLimit.ItemLimitOption = value;
				}
				else if (value == true)
				{
					// Only true creates a limit; false on a row without one is a no-op.
					CreateLimit();
					_itemLimit.ItemLimitOption = value;
				}

				// As in Limit: setting false when there is no limit leaves the row without one.
				if (_itemLimit != null) _itemLimit.DeferredDelete = (!_itemLimit.HaveData);
				this.PropertyHasChanged("ItemLimitOption");
			}
		}

		bool IItemLimit.HaveData
		{
			// Reports no data when the row has no limit.
			get { return _itemLimit != null && _itemLimit.HaveData; }
		}

		public bool DeferredDelete
		{
			// A row with no limit counts as deferred-deleted, and setting the flag on it does
			// nothing.
			get { return _itemLimit == null || _itemLimit.DeferredDelete; }
			set
			{
				if (_itemLimit != null)
				{
					_itemLimit.DeferredDelete = value;
				}
			}
		}

		public bool? LoadEmployeeCraftList { get; set; }

		public Csla.WORMapper.WORMapperBusinessListBase<EmployeeCraft> EmployeeCraftList
		{
			get
			{
				// The list is returned only when a limit exists and LoadEmployeeCraftList is null
				// or true.
				return (_itemLimit != null && LoadEmployeeCraftList.GetValueOrDefault(true)) ? _itemLimit.EmployeeCraftList : null;
			}
		}
		#endregion

		#region construction methods
		private void CreateLimit()
		{
			// The parent creates the limit for this craft code, and the result becomes this row's
			// backing limit.
			_itemLimit = _item.AddLimit(_code);
		}
		#endregion

		#region business rules

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// Limit and Days each get a minimum of 0 and a rule requiring the other to be filled.
			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new Csla.Validation.CommonRules.MinValueRuleArgs<int>("Limit", 0));
			ValidationRules.AddRule<CraftCodeIntermediate>(CheckLimitRequired, "Limit");
			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new Csla.Validation.CommonRules.MinValueRuleArgs<int>("Days", 0));
			ValidationRules.AddRule<CraftCodeIntermediate>(CheckDaysRequired, "Days");
			ValidationRules.AddRule<CraftCodeIntermediate>(GroupRequired, "ItemLimitOption");
			// Changing Limit or Days reruns the group-limit rule, since it depends on whether the
			// limit has data.
			ValidationRules.AddDependentProperty("Limit", "ItemLimitOption");
			ValidationRules.AddDependentProperty("Days", "ItemLimitOption");
			ValidationRules.AddDependentProperty("Limit", "Days", true);
		}

		protected static bool CheckDaysRequired(CraftCodeIntermediate target, Csla.Validation.RuleArgs e)
		{
			bool isValid = true;
			// Days is required only when a limit is set and Days is empty.
			if (target.Limit.HasValue && !target.Days.HasValue)
			{
				isValid = CustomRules.ValueRequiredForNullableField<int>(target, e);
			}
			return isValid;
		}

		protected static bool CheckLimitRequired(CraftCodeIntermediate target, Csla.Validation.RuleArgs e)
		{
			bool isValid = true;
			// Mirrors CheckDaysRequired: Limit is required only when Days is set and Limit is
			// empty.
			if (!target.Limit.HasValue && target.Days.HasValue)
			{
				isValid = CustomRules.ValueRequiredForNullableField<int>(target, e);
			}
			return isValid;
		}

		protected static bool GroupRequired(CraftCodeIntermediate target, Csla.Validation.RuleArgs e)
		{
			bool isValid = true;
			// Group limiting needs the owning item to have an ItemClass; the check looks up the
			// nearest INVENTRY ancestor and passes when none is found.
			if (target.ItemLimitOption && target._itemLimit != null && target._itemLimit.HaveData)
			{
				INVENTRY item = Csla.WORMapper.Internals.CslaHelper.GetAncestor(target, typeof(INVENTRY)) as INVENTRY;

				if (item != null && string.IsNullOrEmpty(item.ItemClass))
				{
					e.Description = string.Format("Item '{0}' does not have a group assigned to it", item.ItemNumber);
					isValid = false;
				}
			}
			return isValid;
		}
		#endregion

		#region static creation

		public static System.Collections.Generic.List<CraftCodeIntermediate> GetList(IItemLimitParent item, System.Collections.Generic.IList<CraftCode> craftCodes, string siteID= null, bool loadEmployeeCraftList = true)
		{
			System.Collections.Generic.IEnumerable<CraftCode> newCraftCodeList;

			if (string.IsNullOrEmpty(siteID))
			{
				newCraftCodeList = craftCodes;
			}
			else
			{
				// Keeps only craft codes whose site ID equals siteID exactly, by ordinal
				// comparison.
				newCraftCodeList = System.Linq.Enumerable.Where<CraftCode>(craftCodes, c => string.Equals(siteID, c.CraftCodeSiteID));
			}

			return ListMerger.DoMerge(item, newCraftCodeList, loadEmployeeCraftList);
		}

		private class ListMerger : ValviVik.CribMaster.Util.SimpleMergeEngine<CraftCode, IItemLimit>
		{
			private IItemLimitParent _item;
			private System.Collections.Generic.List<CraftCodeIntermediate> _list;
			private bool LoadEmployeeCraftList;

			public static System.Collections.Generic.List<CraftCodeIntermediate> DoMerge(IItemLimitParent item, System.Collections.Generic.IEnumerable<CraftCode> leftList, bool loadEmployeeCraftList = true)
			{
				// Both sides are sorted by craft code so the merge can walk them in step using the
				// same key compared by string.Compare.
				ListMerger e = CreateMergeEngine<ListMerger>(System.Linq.Enumerable.OrderBy<CraftCode, string>(leftList, x => x.CraftCodeMember), System.Linq.Enumerable.OrderBy<IItemLimit, string>(item.GetLimitList(), x => x.CraftCode), (x, y) => string.Compare(x.CraftCodeMember, y.CraftCode), null);
				e._item = item;
				e._list = new System.Collections.Generic.List<CraftCodeIntermediate>();
				e.LoadEmployeeCraftList = loadEmployeeCraftList;

				// The merge calls the overrides below, which fill _list in craft-code order.
				e.DoMerge();

				return e._list;
			}

			protected override CribMaster.Util.ListMergeEngine<CraftCode, IItemLimit>.AdvanceFlag UnmatchedLeftItem(CraftCode leftItem)
			{
				_list.Add(new CraftCodeIntermediate(_item, leftItem, null) { LoadEmployeeCraftList = LoadEmployeeCraftList });
				// A craft code with no limit still gets a row, with a null limit.
				return AdvanceFlag.AdvanceLeftOnly;
			}

			protected override CribMaster.Util.ListMergeEngine<CraftCode, IItemLimit>.AdvanceFlag MatchedItem(CraftCode leftItem, IItemLimit rightItem)
			{
				_list.Add(new CraftCodeIntermediate(_item, leftItem, rightItem) { LoadEmployeeCraftList = LoadEmployeeCraftList });
				// A craft code and its limit are paired, and both lists advance.
				return AdvanceFlag.AdvanceBoth;
			}

			protected override CribMaster.Util.ListMergeEngine<CraftCode, IItemLimit>.AdvanceFlag UnmatchedRightItem(IItemLimit rightItem)
			{
				// just advance on the right list since the left list is the master...
				return AdvanceFlag.AdvanceRightOnly;
			}
		}
		#endregion
	}
}
