// Stand-in for AccuDrawerCAHardware.Properties.Settings (part 002, not in the build yet): only the
// settings ACAB's ATRSocket uses, with 002's defaults (DoorTime 4000 ms, ForeignReads 3,
// ForeignSeconds 1). Remove when ACAB can reference 002 itself.
namespace AccuDrawerCAHardware.Properties {
    
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4000")]
        public int DoorTime {
            get {
                return ((int)(this["DoorTime"]));
            }
            set {
                this["DoorTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ForeignReads {
            get {
                return ((int)(this["ForeignReads"]));
            }
            set {
                this["ForeignReads"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ForeignSeconds {
            get {
                return ((int)(this["ForeignSeconds"]));
            }
            set {
                this["ForeignSeconds"] = value;
            }
        }
    }
}
