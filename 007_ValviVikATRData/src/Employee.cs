/*
 * Defines the Employee record, which the mapper persists and whose properties raise change
 * notifications, plus a fingerprint template cache and the EmployeeCrib record that pairs an
 * employee id with a crib number. Employees are built from CribMaster EMPLOYEE records through
 * Create and MatchInfo, which copy values through the property setters. The IObjectHelper indexers
 * let the mapper read and write each backing field by its field name. Password edits are held
 * apart from the stored EmployeePassword until confirmed. Static rule methods check local IDs and
 * badge numbers against other stored employees, and a static cache of fingerprint templates loads
 * on first use.
 */
namespace ValviVik.ATR.Data
{
	using System;
	using Wilson.ORMapper;
	using System.Data;

	using Csla.Validation;
	using Csla.Core;
	using System.Collections.Generic;
	using Csla.Data;
	using System.ComponentModel;
	using CommonResources;
	using ValviVik.CribMaster.Data;
	using ValviVik.CribMaster.Data.Util;
	using Csla.WORMapper;
	using Csla.WORMapper.Util;
	using ValviVik.ATR.Data.Util;

	[Serializable()]
	[Csla.WORMapper.ForceLocal]
	[System.ComponentModel.DataObject( true )]
	public class Employee : PersistBase< Employee >, ISupportCustomFields, IPrimaryDescription, IUserData, IObjectHelper, IComparable<Employee>
	{
		#region Private Fields

		/// <summary>
		/// Created on the first read of SupervisorName and reused afterwards to look up the Name of
		/// the employee whose Id is in _supervisor.
		/// </summary>
		private LightWeightDescription<Employee> _supervisorDescription;
		/// <summary>
		/// Set through PasswordChanger and cleared when Password is set back to the stored
		/// EmployeePassword; PasswordChangeConfirmationRequired checks it whenever the two
		/// passwords differ.
		/// </summary>
		private ISimpleTransaction _passwordChanger;
		/// <summary>
		/// Pending password; null until the Password getter first reads it, which seeds it from
		/// EmployeePassword. A value different from EmployeePassword marks a password change.
		/// </summary>
		private string _password;

		/// <summary>
		/// Each backing field's name is the key used by the IObjectHelper indexer, and
		/// GetPrimaryKeyMember returns "_id", so renaming a field breaks mapping unless every
		/// matching string changes with it.
		/// </summary>
		string	_id;
		string	_name;
		string	_user1;
		string	_user2;
		string	_user3;
		string	_user4;
		string	_user5;
		string	_user6;
		string	_employeePassword;
		string	_badgeNumber;
		byte?	_employeeFODControl;
		byte?	_allowOptions;
		string	_accessCode;
		string	_accessCodeEx;
		string	_employeeLocalID;
		string	_employeeSiteID;
		string	_defaultLocale;
		bool?	_loginDisabled;
		string	_employeeEMailAddress;
		DateTime?	_passwordExpiration;
		byte?	_employeeInactive;
		string	_supervisor;
		byte?	_updateStatus;
		byte?	_employeeAccessLevel;
		byte[]	_fingerPrintTemplate;


	#endregion
		/// <summary>
		/// Copies the record as the one-argument Create does, then stores true as 1 and false as 0
		/// in AllowOptions.
		/// </summary>
		public static Employee Create(ValviVik.CribMaster.Data.EMPLOYEE src, bool allowOptions)
		{
			Employee e = Create(src);
			e.AllowOptions = (byte)(allowOptions ? 0x01 : 0x00);
			return e;
		}

		/// <summary>
		/// Id is set here because MatchInfo copies every other field but not Id.
		/// </summary>
		public static Employee Create(ValviVik.CribMaster.Data.EMPLOYEE src)
		{
			Employee e = Csla.WORMapper.WORMapperBusinessBase<Employee>.Create();
			e.Id = src.Id;
			MatchInfo(src, e);
			return e;
		}



