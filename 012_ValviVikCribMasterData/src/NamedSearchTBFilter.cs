/*
 * Maps one row of a named-search toolbar-filter record to an object that the Wilson ORMapper loads
 * and saves. Each public setter skips equal values, calls the base change-tracking hooks and then
 * stores the new value. The ORMapper instead reads and writes the private fields by name through
 * the IObjectHelper indexer, which raises no notifications. The integer _namedSearchTBFilterNo is
 * both the primary key and the sort key.
 */
using System;
using Csla;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
/// <summary>
/// Persistent class for the _PR_NamedSearchTBFilter.
/// </summary>
[Serializable]
[System.ComponentModel.DataObject(true)]
public class NamedSearchTBFilter : PersistBase<NamedSearchTBFilter>, Wilson.ORMapper.IObjectHelper, IComparable<NamedSearchTBFilter>
{
	#region Properties

	/// <summary>
	/// GetPrimaryKeyMember and both indexer switches name this field by the string
	/// "_namedSearchTBFilterNo", so renaming it means changing those strings too.
	/// </summary>
	private int _namedSearchTBFilterNo;
	[System.ComponentModel.DataObjectField(true, true)]
	[System.ComponentModel.ReadOnly(true)]
	public int NamedSearchTBFilterNo
	{
		get
		{
			return this._namedSearchTBFilterNo;
		}
		internal set
		{
			// Assigning the current value does nothing: setting 5 when the field already holds 5
			// raises no change events.
			if( this._namedSearchTBFilterNo != value )
			{
				OnPropertyChanging("NamedSearchTBFilterNo", this._namedSearchTBFilterNo, "_namedSearchTBFilterNo"); 

				this._namedSearchTBFilterNo = value;
				base.OnPropertyChanged("NamedSearchTBFilterNo");
			}
		}
	}

	private byte _status;
	public byte Status
	{
		get
		{
			return this._status;
		}

		set
		{
			if( this._status != value )
			{
				OnPropertyChanging("Status", this._status, "_status"); 

				this._status = value;
				base.OnPropertyChanged("Status");
			}
		}
	}

	private int _namedSearchNo;
	public int NamedSearchNo
	{
		get
		{
			return this._namedSearchNo;
		}

		set
		{
			if( this._namedSearchNo != value )
			{
				OnPropertyChanging("NamedSearchNo", this._namedSearchNo, "_namedSearchNo"); 

				this._namedSearchNo = value;
				base.OnPropertyChanged("NamedSearchNo");
			}
		}
	}

	private int _toolbarFilterButtonId;
	public int ToolbarFilterButtonId
	{
		get
		{
			return this._toolbarFilterButtonId;
		}

		set
		{
			if( this._toolbarFilterButtonId != value )
			{
				OnPropertyChanging("ToolbarFilterButtonId", this._toolbarFilterButtonId, "_toolbarFilterButtonId"); 

				this._toolbarFilterButtonId = value;
				base.OnPropertyChanged("ToolbarFilterButtonId");
			}
		}
	}

	#endregion

	#region Constructors

	/// <summary>
	/// With this constructor protected, outside code must use the startTracking overload to create
	/// an instance.
	/// </summary>
	protected NamedSearchTBFilter()
	{
	}

	public NamedSearchTBFilter(bool startTracking) : base(startTracking)
	{
	}

	#endregion
	
	#region Persistence

	/// <summary>
	/// The int key is returned boxed as an object.
	/// </summary>
	public override object GetPrimaryKeyValue()
	{
		return this._namedSearchTBFilterNo;
	}

	protected override System.String GetPrimaryKeyMember()
	{
		return "_namedSearchTBFilterNo";
	}

	#endregion

	#region Data mapping method

	object Wilson.ORMapper.IObjectHelper.this[string memberName]
	{
		get
		{
			switch (memberName) 
			{
				case "_namedSearchTBFilterNo":
					return this._namedSearchTBFilterNo;
				case "_status":
					return this._status;
				case "_namedSearchNo":
					return this._namedSearchNo;
				case "_toolbarFilterButtonId":
					return this._toolbarFilterButtonId;
				default:
					// Any field the mapper knows about needs a case here and in the setter, or
					// reading it throws.
					throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
			}
		}
		set
		{
			//Occurs in query when field is null.
			if ( value == null && base.IsLoading )
				return;

			// When a null arrives during loading, the setter returns early and the field keeps its
			// current value (0 on a new object). Outside loading, a null reaches the casts below
			// and throws.
			switch (memberName) 
			{
				case "_namedSearchTBFilterNo":
					// Unboxing needs the exact boxed type, so a long or short value from the data
					// layer would throw InvalidCastException.
					this._namedSearchTBFilterNo = (int)value;
					break;
				case "_status":
					this._status = (byte)value;
					break;
				case "_namedSearchNo":
					this._namedSearchNo = (int)value;
					break;
				case "_toolbarFilterButtonId":
					this._toolbarFilterButtonId = (int)value;
					break;
				default:
					throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
			}
		}
	}

	#endregion

	#region IComparable<NamedSearchTBFilter> Members

	public int CompareTo(NamedSearchTBFilter other)
	{
		int comp;
		// Ordering depends on the key alone: a key of 3 against 7 gives -1, and 7 against 7 gives
		// 0.
		if (this._namedSearchTBFilterNo == other._namedSearchTBFilterNo)
			comp = 0;
		else if (this._namedSearchTBFilterNo > other._namedSearchTBFilterNo)
			comp = 1;
		else
			comp = -1;
		return comp;
	}

	#endregion
}
}
