using System;
using System.ComponentModel;

namespace ValviVik.CPPNativeProxy
{
	[Serializable]
	public partial class KeyStoneEx : IDisposable
	{
	
		public enum ApplicationType
		{
			CribMaster = 0,
			Remote,
			Admin,
			ATR,
			Web
		};
		private string m_KeyStoneString;
		private IntPtr m_hKeyStone;

		// This constants indicate the 100% site license count for CribMaster and CribMaster Remote
		public static int SITECOUNT;
		public static int SITECOUNT_WEB;
		#region Construction
		// The local copy of the keystone structure that is easier to handle in managed code

		// Expiration date on which the license will expire
		private System.DateTime _expiration;
		
		// CribMaster licenses
		private int _CribMast;
		
		// CribMaster Remote
		private int _CMRemote;

		// CribMaster Admin
		private int _CMAdmin;

		// ToolTouch
		private int _ToolTouch;

		// CribMaster Profiles
		private int _profiles;

		// CribMaster Web
		private int _web;

		//Full or Demo-version
		private int _Full;

		// Flags indicating CribMaster : PM or Regular
		private int _flags;

		// guard;
		private int _guard;

		// Is this a valid keyStone
		private bool _valid;

		#endregion

		#region Construction and destruction

		public KeyStoneEx( string key, string hardwareID )
		{
			Initialize( key, hardwareID );
		}

		public KeyStoneEx( string key )
		{
			// Overload of the constructor which is used when keystone has to be created on primary license
			Initialize( key, string.Empty );
		}
		#endregion

		#region methods
		private void Dispose_inner()
		{
			// Only dispose if not already done
			unsafe 
			{
				// Zeroing the handle after delete lets Dispose be called repeatedly without
				// freeing the native struct twice.
				if ((void*)m_hKeyStone != null)
				{   
					Engines.delete(m_hKeyStone.ToPointer());
					m_hKeyStone = new IntPtr(0);
				}
			}
		}
		#endregion

		#region properites

		public DateTime Expiration 
		{
			get { return _expiration; }
		}

		
		public bool IsFullLicense 
		{ 
			get 
			{

				int rv;

				// Any nonzero value, not just 1, means full.
				if (_Full == 0)
					rv = 0;
				else
					rv = 1;

				return rv != 0;

			}
		}

		public bool IsDemoLicense 
		{
			get 
			{
				// demo-license not full
				return ((_Full == 0) ? 1 : 0) != 0;
			}
		}

		public string LicenseCode
		{
			get 
			{
				return m_KeyStoneString;
			}
		}

		// Is this a valid keyStone
		public bool IsValid 
		{ 
			get { return _valid; } 
		}

		public int Guard 
		{ 
			get { return _guard; }
		}
		public bool IsPM 
		{ 
			get 
			{ 
				bool rv;

				// Bit 0 matches StoneFlags.PM. For example, flags 3 gives PM and Limited.
				rv = ((byte) _flags & 0x1) != 0;
				return rv;

			}
		}
		
		// support new limited license CribFiller
		public bool IsLimited
		{ 
			get 
			{ 
				bool rv;

				// Bit 1 matches StoneFlags.Limited. For example, flags 2 gives Limited but not PM.
				rv = ((int) _flags >> (int)1 & 0x1) != 0;
				return rv;

			}
		}

		public int Flags 
		{ 
			get { return _flags; } 
			set { _flags = value; } 
		}
		
		public int Profiles 
		{ 
			get { return _profiles; } 
			set { _profiles = value; }
		}

		public int Web 
		{
			get { return _web; }
			set { _web = value; }
		}

		/// <summary>
		/// Web has no case here, so it returns 0; the Web seat count is read through the Web
		/// property instead.
		/// </summary>
		public int GetLicenseCount( ApplicationType appType)
		{
			int rv = 0;
			switch (appType)
			{
				case ApplicationType.CribMaster:
					rv = _CribMast;
					break;
				case ApplicationType.Remote:
					rv = _CMRemote;
					break;
				case ApplicationType.Admin:
					rv = _CMAdmin;
					break;
				case ApplicationType.ATR:
					rv = _ToolTouch;
					break;
			}

			return rv;
		}
		
		public static bool IsValidLicenseCode(string keyStoneString )
		{
			return KeyStoneHelper.ValidateKeyStone(keyStoneString);

		}

		// This function returns if this is a site license or not
		// The values returned are 0 - not site license, 1 - Site License
		public int IsSiteLicense( ApplicationType appType)
		{
			int rv;

			switch ((ApplicationType)appType)
			{
				case ApplicationType.CribMaster:
					rv = this._CribMast == 200 ? 1 : 0;
					break;

				case ApplicationType.Remote:
					rv = this._CMRemote == 200 ? 1 : 0;
					break;

				case ApplicationType.Admin:
					rv = this._CMAdmin == 200 ? 1 : 0;
					break;

				case ApplicationType.ATR:
					rv = this._ToolTouch == 200 ? 1 : 0;
					break;

				case ApplicationType.Web:
					rv = _web == 4000 ? 1 : 0;
					break;

				default:
					rv = 0;
					break;
			}

			return rv;
		}

		public string GetFormattedCode()
		{
			return KeyStoneHelper.GetFormattedCode(this.m_KeyStoneString);
		}
		#endregion

		#region initialization
		/// <summary>
		/// m_KeyStoneString must be set before validation, because both validation paths read it
		/// rather than the key argument.
		/// </summary>
		private void Initialize( string key, string hardwareID)
		{
			m_KeyStoneString = key;

			m_hKeyStone = GetKeyStoneStruct(key);
			unsafe 
			{
				KeyStoneStruct* pK = (KeyStoneStruct*)m_hKeyStone.ToPointer();

				// Convert the C++ keystone struct to a managed C# object
				try
				{
					// An impossible date, such as month 0, throws and is swallowed, so _expiration
					// stays DateTime.MinValue.
					_expiration = new System.DateTime(pK->ExpYear,	pK->ExpMonth, pK->ExpDay);
				}
				catch (Exception){}
				_CribMast = pK->CribMast;
				_CMRemote = pK->CMRemote;
				_CMAdmin = pK->CMAdmin;
				_ToolTouch = pK->ToolTouch;
				_profiles = pK->Profiles;
				_flags = pK->BEHAV_FLAGS;
				_web = pK->Web;
				_Full = (int)pK->NumFlags;
				_guard = (int)pK->Guard;
	
				//Validate the keystone
				if (_Full != 0)
					_valid = KeyStoneHelper.ValidateKeyStone(hardwareID, m_KeyStoneString);
				else
					_valid = KeyStoneHelper.ValidateKeyStone(m_KeyStoneString);
		
			}

		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// The native struct is freed only when disposing is true, so callers must call Dispose to
		/// release it.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				this.Dispose_inner();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);

		}

		#endregion
        /// <summary>
        /// These site counts are the thresholds IsSiteLicense compares against.
        /// </summary>
        static KeyStoneEx()
		{
			SITECOUNT_WEB = 4000;
			SITECOUNT = 200;
		}
    }
}