		/// <summary>
		/// Copies through the property setters, so each changed value raises change events and
		/// PasswordExpiration loses its milliseconds. Id, AllowOptions, UpdateStatus and
		/// EmployeeAccessLevel are not touched. An empty local ID falls back to the source Id:
		/// src.Id "E100" with EmployeeLocalID "" gives target.EmployeeLocalID "E100".
		/// </summary>
		public static void MatchInfo(ValviVik.CribMaster.Data.EMPLOYEE src, Employee target)
		{
			target.BadgeNumber = src.BadgeNumber;
			target.EmployeeFODControl = src.EmployeeFODControl;
			target.EmployeePassword = src.EmployeePassword;
			target.Name = src.Name;
			target.User1 = src.User1;
			target.User2 = src.User2;
			target.User3 = src.User3;
			target.User4 = src.User4;
			target.User5 = src.User5;
			target.User6 = src.User6;
			target.AccessCode = src.AccessCode;
			target.AccessCodeEx = src.AccessCodeEx;
			target.EmployeeLocalID = ( string.IsNullOrEmpty( src.EmployeeLocalID ) ? src.Id : src.EmployeeLocalID);
			target.EmployeeSiteID = src.EmployeeSiteID;
			target.DefaultLocale = src.DefaultLocale;
			target.PasswordExpiration = src.PasswordExpiration;
			target.Supervisor = src.Supervisor;
			target.LoginDisabled = src.LoginDisabled;
			target.EmployeeEMailAddress = src.EmployeeEMailAddress;
			target.EmployeeInactive = src.EmployeeInactive;
			target.FingerPrintTemplate = src.FingerPrintTemplate;
		}

		#region Constructors

		/// <summary>
		/// Protected, so callers obtain instances through Create or the mapper.
		/// </summary>
		protected Employee()
		{ }

		#endregion

		/// <summary>
		/// Each entry's list index equals its key, and EmployeeFODControlLevel indexes this list by
		/// the stored byte, so entries must stay in key order starting at 0.
		/// </summary>
		public static List<Csla.NameValueListBase<int, string>.NameValuePair> EmployeeFODControlList =
			new List<Csla.NameValueListBase<int, string>.NameValuePair>
			{
				new Csla.NameValueListBase<int, string>.NameValuePair(0, "0 - None"),
				new Csla.NameValueListBase<int, string>.NameValuePair (1, "1 - FOD"),
				new Csla.NameValueListBase<int, string>.NameValuePair (2, "2 - FOD Restricted")
			};

		// The name the uploader gives the uploaded UpdateStatus of employees and their logins (the
		// value transactions use).
		public enum UpdateStatusValues : byte
		{
			Uploaded = (byte)AtrLiteTrans.TransUpdateStatus.Uploaded,
		}

		#region Business Methods

		/// <summary>
		/// CurrentEmployee is static, so a single value starting as an empty string is shared by
		/// all instances; the setter assigns it under this lock.
		/// </summary>
		private static object _empLock = new object();
		private static string _emp = string.Empty;
		public static string CurrentEmployee
		{
			get { return _emp; }
			set
			{
				lock (_empLock) { _emp = value; }
			}
		}

		/// <summary>
		/// Deleting an employee removes no related records here.
		/// </summary>
		public override void DeleteReferences(TransactionContext transaction)
		{
		}

		/// <summary>
		/// Called by the Id setter after its change notification; its body is empty.
		/// </summary>
		private void OnIDChanged()
		{
		}

		/// <summary>
		/// An empty code, or one starting with '-', always grants access. In extended mode the
		/// whole code must appear between commas: AccessCodeEx ",A1,B2," grants "B2". Otherwise
		/// only the code's first character is looked up among AccessCode's characters: AccessCode
		/// "ABC" grants "Bxyz". A null or empty access string denies any other code.
		/// </summary>
		public bool CanAccessItem(string code, bool bUseExtended)
		{
			if (string.IsNullOrEmpty(code) || code[0] == '-')
				return true;
			if (bUseExtended)
			{
				if (string.IsNullOrEmpty(AccessCodeEx) || AccessCodeEx.IndexOf("," + code + ",") < 0)
					return false;
			}
			else
			{
				if (string.IsNullOrEmpty(AccessCode) || AccessCode.IndexOf(code[0]) < 0)
					return false;
			}

			return true;
		}

		#endregion

		#region Extended Properties

		public string PrimaryDescription { get { return Name; } }

