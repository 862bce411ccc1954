/*
 * Holds one persisted option value for a settings template, site and crib, keyed by KeyName, with
 * the value kept in either the Int column or the String column. ExtractValue and CaptureValue
 * choose that column from an OptionInfo's type name: Int32 and Boolean use Int, while String, Font
 * and StringCollection use String. A business rule rejects a new record that is not marked for
 * deferred deletion when its template number and key name already exist in storage. The mapper
 * reads and writes backing fields by name through the IObjectHelper indexer, which skips the
 * change notifications that the property setters raise.
 */
using System;
using System.ComponentModel;

using Wilson.ORMapper;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla;
using Csla.Validation;

using System.Drawing;
using System.Collections.Specialized;
using ValviVik.CribMaster.Data.Options;

namespace ValviVik.CribMaster.Data
{
	[Serializable(), DataObject(true)]
	public class ATRSettings : PersistBase<ATRSettings>, IDeferredDelete, IObjectHelper, IComparable<ATRSettings>
	{
		#region DeferredDelete Property
		/// <summary>
		/// DeferredDelete is stored through the registered property rather than a backing field, so
		/// the IObjectHelper indexer does not handle it. Its value decides whether the uniqueness
		/// rule runs.
		/// </summary>
		private static PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("DeferredDelete"));
		public bool DeferredDelete
		{
		  get{return GetProperty<bool>(DeferredDeleteProperty);}
		  set{SetProperty<bool>(DeferredDeleteProperty, value);}
		}
		#endregion

		#region Application Data Access

		/// <summary>Extracts the appropriate Option value from the collection member</summary>
		internal object ExtractValue(OptionInfo MetaData)	{
			// Types are matched by full type name, such as "System.Int32". A Boolean option reads
			// back as the integer that CaptureValue stored, so true comes back as 1, not as a
			// bool.
			if (MetaData.Type==typeof(Int32).ToString())	{
				return this.Int;
			} else if (MetaData.Type==typeof(String).ToString()) {
				return this.String;
			} else if (MetaData.Type==typeof(Boolean).ToString())	{
				return this.Int;
			} else if (MetaData.Type==typeof(Font).ToString()) {
				return this.String;
			} else if (MetaData.Type==typeof(StringCollection).ToString()) {
				return this.String;
			} else throw new System.InvalidOperationException(string.Format("Unsupported type encountered: {0}",MetaData.Type));
		}

		/// <summary>Captures the values in the item into the collection member</summary>
		internal void CaptureValue(OptionInfo MetaData, object value)
		{
			// Boolean values pass through Convert.ToInt32, so true is stored as 1 and false as 0.
			// Any other type name, known or not, is stored as value.ToString(), so unlike
			// ExtractValue this method does not reject unknown types.
			if (MetaData.Type.Equals(typeof(Int32).ToString()))	{
				this.Int = Convert.ToInt32(value);
			} else if (MetaData.Type.Equals(typeof(Boolean).ToString()))	{
				this.Int = Convert.ToInt32(value);
			} else {
				this.String = value.ToString();
			}
		}

		#endregion

