/*
 * A persistable record that holds an id, a toolbar name and a view pane class id, and raises
 * change notifications when a property changes. The Wilson mapper reads and writes the raw fields
 * by field name through the explicit indexer, and the primary key is reported by that same field
 * name. A referential integrity rule ties the record to NamedSearchTBFilter rows through
 * ToolbarFilterButtonId, and records sort by id.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using System.ComponentModel;

using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Core;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
	#region Main Object

	[DataObject(true)]
	[Serializable()]
	public class ToolbarFilterButton : PersistBase<ToolbarFilterButton>, Wilson.ORMapper.IObjectHelper, IComparable<ToolbarFilterButton>
	{

	#region Object Members

		private int _toolbarFilterButtonId;
		private string _toolbarName;
		private int _viewPaneClassId;
		/// <summary>
		/// Static so the rule set is declared in one place; the overridden hook below only forwards
		/// to it.
		/// </summary>
		private static void AddClassReferentialIntegrityRules()
		{
			IMPLEMENT_RELATEDTABLEEX("NamedSearchTBFilter", "ToolbarFilterButtonId", IntegrityRule.Deny);
		}
		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}

	#endregion //Object Members
	
	#region Public Properties

		[ReadOnly(true)]
		[DataObjectField(true,true)]
		public int ToolbarFilterButtonId
		{
			get { return _toolbarFilterButtonId; }
			internal set
			{
				// Notifications fire only on a real change, and the changing notice carries the
				// old value and the backing field name.
				if(_toolbarFilterButtonId != value)
				{
					OnPropertyChanging("ToolbarFilterButtonId", _toolbarFilterButtonId, "_toolbarFilterButtonId");
					_toolbarFilterButtonId = value;
					OnPropertyChanged("ToolbarFilterButtonId");
				}
			}
		}

		public string ToolbarName
		{
			get { return _toolbarName; }
			set
			{
				if(_toolbarName != value)
				{
					OnPropertyChanging("ToolbarName", _toolbarName, "_toolbarName");
					_toolbarName = value;
					OnPropertyChanged("ToolbarName");
				}
			}
		}

		public int ViewPaneClassId
		{
			get { return _viewPaneClassId; }
			set
			{
				if(_viewPaneClassId != value)
				{
					OnPropertyChanging("ViewPaneClassId", _viewPaneClassId, "_viewPaneClassId");
					_viewPaneClassId = value;
					OnPropertyChanged("ViewPaneClassId");
				}
			}
		}

	#endregion //Public Properties

		protected ToolbarFilterButton() { }

		public ToolbarFilterButton(bool startTracking) : base(startTracking) { }

		public override object GetPrimaryKeyValue()
		{
			return _toolbarFilterButtonId;
		}

		protected override string GetPrimaryKeyMember()
		{
			// This string must match a case label in the IObjectHelper indexer, because the mapper
			// addresses fields by these names.
			return "_toolbarFilterButtonId";
		}

	#region IObjectHelper Members

		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				// Keys are backing field names, not property names; any other key throws.
				switch (memberName)
				{
					case "_toolbarFilterButtonId":
						return this._toolbarFilterButtonId;
					case "_toolbarName":
						return this._toolbarName;
					case "_viewPaneClassId":
						return this._viewPaneClassId;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// During loading a null value leaves the field at its default, so a null int or
				// string column does not fail the cast.
				if (value == null && this.IsLoading)
					return;
				switch (memberName)
				{
					case "_toolbarFilterButtonId":
						// The mapper writes fields directly, so no change notifications are raised
						// here.
						this._toolbarFilterButtonId = (int)value;
						break;
					case "_toolbarName":
						this._toolbarName = (string)value;
						break;
					case "_viewPaneClassId":
						this._viewPaneClassId = (int)value;
						break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

	#endregion

	#region IComparable<ToolbarFilterButton> Members

		public int CompareTo(ToolbarFilterButton other)
		{
            // Compares without subtraction, so extreme ids cannot overflow; for example, ids 3 and
            // 7 give -1, and 7 and 7 give 0.
            return _toolbarFilterButtonId == other._toolbarFilterButtonId ? 0 : _toolbarFilterButtonId > other._toolbarFilterButtonId ? 1 : -1;
		}

	#endregion
		
	}//end Object


	#endregion //Main Object

}//end namespace