		/// <summary>
		/// UserLocalID and UserSiteID pass through to EmployeeLocalID and EmployeeSiteID, so their
		/// setters raise those properties' change events.
		/// </summary>
		public string UserLocalID
		{
			get { return EmployeeLocalID; }
			set { EmployeeLocalID = value; }
		}

		public string UserSiteID
		{
			get { return EmployeeSiteID; }
			set { EmployeeSiteID = value; }
		}

		public Csla.NameValueListBase<int, string>.NameValuePair EmployeeFODControlLevel
		{
			// A null control level reads as entry 0 ("0 - None"). A stored value of 3 or more
			// makes the List indexer throw ArgumentOutOfRangeException.
			get { return EmployeeFODControlList[_employeeFODControl ?? 0]; }
			set { EmployeeFODControl = (byte)value.Key; }
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string SupervisorName
		{
			get
			{
				if (_supervisorDescription == null)
					_supervisorDescription = new LightWeightDescription<Employee>("Name");

				return _supervisorDescription.GetDescription(_supervisor);
			}
		}

		public ISimpleTransaction PasswordChanger
		{
			get
			{
				// The true argument makes CSLA throw, rather than return false, when the caller
				// may not read the property.
				CanReadProperty("PasswordChanger", true);
				return _passwordChanger;
			}
			set
			{
				CanWriteProperty("PasswordChanger", true);
				// Assigns and marks the object changed only when the value actually differs.
				if (!object.Equals(value, _passwordChanger))
				{
					_passwordChanger = value;
					PropertyHasChanged("PasswordChanger");
				}
			}
		}

		public delegate void PasswordChangedEventHandler(object sender, EventArgs e);
		/// <summary>
		/// The event is static, so a handler receives password changes from every Employee, with
		/// the changed employee as sender.
		/// </summary>
		public static event PasswordChangedEventHandler PasswordChanged;

		/// <summary>
		/// Setting the stored password again drops _passwordChanger, so the confirmation rule stops
		/// applying. PasswordChanged is raised after PropertyHasChanged and only when the new value
		/// differs from EmployeePassword.
		/// </summary>
		public string Password
		{
			get
			{
				if (_password == null)
				{
					_password = EmployeePassword;
				}

				return _password;
			}
			set
			{
				if (!string.Equals(_password, value))
				{
					_password = value;
					if (string.Equals(_password, EmployeePassword))
					{
						_passwordChanger = null;
					}
					PropertyHasChanged("Password");
					if (PasswordChanged != null && !string.Equals(_password, EmployeePassword))
					{
						EventArgs e = EventArgs.Empty;
						PasswordChanged(this, e);
					}
				}
			}
		}

		/// <summary>
		/// Reads Password through its getter, which seeds _password from EmployeePassword first, so
		/// an employee whose password was never edited returns false.
		/// </summary>
		public bool IsPasswordChanged()
		{
			return !string.Equals(Password, EmployeePassword);
		}

		/// <summary>
		/// For Name "Smith, John" the comma is at index 5, and Remove(5) gives "Smith". A Name with
		/// no comma gives an empty string.
		/// </summary>
		public string LastName
		{
			get
			{
				if (Name == null || Name.IndexOf(",") < 0)
					return string.Empty;
				return Name.Remove(Name.IndexOf(","));
			}

            set
            {
                // Rebuilds Name as "last, first" from the current FirstName; if Name had no comma,
                // FirstName is empty and LastName "Smith" gives Name "Smith, ".
                Name = string.Format("{0}, {1}", value, FirstName);
            }
		}

		public string FirstName
		{
			get
			{
				if (Name == null || Name.IndexOf(",") < 0)
					return string.Empty;
				// Drops the comma and the one character after it: for "Smith, John", Remove(0, 7)
				// gives "John".
				return Name.Remove(0, Name.IndexOf(",") + 2);
			}

			set
			{
				Name = string.Format("{0}, {1}", LastName, value);
			}
		}
		#endregion

		#region Custom Rules
		/// <summary>
		/// Runs only when both local and site IDs are set and the site is in SiteProfileCache. It
		/// looks for a different employee at the same site whose local ID matches, or whose local
		/// ID is null and whose Id matches, since a missing local ID stands for the Id as in
		/// MatchInfo. Example: target local ID "100" at site S1 conflicts with employee "100" at S1
		/// that has no local ID.
		/// </summary>
		public static bool UniqueLocalID(Employee target, RuleArgs e)
		{
			bool o = true;

			if (!string.IsNullOrEmpty(target.EmployeeLocalID) &&
				!string.IsNullOrEmpty(target.EmployeeSiteID) &&
				SiteProfile.SiteProfileCache.ReadCache(target.EmployeeSiteID) != null)
			{
				Employee emp = GetFirst("(EmployeeLocalID={0} OR (EmployeeLocalID IS NULL AND ID={1})) AND ID<>{2} AND EMPLOYEESITEID={3}",
					"ID", target.EmployeeLocalID, target.EmployeeLocalID, target.Id, target.EmployeeSiteID);

				if (emp != null)
				{
					o = false;
					e.Description = string.Format(ATRMessage.IDS_MSG_LOCALID_0_ISALREADYINUSEBYEMPLOYEE_1,
					target.EmployeeLocalID, emp.Id);
				}
			}

			return o;
		}

		/// <summary>
		/// The reverse of UniqueLocalID: when the target has no local ID, so that its Id serves as
		/// one, and site filtering is on, another employee at the same site whose local ID equals
		/// the target's Id is a conflict.
		/// </summary>
		public static bool EmployeeIDConflictWithLocalID(Employee target, RuleArgs e)
		{
			bool o = true;

			if (!string.IsNullOrEmpty(target.Id) &&
				string.IsNullOrEmpty(target.EmployeeLocalID) &&
				!string.IsNullOrEmpty(target.EmployeeSiteID) &&
				GlobalSettingsCache.EnableSiteFiltering &&
				SiteProfile.SiteProfileCache.ReadCache(target.EmployeeSiteID) != null)
			{
				Employee emp = GetFirst("EmployeeLocalID={0} AND ID<>{1} AND EMPLOYEESITEID={2}",
					"ID", target.Id, target.Id, target.EmployeeSiteID);

				if (emp != null)
				{
					o = false;
					e.Description = string.Format(ATRMessage.IDS_MSG_0_ISALREADYINUSEASTHELOCALIDFOREMPLOYEE_1,
					target.Id, emp.Id);
				}
			}

			return o;
		}

		/// <summary>
		/// Checks the badge number against every other employee, with no site filter; an empty
		/// badge number always passes.
		/// </summary>
		public static bool UniqueBatchNumber(Employee target, RuleArgs e)
		{
			bool o = true;

			if (!string.IsNullOrEmpty(target.BadgeNumber))
			{
				Employee emp = GetFirst("BadgeNumber={0} AND ID<>{1}",
					"ID", target.BadgeNumber, target.Id);

				if (emp != null)
				{
					o = false;
					e.Description = string.Format(ATRMessage.IDS_MSG_BADGENUMBER_0_ISALREADYINUSEBYEMPLOYEE_1,
						target.BadgeNumber, emp.Id);
				}
			}

			return o;
		}

		/// <summary>
		/// When the pending password differs from the stored one, a PasswordChanger is required
		/// that is a CSLA BusinessBase and is itself valid; any other ISimpleTransaction
		/// implementation fails the rule.
		/// </summary>
		protected static bool PasswordChangeConfirmationRequired(Employee target, RuleArgs e)
		{
			bool o = true;
			if (!string.Equals(target.Password, target.EmployeePassword))
			{
				if (target.PasswordChanger == null
					|| !(target.PasswordChanger is BusinessBase)
					|| !((BusinessBase)target.PasswordChanger).IsValid)
				{
					e.Description = ATRMessage.IDS_MSG_VALIDPASSWORDCHANGECONFIRMATIONREQUIRED;
					o = false;
				}
			}

			return o;
		}
		#endregion

		#region Fingerprint Cache

		/// <summary>
		/// Shared by all employees and filled by the first read of FingerprintCache. Later template
		/// edits are not reflected unless LoadCache is called again.
		/// </summary>
		private static FingerprintTemplateCache _fingerprintCache { get; set; }
		public static FingerprintTemplateCache FingerprintCache
		{
			get
			{
				if (_fingerprintCache == null)
				{
					_fingerprintCache = new FingerprintTemplateCache();
					_fingerprintCache.LoadCache();
				}
				return _fingerprintCache;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Id is the key member; DataObjectField(true, false) marks it as the primary key but not
		/// as an identity column.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public string Id 
		{ 
			get
			{
				return _id; 
			}

			set
			{
					if (_id != value)
					{
						OnPropertyChanging("Id", _id, "_id");
						_id = value;
						OnPropertyChanged("Id");
						OnIDChanged();
					}
			}
		}

		public string Name 
		{
			get
			{
				return _name; 
			}

			set
			{
					if (_name != value)
					{
						OnPropertyChanging("Name", _name, "_name");
						_name = value;
						OnPropertyChanged("Name");
					}
			}
		}

		public string User1 
		{
			get
			{
				return _user1; 
			}

			set
			{
					if (_user1 != value)
					{
						OnPropertyChanging("User1", _user1, "_user1");
						_user1 = value;
						OnPropertyChanged("User1");
					}
			}
		}

		public string User2 
		{
			get
			{
				return _user2; 
			}

			set
			{
					if (_user2 != value)
					{
						OnPropertyChanging("User2", _user2, "_user2");
						_user2 = value;
						OnPropertyChanged("User2");
					}
			}
		}

		public string User3 
		{
			get
			{
				return _user3; 
			}

			set
			{
					if (_user3 != value)
					{
						OnPropertyChanging("User3", _user3, "_user3");
						_user3 = value;
						OnPropertyChanged("User3");
					}
			}
		}

		public string User4 
		{
			get
			{
				return _user4; 
			}

			set
			{
					if (_user4 != value)
					{
						OnPropertyChanging("User4", _user4, "_user4");
						_user4 = value;
						OnPropertyChanged("User4");
					}
			}
		}

		public string User5 
		{
			get
			{
				return _user5; 
			}

			set
			{
					if (_user5 != value)
					{
						OnPropertyChanging("User5", _user5, "_user5");
						_user5 = value;
						OnPropertyChanged("User5");
					}
			}
		}

		public string User6 
		{
			get
			{
				return _user6; 
			}

			set
			{
					if (_user6 != value)
					{
						OnPropertyChanging("User6", _user6, "_user6");
						_user6 = value;
						OnPropertyChanged("User6");
					}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		public string EmployeePassword 
		{
			get
			{
				return _employeePassword; 
			}

			set
			{
					if (_employeePassword != value)
					{
						OnPropertyChanging("EmployeePassword", _employeePassword, "_employeePassword");
						_employeePassword = value;
						OnPropertyChanged("EmployeePassword");
					}
			}
		}

		public string BadgeNumber 
		{
			get
			{
				return _badgeNumber; 
			}

			set
			{
					if (_badgeNumber != value)
					{
						OnPropertyChanging("BadgeNumber", _badgeNumber, "_badgeNumber");
						_badgeNumber = value;
						OnPropertyChanged("BadgeNumber");
					}
			}
		}

		public byte? EmployeeFODControl 
		{
			get
			{
				return _employeeFODControl; 
			}

			set
			{
					if (_employeeFODControl != value)
					{
						OnPropertyChanging("EmployeeFODControl", _employeeFODControl, "_employeeFODControl");
						_employeeFODControl = value;
						OnPropertyChanged("EmployeeFODControl");
					}
			}
		}

		public byte? AllowOptions 
		{
			get
			{
				return _allowOptions; 
			}

			set
			{
					if (_allowOptions != value)
					{
						OnPropertyChanging("AllowOptions", _allowOptions, "_allowOptions");
						_allowOptions = value;
						OnPropertyChanged("AllowOptions");
					}
			}
		}

		public string AccessCode 
		{
			get
			{
				return _accessCode; 
			}

			set
			{
					if (_accessCode != value)
					{
						OnPropertyChanging("AccessCode", _accessCode, "_accessCode");
						_accessCode = value;
						OnPropertyChanged("AccessCode");
					}
			}
		}

		public string AccessCodeEx 
		{
			get
			{
				return _accessCodeEx; 
			}

			set
			{
					if (_accessCodeEx != value)
					{
						OnPropertyChanging("AccessCodeEx", _accessCodeEx, "_accessCodeEx");
						_accessCodeEx = value;
						OnPropertyChanged("AccessCodeEx");
					}
			}
		}

		public string EmployeeLocalID 
		{
			get
			{
				return _employeeLocalID; 
			}

			set
			{
					if (_employeeLocalID != value)
					{
						OnPropertyChanging("EmployeeLocalID", _employeeLocalID, "_employeeLocalID");
						_employeeLocalID = value;
						OnPropertyChanged("EmployeeLocalID");
					}
			}
		}

		public string EmployeeSiteID 
		{
			get
			{
				return _employeeSiteID; 
			}

			set
			{
					if (_employeeSiteID != value)
					{
						OnPropertyChanging("EmployeeSiteID", _employeeSiteID, "_employeeSiteID");
						_employeeSiteID = value;
						OnPropertyChanged("EmployeeSiteID");
					}
			}
		}

		public string DefaultLocale 
		{
			get
			{
				return _defaultLocale; 
			}

			set
			{
					if (_defaultLocale != value)
					{
						OnPropertyChanging("DefaultLocale", _defaultLocale, "_defaultLocale");
						_defaultLocale = value;
						OnPropertyChanged("DefaultLocale");
					}
			}
		}

		public bool? LoginDisabled 
		{
			get
			{
				return _loginDisabled; 
			}

			set
			{
					if (_loginDisabled != value)
					{
						OnPropertyChanging("LoginDisabled", _loginDisabled, "_loginDisabled");
						_loginDisabled = value;
						OnPropertyChanged("LoginDisabled");
					}
			}
		}

		public string EmployeeEMailAddress 
		{
			get
			{
				return _employeeEMailAddress; 
			}

			set
			{
					if (_employeeEMailAddress != value)
					{
						OnPropertyChanging("EmployeeEMailAddress", _employeeEMailAddress, "_employeeEMailAddress");
						_employeeEMailAddress = value;
						OnPropertyChanged("EmployeeEMailAddress");
					}
			}
		}

		public DateTime? PasswordExpiration 
		{
			get
			{
				return _passwordExpiration; 
			}

			set
			{
					if (_passwordExpiration != value)
					{
						OnPropertyChanging("PasswordExpiration", _passwordExpiration, "_passwordExpiration");
						_passwordExpiration = value;
						// Milliseconds are stripped after the inequality check, so a value that
						// differs only in milliseconds still raises change events, and the stored
						// value may differ from the one passed in.
						Util.Utilities.StripMilliseconds(ref _passwordExpiration); 
						OnPropertyChanged("PasswordExpiration");
					}
			}
		}

		public byte? EmployeeInactive 
		{
			get
			{
				return _employeeInactive; 
			}

			set
			{
					if (_employeeInactive != value)
					{
						OnPropertyChanging("EmployeeInactive", _employeeInactive, "_employeeInactive");
						_employeeInactive = value;
						OnPropertyChanged("EmployeeInactive");
					}
			}
		}

		public string Supervisor 
		{
			get
			{
				return _supervisor; 
			}

			set
			{
					if (_supervisor != value)
					{
						OnPropertyChanging("Supervisor", _supervisor, "_supervisor");
						_supervisor = value;
						OnPropertyChanged("Supervisor");
					}
			}
		}

		public byte? UpdateStatus 
		{
			get
			{
				return _updateStatus; 
			}

			set
			{
					if (_updateStatus != value)
					{
						OnPropertyChanging("UpdateStatus", _updateStatus, "_updateStatus");
						_updateStatus = value;
						OnPropertyChanged("UpdateStatus");
					}
			}
		}


		public byte? EmployeeAccessLevel
		{
			get { return _employeeAccessLevel; }
			set
			{
				if (_employeeAccessLevel != value)
				{
					OnPropertyChanging("EmployeeAccessLevel", _employeeAccessLevel, "_employeeAccessLevel");
					_employeeAccessLevel = value;
					OnPropertyChanged("EmployeeAccessLevel");
				}
			}
		}

		public byte[] FingerPrintTemplate
		{
			get { return _fingerPrintTemplate; }
			set
			{
				// Arrays are compared by reference, so a new array with the same bytes still
				// counts as a change.
				if (_fingerPrintTemplate != value)
				{
					OnPropertyChanging("FingerPrintTemplate", _fingerPrintTemplate, "_fingerPrintTemplate");
					_fingerPrintTemplate = value;
					OnPropertyChanged("FingerPrintTemplate");
				}
			}
		}


		#endregion // Properties


		#region Mapping

		/// <summary>
		/// GetPrimaryKeyValue and GetPrimaryKeyMember must name the same field, here _id.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _id;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_id";
		}

		/// <summary>
		/// Names not listed here are passed to IObjectHelperUnknownGet.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_id": 
						return _id;
					case "_name": 
						return _name;
					case "_user1": 
						return _user1;
					case "_user2": 
						return _user2;
					case "_user3": 
						return _user3;
					case "_user4": 
						return _user4;
					case "_user5": 
						return _user5;
					case "_user6": 
						return _user6;
					case "_employeePassword": 
						return _employeePassword;
					case "_badgeNumber": 
						return _badgeNumber;
					case "_employeeFODControl": 
						return _employeeFODControl;
					case "_allowOptions": 
						return _allowOptions;
					case "_accessCode": 
						return _accessCode;
					case "_accessCodeEx": 
						return _accessCodeEx;
					case "_employeeLocalID": 
						return _employeeLocalID;
					case "_employeeSiteID": 
						return _employeeSiteID;
					case "_defaultLocale": 
						return _defaultLocale;
					case "_loginDisabled": 
						return _loginDisabled;
					case "_employeeEMailAddress": 
						return _employeeEMailAddress;
					case "_passwordExpiration": 
						return _passwordExpiration;
					case "_employeeInactive": 
						return _employeeInactive;
					case "_supervisor": 
						return _supervisor;
					case "_updateStatus": 
						return _updateStatus;
					case "_employeeAccessLevel":
						return _employeeAccessLevel;
					case "_fingerPrintTemplate":
						return _fingerPrintTemplate;
					default:
						return IObjectHelperUnknownGet(memberName);
				}
			}
			set	
			{
				// While the object is loading, a null value is skipped and the field keeps its
				// current value. A value of the wrong boxed type, such as an int for a byte?
				// field, throws InvalidCastException.
				if (value == null && IsLoading) { return; }
				switch (memberName)
				{
					case "_id": 
						_id = (string) value; 
						break;
					case "_name": 
						_name = (string) value; 
						break;
					case "_user1": 
						_user1 = (string) value; 
						break;
					case "_user2": 
						_user2 = (string) value; 
						break;
					case "_user3": 
						_user3 = (string) value; 
						break;
					case "_user4": 
						_user4 = (string) value; 
						break;
					case "_user5": 
						_user5 = (string) value; 
						break;
					case "_user6": 
						_user6 = (string) value; 
						break;
					case "_employeePassword": 
						_employeePassword = (string) value; 
						break;
					case "_badgeNumber": 
						_badgeNumber = (string) value; 
						break;
					case "_employeeFODControl": 
						_employeeFODControl = (byte?) value; 
						break;
					case "_allowOptions": 
						_allowOptions = (byte?) value; 
						break;
					case "_accessCode": 
						_accessCode = (string) value; 
						break;
					case "_accessCodeEx": 
						_accessCodeEx = (string) value; 
						break;
					case "_employeeLocalID": 
						_employeeLocalID = (string) value; 
						break;
					case "_employeeSiteID": 
						_employeeSiteID = (string) value; 
						break;
					case "_defaultLocale": 
						_defaultLocale = (string) value; 
						break;
					case "_loginDisabled": 
						_loginDisabled = (bool?) value; 
						break;
					case "_employeeEMailAddress": 
						_employeeEMailAddress = (string) value; 
						break;
					case "_passwordExpiration": 
						_passwordExpiration = (DateTime?) value; 
						break;
					case "_employeeInactive": 
						_employeeInactive = (byte?) value; 
						break;
					case "_supervisor": 
						_supervisor = (string) value; 
						break;
					case "_updateStatus": 
						_updateStatus = (byte?) value; 
						break;
					case "_employeeAccessLevel":
						_employeeAccessLevel = (byte?)value;
						break;
					case "_fingerPrintTemplate":
						_fingerPrintTemplate = (byte[])value;
						break;
					default: 
						IObjectHelperUnknownSet(memberName, value);
						break;
				}
			}
		}

		#endregion
		#region IComparable<Employee> Members

		/// <summary>
		/// Orders by Id only, using string.Compare, which sorts a null Id before any string.
		/// </summary>
		public int CompareTo(Employee other)
		{
			return string.Compare(_id, other._id);
		}

		#endregion
	}

