/*
 * Maps the Widget table to a business object. Property setters report each change through
 * OnPropertyChanging and OnPropertyChanged, while the mapper reads and writes the private fields
 * by name through the IObjectHelper indexer. The member names used there and in
 * GetPrimaryKeyMember are field names, not property names.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;

namespace CslaWORMapper.Tests
{
	/// <summary>
	/// A tiny mapped entity (table Widget) in the form the data parts' generated entities take.
	/// </summary>
	[Serializable]
	public class Widget : WORMapperBusinessBase<Widget>, Wilson.ORMapper.IObjectHelper
	{
		private int _widgetNo;
		private string _name;
		private string _code;
		private int _qty;

		/// <summary>
		/// WidgetNo is the primary key (true) and is not an identity column (false).
		/// </summary>
		[DataObjectField(true, false)]
		public int WidgetNo
		{
			get { return _widgetNo; }
			// OnPropertyChanging receives the property name, the old value and the field name
			// before the field changes.
			set { OnPropertyChanging("WidgetNo", _widgetNo, nameof(_widgetNo)); _widgetNo = value; OnPropertyChanged(nameof(WidgetNo)); }
		}

		public string Name
		{
			get { return _name; }
			set { OnPropertyChanging("Name", _name, nameof(_name)); _name = value; OnPropertyChanged(nameof(Name)); }
		}

		public string Code
		{
			get { return _code; }
			set { OnPropertyChanging("Code", _code, nameof(_code)); _code = value; OnPropertyChanged(nameof(Code)); }
		}

		public int Qty
		{
			get { return _qty; }
			set { OnPropertyChanging("Qty", _qty, nameof(_qty)); _qty = value; OnPropertyChanged(nameof(Qty)); }
		}

		protected static void SetDatabaseKey()
		{
			// Base is the key TestDatabase's MissingDatabaseKey handler answers.
			_databaseKey = "Base";
		}

		public override object GetPrimaryKeyValue()
		{
			return _widgetNo;
		}

		protected override string GetPrimaryKeyMember()
		{
			return nameof(_widgetNo);
		}

		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case nameof(_widgetNo): return _widgetNo;
					case nameof(_name): return _name;
					case nameof(_code): return _code;
					case nameof(_qty): return _qty;
					// An unknown member name throws, so a mapping that names a field not listed
					// here fails at once.
					default: throw new Exception("Mapping: IObjectHelper Get is missing member case " + memberName);
				}
			}
			set
			{
				// While loading, a null from the database leaves the field as it is instead of
				// being converted or cast.
				if (value == null && IsLoading)
					return;
				switch (memberName)
				{
					case nameof(_widgetNo): _widgetNo = Convert.ToInt32(value); break;
					case nameof(_name): _name = (string)value; break;
					case nameof(_code): _code = (string)value; break;
					case nameof(_qty): _qty = Convert.ToInt32(value); break;
					default: throw new Exception("Mapping: IObjectHelper Set is missing member case " + memberName);
				}
			}
		}
	}
}
