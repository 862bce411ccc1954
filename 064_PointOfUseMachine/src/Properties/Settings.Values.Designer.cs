namespace PointOfUseMachine.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0" +
        ".0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE and you set up door barcodes to scan, then the issue list will shrink to only " +
            "show the items behind that door. You can then scan multiple bin barcodes and pop" +
            "ulate quantities for a number of items and issue them at the same time. If there" +
            " are no door barcodes to scan, every item in the crib will be displayed  but mul" +
            "tiple issues will still be allowed. If FALSE, the issue screen will be in its de" +
            "fault view. Default =FALSE")]
        public bool MultiIssueMode {
            get {
                return ((bool)(this["MultiIssueMode"]));
            }
            set {
                this["MultiIssueMode"] = value;
            }
        }
    }
    
}