	/// <summary>
	/// Looks in the database to populate a cache of all employees with fingerprint
	/// templates.
	/// </summary>
	public class FingerprintTemplateCache : Dictionary<string, byte[]>
	{
		/// <summary>
		/// Clear runs first, so a repeated call rebuilds the dictionary rather than adding to it.
		/// Each entry maps an employee Id to its template, and Add throws ArgumentException if an
		/// Id comes twice.
		/// </summary>
		public void LoadCache()
		{
			Clear();
			foreach (Employee emp in Employee.GetList(@"FingerPrintTemplate IS NOT NULL"))
			{
				Add(emp.Id, emp.FingerPrintTemplate);
			}
		}
	}

	/// <summary>
	/// Pairs an employee Id with a crib number. Both Id and Crib carry the DataObjectField key
	/// flag, but GetPrimaryKeyMember and GetPrimaryKeyValue use only _id.
	/// </summary>
	[Serializable()]
	[Csla.WORMapper.ForceLocal]
	[System.ComponentModel.DataObject( true )]
	public class EmployeeCrib : PersistBase< EmployeeCrib >, IObjectHelper, IComparable<EmployeeCrib>
	{
		#region Private Fields
		string _id;
		int _crib;

		#endregion
		#region Constructors
		protected EmployeeCrib()
		{	}

