using System;
using System.Linq;

namespace CabLockHardware.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17" +
        ".4.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.IProvideSettingsChoices {
		private Type _machineType;
        private static System.Collections.Generic.List<string> _browsables;
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port value for the machine control board. Default = COM1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string COMPort {
            get {
                return ((string)(this["COMPort"]));
            }
            set {
                this["COMPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The maximum amount of time, in milliseconds, that the drawer will stay unlocked. " +
            "Default = 10000 (50 for MultiStore)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int DoorTimeout {
            get {
                return ((int)(this["DoorTimeout"]));
            }
            set {
                this["DoorTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If FALSE, no notification will display when a door is opened on a MultiStore.  If" +
            " TRUE, a notification will display when a door is opened on a MultiStore. The us" +
            "er will press OK before going to the Enter Item Quantities Screen. Default = FAL" +
            "SE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MultiStoreIssueDoorPopup {
            get {
                return ((bool)(this["MultiStoreIssueDoorPopup"]));
            }
            set {
                this["MultiStoreIssueDoorPopup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Select 9600 for old style CA 16 board, Select 38400 for a new style board.  Defau" +
            "lt = 9600")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9600")]
        public int BaudRate {
            get {
                return ((int)(this["BaudRate"]));
            }
            set {
                this["BaudRate"] = value;
            }
        }
		
        private static global::System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new System.Collections.Generic.Dictionary<int, Settings>();
        private static global::System.Collections.Generic.Dictionary<string, string> _propertyCategories = null;

        public Settings()
		{
		}

        public Settings(int crib)
            : base(crib.ToString())
		{
		}

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        #region ISettingsHelper implementation
        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType)
        {
            Default._machineType = machineType;
            return Default;
        }

        public System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
		{
		    this._machineType = machineType;
            if (!_cribSettings.ContainsKey(crib))
            {
                _cribSettings[crib] = new Settings(crib);
            }
            Settings result = _cribSettings[crib];
		    result._machineType = machineType;

		    if (machineType == typeof (CabLockMultistore))
		    {
		        result.Properties["DoorTimeout"].DefaultValue = 50;
		    }
			return result;
		}
        #endregion


        public bool IsBrowsable(string propertyName)
        {
            if (string.Equals(propertyName, "MultiStoreIssueDoorPopup") && this._machineType == typeof (CabLockMachine))
                return false;
            return true;
        }

        public bool IsMasked(string propertyName)
        {
            return false;
        }


        private static System.Collections.Generic.List<string> BrowsableProperties()
        {
            if (_browsables == null)
            {
                _browsables = new System.Collections.Generic.List<string>();
            }
            return _browsables;
        }

        #region IProvideSettingsChoices implementation

        public System.Collections.Generic.IEnumerable<string> GetAllCategories()
        {
            var result = new System.Collections.Generic.List<string>(GetPropertyCategories().Select(o => o.Value).Distinct());
            return result;
        }

        public string GetCategory(string propertyName)
        {
            return GetPropertyCategories().ContainsKey(propertyName) ? GetPropertyCategories()[propertyName] : string.Empty;
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            return true;
        }

        private static System.Collections.Generic.Dictionary<string, string> GetPropertyCategories()
        {
            if (_propertyCategories == null)
            {
                _propertyCategories = new System.Collections.Generic.Dictionary<string, string>();
            }
            return _propertyCategories;
        }
        #endregion


        public System.Collections.Generic.IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName)
        {
            if (propertyName.ToUpper().Contains("PORT"))
            {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }

            if (propertyName.Equals("BaudRate", StringComparison.CurrentCultureIgnoreCase))
            {
                return new System.Collections.Generic.List<ValviVik.ATR.Hardware.SettingChoice>(new[]
                                                                                 {
                                                                                     new ValviVik.ATR.Hardware.SettingChoice{Value = 9600, ValueDisplay = "9600"},
                                                                                     new ValviVik.ATR.Hardware.SettingChoice{Value = 38400, ValueDisplay = "38400"},
                                                                                     new ValviVik.ATR.Hardware.SettingChoice{Value = 115200, ValueDisplay = "115200"}
                                                                                 });
            }
            return null;
        }

        private static string[] _readOnly = new string[]{"COMPort", "BaudRate"};
        public bool IsReadOnly(string propertyName)
        {
            return _readOnly.Any(r => String.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

        public int? GetCribType()
        {
            int? result = null;
            if (this._machineType == typeof(CabLockMachine)) result = 15;
            if (this._machineType == typeof(CabLockMultistore)) result = 9;
            return result;
        }
    }
}
