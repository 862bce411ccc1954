// ACAB's own settings, kept in ACAB.ini through INISettingsProvider (the class attribute in
// Settings.Designer.cs). Names are the ones ATRSocket reads; defaults are the
// RFIDManagement ones that RFIDMgmtSettingsProvider mirrors.
namespace ACAB.Properties {
    
    public sealed partial class Settings {
        
        /// <summary>
        /// The indexer key must equal the property name: the setup wizard names its editor and the
        /// stored entry after the property, so renaming the property means changing this string
        /// too.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ATRIPAddress {
            get {
                return ((string)(this["ATRIPAddress"]));
            }
            set {
                this["ATRIPAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ATRPortTalking {
            get {
                // The indexer returns object, and the unboxing cast needs an int inside it; the
                // settings base supplies one by converting default text such as "0" to the
                // property type.
                return ((int)(this["ATRPortTalking"]));
            }
            set {
                this["ATRPortTalking"] = value;
            }
        }
        
        /// <summary>
        /// The default "30" is converted to the int 30 when nothing else is stored; no unit is
        /// defined here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int HandshakeInterval {
            get {
                return ((int)(this["HandshakeInterval"]));
            }
            set {
                this["HandshakeInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RefreshDomesticCensus {
            // The default "0" becomes the int 0 when no stored value exists.
            get {
                return ((int)(this["RefreshDomesticCensus"]));
            }
            set {
                this["RefreshDomesticCensus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RefreshDomesticOnUnlock {
            get {
                // The default text "True" is converted to the bool true when no stored value
                // exists.
                return ((bool)(this["RefreshDomesticOnUnlock"]));
            }
            set {
                this["RefreshDomesticOnUnlock"] = value;
            }
        }
    }
}