		#endregion

		#region Unsupported Pattern Methods

		/// <summary>
		/// Builds the object with new and property initializers, so the setters raise change
		/// events; the source Crib is cast to int.
		/// </summary>
		internal static EmployeeCrib Create(ValviVik.CribMaster.Data.EmployeeCrib old)
		{
			return new EmployeeCrib() {
			Id = old.EmployeeID, Crib = (int)old.Crib };

		}


		#endregion

		#region Business Methods

		public override void DeleteReferences(TransactionContext transaction)
		{
		}

		#endregion


		#region Properties

		[System.ComponentModel.DataObjectField(true, false)]
		public string Id 
		{ 
			get
			{
				return _id; 
			}

			set
			{
					if (_id != value)
					{
						OnPropertyChanging("Id", _id, "_id");
						_id = value;
						OnPropertyChanged("Id");
					}
			}
		}

		[System.ComponentModel.DataObjectField(true, false)]
		public int Crib 
		{
			get
			{
				return _crib; 
			}

			set
			{
					if (_crib != value)
					{
						OnPropertyChanging("Crib", _crib, "_crib");
						_crib = value;
						OnPropertyChanged("Crib");
					}
			}
		}
		#endregion // Properties


		#region Mapping

		public override object GetPrimaryKeyValue()
		{
			return _id;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_id";
		}

		/// <summary>
		/// Unlike Employee's indexer, an unknown member name throws here in both get and set. A
		/// null for _crib outside loading fails when it is unboxed to int.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_id": 
						return _id;
					case "_crib": 
						return _crib;
					default: 
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}",memberName));
				}
			}
			set	
			{
				if (value == null && IsLoading) { return; }
				switch (memberName)
				{
					case "_id": 
						_id = (string) value; 
						break;
					case "_crib": 
						_crib = (int) value; 
						break;
					default: 
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}",memberName));
				}
			}
		}

		#endregion
		#region IComparable<EmployeeCrib> Members

		/// <summary>
		/// Compares Id alone, so two rows for the same employee with different cribs compare equal.
		/// </summary>
		public int CompareTo(EmployeeCrib other)
		{
			return string.Compare(_id, other._id);
		}

		#endregion
	}
}
