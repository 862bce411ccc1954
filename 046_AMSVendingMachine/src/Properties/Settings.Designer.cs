using System.Linq;

namespace AMSVendingMachine.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, global::ValviVik.ATR.Hardware.ISettingsHelper, global::ValviVik.ATR.Hardware.IProvideSettingsChoices {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        private static global::System.Collections.Generic.List<string> _browsables;
        private static global::System.Collections.Generic.Dictionary<string, string> _propertyCategories;
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port value for the machine control board. Default = COM1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string CribComPort {
            get {
                return ((string)(this["CribComPort"]));
            }
            set {
                this["CribComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int ReadTry {
            get {
                return ((int)(this["ReadTry"]));
            }
            set {
                this["ReadTry"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If TRUE, a transaction is booked whether or not a drop is detected by the drop se" +
            "nsor. If FALSE, the drop sensor determines if a transaction is booked. Default =" +
            " TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BookOnNoDrop {
            get {
                return ((bool)(this["BookOnNoDrop"]));
            }
            set {
                this["BookOnNoDrop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If SuppressBinDownload = FALSE the AMS Toolbox will pull down the bin configurati" +
            "on and group bins automatically.  If TRUE the AMS toolbox will not pull down t" +
            "he bin configuration and will not group bins automatically.  Default = FALSE ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SuppressBinDownload {
            get {
                return ((bool)(this["SuppressBinDownload"]));
            }
            set {
                this["SuppressBinDownload"] = value;
            }
        }

        public Settings() : base()
        {
        }
        public Settings(int crib) : base(crib.ToString())
        {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(global::System.Type machineType) {
			return Default;
        }
        
        private static global::System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new global::System.Collections.Generic.Dictionary<int, Settings>();
        
        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, global::System.Type machineType) {
            if (!_cribSettings.ContainsKey(crib))
            {
                _cribSettings[crib] = new Settings(crib);
            }
            return _cribSettings[crib];
        }
        
        public bool IsBrowsable(string propertyName) {
            return (BrowsableProperties() != null) && (BrowsableProperties().Contains(propertyName));
        }
        
        public bool IsMasked(string propertyName) {
            return false;
        }
        private static global::System.Collections.Generic.List<string> BrowsableProperties() {
            if (_browsables == null)
            {
                _browsables = new global::System.Collections.Generic.List<string>();
                _browsables.Add("CribComPort");
                _browsables.Add("SuppressBinDownload");
            }
            return _browsables;
        }
        
        public global::System.Collections.Generic.IEnumerable<string> GetAllCategories() {
            return new global::System.Collections.Generic.List<string>(GetPropertyCategories().Select(o => o.Value).Distinct());
        }
        
        public string GetCategory(string propertyName) {
            if (!GetPropertyCategories().ContainsKey(propertyName)) {
                return string.Empty;
            }
            return GetPropertyCategories()[propertyName];
        }
        
        private static global::System.Collections.Generic.Dictionary<string, string> GetPropertyCategories() {
            if (_propertyCategories == null) {
                _propertyCategories = new global::System.Collections.Generic.Dictionary<string, string>();
            }
            return _propertyCategories;
        }
        
        public global::System.Collections.Generic.IEnumerable<global::ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName) {
            if (propertyName.ToUpper().Contains("PORT")) {
                return global::ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }
            return null;
        }
        
        private static string[] _readOnly = new string[] {
                "CribComPort"};
        public bool IsReadOnly(string propertyName)
        {
            return _readOnly.Any(r => string.Equals(r, propertyName, global::System.StringComparison.InvariantCultureIgnoreCase));
        }

        public int? GetCribType() {
            return new global::System.Nullable<int>(16);
        }

        public bool IsVisibleCentrally(string propertyName) {
            return IsBrowsable(propertyName);
        }
    }
}
