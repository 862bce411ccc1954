/*
 * Holds one row of ViewPaneClass, an integer key plus a view name. Each property setter calls
 * OnPropertyChanging with the old value and the backing field name, assigns the new value, then
 * calls OnPropertyChanged. The string indexer lets the mapper read and write those backing fields
 * by name, and GetPrimaryKeyMember names "_viewPaneClassId" as the key field.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;
using System.Data.SqlClient;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data 
{
	///This class is persisted in database table="ViewPaneClass".
	[DataObject(true)]
	[Serializable()]
	public class ViewPaneClass : PersistBase<ViewPaneClass>, IObjectHelper, IComparable<ViewPaneClass>
	{

		///Member _viewPaneClassId is mapped to table column="ViewPaneClassId".
		private int _viewPaneClassId;

		///Member _viewName is mapped to table column="ViewName".
		private string _viewName;

		#region Referential Integrity

		/// <summary>
		/// Registers a RESTRICT rule for each of the two tables that carry a ViewPaneClassId
		/// column; the per-instance override below only forwards here.
		/// </summary>
		private static void AddClassReferentialIntegrityRules()
		{
			// Add relationship rule for table ToolbarFilterButton by column ViewPaneClassId.
			IMPLEMENT_RELATEDTABLEEX("ToolbarFilterButton", "ViewPaneClassId", Csla.WORMapper.Util.IntegrityRule.RESTRICT);

			// Add relationship rule for table NamedSearch by column ViewPaneClassId.
			IMPLEMENT_RELATEDTABLEEX("NamedSearch", "ViewPaneClassId", Csla.WORMapper.Util.IntegrityRule.RESTRICT);
		}

		protected override void AddReferentialIntegrityRules()
		{
			ViewPaneClass.AddClassReferentialIntegrityRules();
		}

		#endregion

		#region ViewPaneClassId

		[DataObjectField(true, false)]
		public int ViewPaneClassId
		{
			get { return _viewPaneClassId; }
			set
			{
				// An equal value skips both notifications, so assigning the same id raises no
				// change events.
				if (_viewPaneClassId != value)
				{
					OnPropertyChanging("ViewPaneClassId", _viewPaneClassId, "_viewPaneClassId");
					_viewPaneClassId = value;
					OnPropertyChanged("ViewPaneClassId");
				}
			}
		}

		#endregion

		#region ViewName

		public string ViewName
		{
			get { return _viewName; }
			set
			{
				// String inequality compares content, so assigning an equal but distinct string
				// raises no events.
				if (_viewName != value)
				{
					OnPropertyChanging("ViewName", _viewName, "_viewName");
					_viewName = value;
					OnPropertyChanged("ViewName");
				}
			}
		}

		#endregion

		protected ViewPaneClass()
		{
		}

		public override object GetPrimaryKeyValue()
		{
			return _viewPaneClassId;
		}

		protected override string GetPrimaryKeyMember() { return "_viewPaneClassId"; }

		#region IObjectHelper Members

		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_viewPaneClassId": return _viewPaneClassId;
					case "_viewName": return _viewName;
					// Any name not listed throws, so a new mapped field must be added to both the
					// get and set switches.
					default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// Skip setting column to null if its being created
				if (value == null && IsLoading)
					return;

				// Casts unbox, so the boxed type must match exactly; a boxed long for
				// _viewPaneClassId throws InvalidCastException.
				switch (memberName)
				{
					case "_viewPaneClassId": _viewPaneClassId = (int)value; break;
					case "_viewName": _viewName = (string)value; break;
					default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		#endregion

		public int CompareTo(ViewPaneClass other)
		{
			// Orders by id alone, so ids 3 and 7 give -1 and the view names are ignored.
			if (_viewPaneClassId == other._viewPaneClassId)
			{
				return 0;
			}
			else if (_viewPaneClassId > other._viewPaneClassId)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}
	}
}
