using System;
using System.Collections.Generic;
using System.Linq;

namespace MotorolaXRSeriesReader.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.IProvideSettingsChoices {
    
        private static global::System.Collections.Generic.List<string> _browsables;
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        static string[] _readOnly = new string[]{"Gain","IpAddress"};
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Gain {
            get {
                return ((int)(this["Gain"]));
            }
            set {
                this["Gain"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10.2.2.101")]
        public string IpAddress {
            get {
                return ((string)(this["IpAddress"]));
            }
            set {
                this["IpAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int RequestTimeout {
            get {
                return ((int)(this["RequestTimeout"]));
            }
            set {
                this["RequestTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Port of the HTTP listener that takes the readers' push notifications (the host link).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("722")]
        public int ListenerPort {
            get {
                return ((int)(this["ListenerPort"]));
            }
            set {
                this["ListenerPort"] = value;
            }
        }
        
        /// <summary>
        /// Address the push listener takes; empty for every IPv4 address of this host.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ListenerAddress {
            get {
                return ((string)(this["ListenerAddress"]));
            }
            set {
                this["ListenerAddress"] = value;
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(System.Type machineType)
        {
            return Default;
        }

        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, System.Type machineType)
        {
            return Default;
        }

        public bool IsBrowsable(string propertyName)
        {
            return true;
        }

        public bool IsMasked(string propertyName)
        {
            return false;
        }
        private static global::System.Collections.Generic.List<string> BrowsableProperties()
        {
            if (_browsables == null)
                _browsables = new global::System.Collections.Generic.List<string>();
            return _browsables;
        }

        public global::System.Collections.Generic.IEnumerable<string> GetAllCategories()
        {
            return new List<string>(){ GetCategory(null) };
        }

        public string GetCategory(string propertyName)
        {
            return "Motorola XR Series RFID Reader";
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            return IsBrowsable(propertyName);
            
        }

        public global::System.Collections.Generic.IEnumerable<global::ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName)
        {
            if (String.Equals(propertyName, "GAIN", StringComparison.CurrentCultureIgnoreCase))
            {
                for (int i = 0; i <= 100; i++)
                {
                    yield return new global::ValviVik.ATR.Hardware.SettingChoice() { Value = i, ValueDisplay = i.ToString() };
                }
            }
        }

        public bool IsReadOnly(string propertyName)
        {
            return (_readOnly.Any(r=>string.Equals(r,propertyName,StringComparison.InvariantCultureIgnoreCase)));
        }
        public global::System.Nullable<int> GetCribType()
        {
            return -1;
        }

    }
}