		# region Business Methods

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// The dependent properties make a change to SettingsTemplateNo or DeferredDelete
			// re-run the KeyName rule, so the duplicate check follows both inputs.
			ValidationRules.AddRule<ATRSettings>(UniqueRecord, "KeyName");
			this.ValidationRules.AddDependentProperty("SettingsTemplateNo", "KeyName");
			this.ValidationRules.AddDependentProperty("DeferredDelete", "KeyName");
		}

		protected static bool UniqueRecord(ATRSettings target, RuleArgs e)
		{
			bool valid = true;

			if (!string.IsNullOrEmpty(target.KeyName))
			{
				// run this check for new objects that are not pending deletion
				if (target.IsNew && !target.DeferredDelete)
				{
					// A null or zero template number skips the database count and the record
					// counts as valid. Records that are already saved are never checked here.
					if ((target.SettingsTemplateNo??0)!=0)
					{
						// For example, template 5 with key "Width" is invalid if one stored row
						// already has those two values.
						valid = ATRSettings.Count("SETTINGSTEMPLATENO={0} AND KEYNAME={1}", target.SettingsTemplateNo, target.KeyName)==0;

						if (!valid)	e.Description = string.Format("ATRSettings record already exists for template #{0}, keyname '{1}'",target.SettingsTemplateNo,target.KeyName);
					}
				}
			}

			return valid;
		}

		#endregion

		#region Business and Extended Properties

		private int _aTRSettingsNo;
		/// <summary>
		/// Marks this as the primary key and an identity column for data-source binding.
		/// </summary>
		[DataObjectField(true, true)]
		public int ATRSettingsNo {
			get {return _aTRSettingsNo;}
			set
			{
				// Each setter raises the change events only when the value really changes. It
				// passes the old value and the backing-field name so the base class can track the
				// change.
				if (_aTRSettingsNo != value)
				{
					OnPropertyChanging("ATRSettingsNo", (int?) _aTRSettingsNo, "_aTRSettingsNo");
					_aTRSettingsNo = value;
					OnPropertyChanged("ATRSettingsNo");
				}
			}
		}

		private int? _settingsTemplateNo;
		public int? SettingsTemplateNo {
			get {return _settingsTemplateNo;}
			set
			{
				if (_settingsTemplateNo != value)
				{
					OnPropertyChanging("SettingsTemplateNo", (int?) _settingsTemplateNo, "_settingsTemplateNo");
					_settingsTemplateNo = value;
					OnPropertyChanged("SettingsTemplateNo");
				}
			}
		}

		private string _siteID;
		public string SiteID {
			get {return _siteID;}
			set
			{
				if (_siteID != value)
				{
					OnPropertyChanging("SiteID", (string) _siteID, "_siteID");
					_siteID = value;
					OnPropertyChanged("SiteID");
				}
			}
		}

		private int? _crib;
		public int? Crib {
			get {return _crib;}
			set
			{
				if (_crib != value)
				{
					OnPropertyChanging("Crib", (int?) _crib, "_crib");
					_crib = value;
					OnPropertyChanged("Crib");
				}
			}
		}

		private string _keyName;
		public string KeyName {
			get {return _keyName;}
			set
			{
				if (_keyName != value)
				{
					OnPropertyChanging("KeyName", (string) _keyName, "_keyName");
					_keyName = value;
					OnPropertyChanged("KeyName");
				}
			}
		}

		private int? _int;
		public int? Int {
			get {return _int;}
			set
			{
				if (_int != value)
				{
					OnPropertyChanging("Int", (int?) _int, "_int");
					_int = value;
					OnPropertyChanged("Int");
				}
			}
		}

		private string _string;
		public string String {
			get {return _string;}
			set
			{
				if (_string != value)
				{
					OnPropertyChanging("String", (string) _string, "_string");
					_string = value;
					OnPropertyChanged("String");
				}
			}
		}

		private byte? _lockOption;
		public byte? LockOption {
			get {return _lockOption;}
			set
			{
				if (_lockOption != value)
				{
					OnPropertyChanging("LockOption", (byte?) _lockOption, "_lockOption");
					_lockOption = value;
					OnPropertyChanged("LockOption");
				}
			}
		}

		#endregion

		#region Constructors

		protected ATRSettings() {
		}

		public ATRSettings(bool startTracking) : base(startTracking) {
		}

		#endregion

		#region IdentifierProperty Get - For Mapping, Exception, ToString - Not Supporting Composite Keys
		/// <summary>
		/// Returns the backing field that GetPrimaryKeyMember names, so both stay tied to the same
		/// indexer case.
		/// </summary>
		public override object GetPrimaryKeyValue()	{
			return _aTRSettingsNo;
		}
		#endregion

		#region IObjectHelper Members

		protected override string GetPrimaryKeyMember()
		{
			return "_aTRSettingsNo";
		}

		object IObjectHelper.this[string memberName] {
			get {
				switch (memberName) {
					case "_aTRSettingsNo":
						return _aTRSettingsNo;
					case "_settingsTemplateNo":
						return _settingsTemplateNo;
					case "_siteID":
						return _siteID;
					case "_crib":
						return _crib;
					case "_keyName":
						return _keyName;
					case "_int":
						return _int;
					case "_string":
						return _string;
					case "_lockOption":
						return _lockOption;
					default:
						throw new Exception (string.Format ("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set {
				// While loading, null values are ignored and the field keeps its default. Without
				// this, a null for _aTRSettingsNo would fail the (int) unboxing cast. Outside
				// loading, that cast throws.
				if (value == null && IsLoading) {return;}

				switch (memberName) {
					case "_aTRSettingsNo":
						_aTRSettingsNo = (int) value;
						break;
					case "_settingsTemplateNo":
						_settingsTemplateNo = (int?) value;
						break;
					case "_siteID":
						_siteID = (string) value;
						break;
					case "_crib":
						_crib = (int?) value;
						break;
					case "_keyName":
						_keyName = (string) value;
						break;
					case "_int":
						_int = (int?) value;
						break;
					case "_string":
						_string = (string) value;
						break;
					case "_lockOption":
						_lockOption = (byte?) value;
						break;
					default:
						throw new Exception (string.Format ("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion

		#region IComparable<ATRSettings> Members

		public int CompareTo(ATRSettings other)
		{
			int result;
			// Ordering uses ATRSettingsNo alone and ignores all other fields. A null other throws.
			if (this._aTRSettingsNo == other._aTRSettingsNo) {
				result = 0;
			} else if (this._aTRSettingsNo > other._aTRSettingsNo) {
				result = 1;
			} else {
				result = -1;
			}

			return result;
		}

		#endregion
	}
}
