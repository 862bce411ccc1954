namespace ScaleLockerMachine.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    public sealed partial class Settings : System.Configuration.ApplicationSettingsBase {
        
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
		public static Settings Default {
			get {
				return defaultInstance;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("COM7")]
		public string ScaleComPort {
			get {
				return ((string)(this["ScaleComPort"]));
			}
			set {
				this["ScaleComPort"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("COM8")]
		public string LockComPort {
			get {
				return ((string)(this["LockComPort"]));
			}
			set {
				this["LockComPort"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("COM6")]
		public string SwitchComPort {
			get {
				return ((string)(this["SwitchComPort"]));
			}
			set {
				this["SwitchComPort"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("15")]
		public int AutoAdjustInterval {
			get {
				return ((int)(this["AutoAdjustInterval"]));
			}
			set {
				this["AutoAdjustInterval"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ValidateReturnWeight {
			get {
				return ((bool)(this["ValidateReturnWeight"]));
			}
			set {
				this["ValidateReturnWeight"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0.1")]
		public string ReturnWeightThreshold {
			get {
				return ((string)(this["ReturnWeightThreshold"]));
			}
			set {
				this["ReturnWeightThreshold"] = value;
			}
		}
    }
}
