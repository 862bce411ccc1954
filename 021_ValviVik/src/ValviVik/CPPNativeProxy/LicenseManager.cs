/*
 * Provides the shared base for license and password managers. LicenseManagerBase holds a
 * KeyStoneEx license key plus persistence and timing state, and leaves subclasses to read and
 * write keystone strings and supply the machine identity. Initialize() fetches the primary
 * keystone through the abstract GetKeyStoneFromDatabase(true), records it as the primary code and
 * then hands it to Initialize(string). IsDemoLicense, ExpirationDate and IsStale read through
 * _licenseKey, so that field must be set before they are used. PasswordManagerBase keeps an
 * encryption option and forwards two-argument password encryption with the Current option.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

#endregion

namespace ValviVik.CPPNativeProxy
{
	public abstract partial class LicenseManagerBase
	{

		#region Methods

		/// <summary>
		/// The flag chooses the primary keystone when true; the parameterless overloads further
		/// down always pass true.
		/// </summary>
		public abstract string GetKeyStoneFromDatabase(bool bPrimary );
		public abstract void WriteKeyStoneToDatabase(string KeyStone, bool bPrimary );

		public abstract string GetMachineID();

		#endregion

		#region member fields
		public static string SITEMACHINEID = "SITELICENSE";

		public static int SITECOUNT = 200;
		
		public enum LicenseType : short
		{
			Demo = 0,
			Cribmaster = 1,
			Remote = 2,
			Admin = 3,
			Tooltouch = 4,
			CMServer = 5,
			Web = 6,
			Axis = 7,
			scan = 8
		}

		public static int EXPT_CRIBMASTER = 604800;
		public static int EXPT_REMOTE = 604800;
		public static int EXPT_ADMIN = 604800;
		public static int EXPT_TOOLTOUCH = 604800;
		public static int EXPT_INTERVAL = 3600;
		public static int EXPT_CRIBMASTER_DEBUG = 604800;
		public static short EXPT_INTERVAL_DEBUG = 60;
		public static short EXPT_SANITYDAYS = 14;

		protected KeyStoneEx _licenseKey = null;
		protected bool _init = false;

		// Maximum number of CribMaster Remote access/Spare parts/Cost centers that
		// can be controlled by the demo version
		public static short MAX_DEMO_COUNT = 3;

		// Maximum number of bins ,admins and CribMaster license in the limited license
		public static int MAX_LIMITED_BINS = 5000;
		public static int MAX_LIMITED_ADMINS = 10;
		public static int MAX_LIMITED_CRIBMAST = 1;
		public static int MAX_LIMITED_BINS_THRESHOLD = 4800;
		protected System.ValueType _referenceTime = null;
		protected string _machineID = null;

		public enum FlushType
		{
			None = 0,
			Normal = 1,
			Force = 2
		}

		public enum ReturnCode
		{
			Failure = 0,
			Success = 1
		}

		protected static bool _isBusy;
		protected bool _isLicensed;
		protected int _checkCount;

		protected bool _deferred;

		//license persistence
		protected string _licenseCode;
		protected StoneFlags _licenseFlag;

		//true if the client managing the license (CribMaster, Remote, etc.) is also the
		//license controller
		protected bool _isLicenseController;

		protected string _primaryLicenseCode;

		protected string _machineQualifier;

		protected bool _runSilent;
		protected LicenseType _licenseType;
		#endregion

		#region construction

		protected LicenseManagerBase(LicenseType licenseType)
		{
			// Both constructors start with no stone flags, so IsEnterprise reports true until
			// _licenseFlag is changed.
			_licenseFlag = StoneFlags.None;
			_licenseType = licenseType;
		}

		protected LicenseManagerBase()
		{
			_licenseFlag = StoneFlags.None;
			// With no type given, the manager defaults to Demo.
			_licenseType = LicenseType.Demo;
		}

		#endregion

		#region properties

		protected bool IsDemoLicense 
		{
			get 
			{ 
				return _licenseKey.IsFullLicense ? false : true; 
			}
		}


		/// <summary>
		/// returns the enterprise bit of the license code
		/// </summary>
		public bool IsEnterprise 
		{ 
			get 
			{ 
				// This is true only when bit 0x02 (StoneFlags.Limited) is clear. With None (0): 0
				// >> 1 = 0, ~0 = -1, and -1 & 1 = 1, so the result is true. With Limited (2): 2 >>
				// 1 = 1, ~1 = -2, and -2 & 1 = 0, so the result is false.
				int f = ~((int)_licenseFlag >> 1);
				return (f & 0x1) != 0;
			}
		}


		// Is any one accessing license database
		public static bool IsBusy 
		{ 
			get { return _isBusy; } 
		}

		// Is the license valid and working
		public bool IsLicensed 
		{ 
			get 
			{ 
				return _isLicensed;
			}
		}

		// Expiration date of the license
		public DateTime ExpirationDate 
		{ 
			get { return _licenseKey.Expiration; } 
		}

		public bool IsStale 
		{
			get 
			{
				DateTime makeDate = KeyStoneHelper.GetMakeDate();
				DateTime expiration = this._licenseKey.Expiration;
				// The license counts as stale once the make date reaches the day after expiration.
				// An expiration on day 10 is stale for a make date of day 11 or later, but not for
				// day 10.
				return ((expiration.AddDays(1)) <= makeDate);
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Marshals the result as a one-byte boolean for native callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsSiteLicense(int type, KeyStoneEx licenseKey)
		{
			KeyStoneEx.ApplicationType appType;
			// The value is cast to short because Enum.IsDefined needs a value of the enum's
			// underlying type, and LicenseType is short; passing an int would throw instead of
			// answering.
			short num = (short) type;
			bool flag = Enum.IsDefined(typeof(LicenseType), num);
			if (!flag)
			{
				// Values outside LicenseType, such as 9, give false without throwing.
				return false;
			}
			switch (num)
			{
				case 1:
					appType = KeyStoneEx.ApplicationType.CribMaster;
					break;
				case 2:
					appType = KeyStoneEx.ApplicationType.Remote;
					break;
				case 3:
					appType = KeyStoneEx.ApplicationType.Admin;
					break;
				case 4:
					appType = KeyStoneEx.ApplicationType.ATR;
					break;
				case 6:
					appType = KeyStoneEx.ApplicationType.Web;
					break;
				default:
					// Types that are defined but have no application mapping (Demo, CMServer,
					// Axis, scan) throw here rather than returning false.
					throw new ArgumentOutOfRangeException();
			}
			// KeyStoneEx answers 1 when that application's count equals its site count: 200, or
			// 4000 for Web. For example, type 2 maps to Remote, and this is true only when the
			// Remote count is 200.
			return (licenseKey.IsSiteLicense(appType) > 0);
		}

		/// <summary>
		/// Check to see if this license is a site license
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool IsSiteLicense(int type)
		{
			return IsSiteLicense(type, this._licenseKey);
		}	

		public string GetKeyStoneFromDatabase()
		{
			return this.GetKeyStoneFromDatabase(true);
		}


		public void WriteKeyStoneToDatabase(string KeyStone)
		{
			this.WriteKeyStoneToDatabase(KeyStone, true);
		}
		
		/// <summary>
		/// Intializes the License Manager with the primary license key read from the database.
		/// </summary>
		public virtual ReturnCode Initialize()
		{
			string keyStone = this.GetKeyStoneFromDatabase(true);
			// The primary code is stored before Initialize(string) runs, so it is already set
			// while that overload works.
			this._primaryLicenseCode = keyStone;
			return this.Initialize(keyStone);
		}

		public static KeyStoneEx.ApplicationType GetApplicationType(LicenseType type)
		{
			KeyStoneEx.ApplicationType appType;
			switch (type)
			{
				case LicenseType.Cribmaster:
					appType = KeyStoneEx.ApplicationType.CribMaster;
					break;
				case LicenseType.Remote:
					appType = KeyStoneEx.ApplicationType.Remote;
					break;
				case LicenseType.Admin:
					appType = KeyStoneEx.ApplicationType.Admin;
					break;
				case LicenseType.Tooltouch:
					appType = KeyStoneEx.ApplicationType.ATR;
					break;
				case LicenseType.Web:
					appType = KeyStoneEx.ApplicationType.Web;
					break;
				default:
					// This uses the same mapping as IsSiteLicense, but every unmapped value throws
					// here, including values outside the enum.
					throw new ArgumentOutOfRangeException();
			}
			return appType;
		}

		#endregion
	}

	public abstract partial class PasswordManagerBase
	{
		[Flags]
		public enum PasswordFlags
		{
			None = 0,
			ExpireImmediately = 1,
			IgnoreExpiration = 2
		}


		public enum EncryptionOption
		{
			None = 0,
			Encrypted = 1,
			EncryptedWithCase = 2,
			Current = 3
		}

		protected PasswordManagerBase.EncryptionOption _encrypt;

		protected PasswordManagerBase()
		{
		}

		public string EncryptPassword(string EmployeeID, string pszPassword)
		{
			// Current is the default option whenever the caller gives none.
			return this.EncryptPassword(EmployeeID, pszPassword, PasswordManagerBase.EncryptionOption.Current);
		}

		public EncryptionOption GetEncryptionOption
		{
			get
			{
				return this._encrypt;
			}
		}
	}
}
