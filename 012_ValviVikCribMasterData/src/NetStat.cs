/*
 * Maps a per-station log entry, keyed by station name, for the Wilson ORMapper. All property
 * setters are internal, so code outside this assembly can only read the values. The LogTime setter
 * passes the stored value through Utilities.StripMilliseconds after assignment. The ORMapper
 * indexer writes fields directly and skips that call, so loaded times are stored as they arrive.
 * Instances sort by station name.
 */
using System;
using Csla;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
/// <summary>
/// Persistent class for the _PR_NetStat.
/// </summary>
[Serializable]
[System.ComponentModel.DataObject(true)]
public class NetStat : PersistBase<NetStat>, Wilson.ORMapper.IObjectHelper, IComparable<NetStat>
{
	#region Properties

	private string _stationName;
	/// <summary>
	/// DataObjectField(true, false) marks this as the primary key but not an identity column.
	/// </summary>
	[System.ComponentModel.DataObjectField(true, false)]
	[System.ComponentModel.ReadOnly(true)]
	public string StationName
	{
		get
		{
			return this._stationName;
		}
		internal set
		{
			// String != compares contents, so null and an empty string count as different.
			if( this._stationName != value )
			{
				OnPropertyChanging("StationName", this._stationName, "_stationName"); 

				this._stationName = value;
				base.OnPropertyChanged("StationName");
			}
		}
	}

	private System.Nullable<DateTime> _logTime;
	[System.ComponentModel.ReadOnly(true)]
	public System.Nullable<DateTime> LogTime
	{
		get
		{
			return this._logTime;
		}

		internal set
		{
			// Two nulls compare equal here, but a null against any time counts as a change.
			if( this._logTime != value )
			{
				OnPropertyChanging("LogTime", this._logTime, "_logTime"); 

				this._logTime = value;
				Utilities.StripMilliseconds(ref this._logTime);
				base.OnPropertyChanged("LogTime");
			}
		}
	}

	private string _action;
	[System.ComponentModel.ReadOnly(true)]
	public string Action
	{
		get
		{
			return this._action;
		}

		internal set
		{
			if( this._action != value )
			{
				OnPropertyChanging("Action", this._action, "_action"); 

				this._action = value;
				base.OnPropertyChanged("Action");
			}
		}
	}

	#endregion

	#region Constructors

	/// <summary>
	/// The class declares only this protected constructor, so new cannot create it from outside the
	/// class hierarchy.
	/// </summary>
	protected NetStat()
	{
	}

	#endregion
	
	#region Persistence

	public override object GetPrimaryKeyValue()
	{
		return this._stationName;
	}

	protected override System.String GetPrimaryKeyMember()
	{
		return "_stationName";
	}

	#endregion

	#region Data mapping method

	object Wilson.ORMapper.IObjectHelper.this[string memberName]
	{
		get
		{
			switch (memberName) 
			{
				case "_stationName":
					return this._stationName;
				case "_logTime":
					return this._logTime;
				case "_action":
					return this._action;
				default:
					throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
			}
		}
		set
		{
			//Occurs in query when field is null.
			if ( value == null && base.IsLoading )
				return;

			switch (memberName) 
			{
				case "_stationName":
						this._stationName = (string)value;
					break;
				case "_logTime":
						// A boxed DateTime unboxes directly to the nullable type. Null values
						// during loading never get here, so _logTime stays null.
						this._logTime = (System.Nullable<DateTime>)value;
					break;
				case "_action":
						this._action = (string)value;
					break;
				default:
					throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
			}
		}
	}

	#endregion

	#region IComparable<NetStat> Members

	public int CompareTo(NetStat other)
	{
		// string.Compare is culture-sensitive and orders a null station name before any non-null
		// name.
		return string.Compare(this._stationName, other._stationName);
	}

	#endregion
}
}
