namespace MagLockOneInterface.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.IProvideSettingsChoices {
        
        private static global::System.Collections.Generic.List<string> _browsables;
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        private static global::System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new global::System.Collections.Generic.Dictionary<int, Settings>();
        private static global::System.Collections.Generic.Dictionary<string, string> _propertyCategories = null;
        
        private static string[] _readOnly = new string[] {
                "ComPort",
                "StatusReplyLength"};
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in seconds, before communication to the machine control board" +
            " will time out.  Default = 30")]
        public int Timeout {
            get {
                return ((int)(this["Timeout"]));
            }
            set {
                this["Timeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port value for the machine control board.  Default = COM1")]
        public string ComPort {
            get {
                return ((string)(this["ComPort"]));
            }
            set {
                this["ComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in milliseconds, between the application sending a command" +
            " to the control board and attempting to read it. Default = 300")]
        public int SleepTry {
            get {
                return ((int)(this["SleepTry"]));
            }
            set {
                this["SleepTry"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("27")]
        [global::System.Configuration.SettingsDescriptionAttribute("The length of text, in characters, of the machine status reply.The original mac" +
            "hine protocol calls for 27 bytes.")]
        public int StatusReplyLength {
            get {
                return ((int)(this["StatusReplyLength"]));
            }
            set {
                this["StatusReplyLength"] = value;
            }
        }
        
        public Settings() {
        }
        
        public Settings(string crib) :
                base(crib) {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(global::System.Type machineType) {
            return Default;
        }
        
        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, global::System.Type machineType) {
            if (!_cribSettings.ContainsKey(crib))
            {
                _cribSettings[crib] = new Settings(crib.ToString());
            }
            return _cribSettings[crib];
        }
        
        public bool IsBrowsable(string propertyName)
        {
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
                _browsables = new global::System.Collections.Generic.List<string>();
            }
            return _browsables;
        }
        
        public bool IsVisibleCentrally(string propertyName)
        {
            return true;
        }
        
        public global::System.Collections.Generic.IEnumerable<string> GetAllCategories() {
            return new global::System.Collections.Generic.List<string>(
                global::System.Linq.Enumerable.Distinct(
                    global::System.Linq.Enumerable.Select(GetPropertyCategories(), 
                    delegate(global::System.Collections.Generic.KeyValuePair<string, string> o) {
                        return o.Value;
                    })));
        }
        
        public string GetCategory(string propertyName) {
            if (!GetPropertyCategories().ContainsKey(propertyName))
            {
                return string.Empty;
            }
            return GetPropertyCategories()[propertyName];
        }
        
        private static System.Collections.Generic.Dictionary<string, string> GetPropertyCategories()
        {
            if (_propertyCategories == null)
            {
                _propertyCategories = new global::System.Collections.Generic.Dictionary<string, string>();
            }
            return _propertyCategories;
        }
        
        public global::System.Collections.Generic.IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName)
        {
            if (propertyName.ToUpper().Contains("PORT"))
            {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }
            return null;
        }

        public bool IsReadOnly(string propertyName)
        {
            return global::System.Linq.Enumerable.Any(_readOnly, delegate(string r) { return string.Equals(r, propertyName, global::System.StringComparison.InvariantCultureIgnoreCase); });
        }

        public int? GetCribType()
        {
            return 18;
        }
    }
}
