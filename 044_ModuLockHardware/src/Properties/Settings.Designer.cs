using System;
using System.Collections.Generic;
using System.Linq;

namespace ModuLockHardware.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.IProvideSettingsChoices {
        private System.Type _machineType;

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        private static global::System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new global::System.Collections.Generic.Dictionary<int, Settings>();
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port value for the machine control board. Default = COM1.")]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string ComPort {
            get {
                return ((string)(this["ComPort"]));
            }
            set {
                this["ComPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int WriteTry {
            get {
                return ((int)(this["WriteTry"]));
            }
            set {
                this["WriteTry"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int ReadTry {
            get {
                return ((int)(this["ReadTry"]));
            }
            set {
                this["ReadTry"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in milliseconds, during which the solenoid fires to open a" +
            " locker. Default = 300.")]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int LockBurst {
            get {
                return ((int)(this["LockBurst"]));
            }
            set {
                this["LockBurst"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If FALSE, the user cannot issue more than the Default Issue Quantity.  If TRUE, th" +
            "e user is allowed to issue more than the Default Issue Quantity by opening addi" +
            "tional lockers which contain the same item. Default = FALSE.")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmartLockers {
            get {
                return ((bool)(this["SmartLockers"]));
            }
            set {
                this["SmartLockers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CABoard {
            get {
                return ((bool)(this["CABoard"]));
            }
            set {
                this["CABoard"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("38400")]
        public int BaudRate {
            get {
                return ((int)(this["BaudRate"]));
            }
            set {
                this["BaudRate"] = value;
            }
        }

        public Settings()
        {
        }

        public Settings(int crib) : base(crib.ToString())
        {
            this.SettingChanging += new global::System.Configuration.SettingChangingEventHandler(this.SettingChangingEventHandler);
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e)
        {

        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
        }

        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType)
        {
            return Default;
        }

        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
        {
            if (!_cribSettings.ContainsKey(crib))
            {
                _cribSettings[crib] = new Settings(crib);
            }
            var settings = _cribSettings[crib];
            settings._machineType = machineType;
            if (machineType == typeof(ProLockerMachine)
                || machineType == typeof(DevLockerMachine)
                || machineType == typeof(MultiStoreElectronicLockMachine))
            {
                settings.CABoard = true;
                settings.Properties["LockBurst"].DefaultValue = 1000;
            }
            return settings;
        }

        public bool IsBrowsable(string propertyName)
        {
            var result = new List<string>(BrowsableProperties());
            if (_machineType == typeof(MultiStoreElectronicLockMachine))
            {
                result.Remove("SmartLockers");
            }
            return result.Contains(propertyName);
        }

        private static List<string> _browsables;
        private static List<string> BrowsableProperties()
        {
            if (_browsables == null)
            {
                _browsables = new List<string>();
                _browsables.Add("LockBurst");
                _browsables.Add("SmartLockers");
                _browsables.Add("ComPort");
                _browsables.Add("BaudRate");
            }
            return _browsables;
        }

        public IEnumerable<string> GetAllCategories()
        {
            return new List<string>(GetPropertyCategories().Select(o => o.Value).Distinct());
        }

        public string GetCategory(string propertyName)
        {
            if (!GetPropertyCategories().ContainsKey(propertyName))
                return string.Empty;
            return GetPropertyCategories()[propertyName];
        }

        private static Dictionary<string, string> _propertyCategories = null;
        private static Dictionary<string, string> GetPropertyCategories()
        {
            if(_propertyCategories == null)
            {
                _propertyCategories = new Dictionary<string,string>();
            }
            return _propertyCategories;
        }

        public IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName)
        {
            if(propertyName.ToUpper().Contains("PORT"))
            {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }
            if(string.Equals(propertyName, "BaudRate", StringComparison.CurrentCultureIgnoreCase))
            {
                return new List<ValviVik.ATR.Hardware.SettingChoice> {
                    new ValviVik.ATR.Hardware.SettingChoice { Value = 9600, ValueDisplay = "9600" },
                    new ValviVik.ATR.Hardware.SettingChoice { Value = 38400, ValueDisplay = "38400" },
                    new ValviVik.ATR.Hardware.SettingChoice { Value = 115200, ValueDisplay = "115200" }
                };
            }
            return null;
        }

        private static string[] _readOnly = new[] {"ComPort", "CABoard", "BaudRate"};
        public bool IsReadOnly(string propertyName)
        {
            return _readOnly.Any(r => string.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

        public bool IsMasked(string propertyName)
        {
            return false;
        }

        public int? GetCribType()
        {
            if(_machineType == typeof(ModuLockMachine))
            {
                return (int)ValviVik.ATR.Hardware.CribType.ModuLock;
            }
            if (_machineType == typeof(MultiStoreElectronicLockMachine))
            {
                return (int)ValviVik.ATR.Hardware.CribType.MultiStoreElectronicLock;
            }
            if(_machineType == typeof(ProLockerMachine))
            {
                return (int)ValviVik.ATR.Hardware.CribType.ProLocker;
            }
            if(_machineType == typeof(DevLockerMachine))
            {
                return (int)ValviVik.ATR.Hardware.CribType.DevLocker;
            }
            return null;
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            return IsBrowsable(propertyName);
        }
    }
}
