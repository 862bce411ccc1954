namespace PaymetricLib.Properties {
    
    
    /// <summary>
    /// The library's one setting: the XiPay web service URL that the generated proxy reads.
    /// The authorizer sets it from the kiosk's PaymentUrl before each request.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PaymetricLib_XiPayWebService_XiPayWS {
            get {
                return ((string)(this["PaymetricLib_XiPayWebService_XiPayWS"]));
            }
            set {
                this["PaymetricLib_XiPayWebService_XiPayWS"] = value;
            }
        }
    }
}
