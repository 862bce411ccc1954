namespace RFIDKioskMachine.Properties {
    using System;
    using System.Linq;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.ITagReaderSetting, ValviVik.ATR.Hardware.IProvideSettingsChoices {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		private static string[] _readOnly = {"TagReader"};

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ImpinjRFIDReader.Revolution44, ImpinjRFIDReader, Version=1.0.122.122, Culture=neutral" +
            ", PublicKeyToken=null")]
        public string TagReader {
            get {
                return ((string)(this["TagReader"]));
            }
            set {
                this["TagReader"] = value;
            }
        }

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FullTagSync
		{
			get
			{
				return ((bool)(this["FullTagSync"]));
			}
			set
			{
				this["FullTagSync"] = value;
			}
		}

		public Settings()
        {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType)
        {
            return Default;
        }

        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
        {
            return Default;
        }

        public bool IsBrowsable(string propertyName)
        {
            return true;
        }
        public bool IsMasked(string propertyName)
        {
            //No masking required
            return false;
        }
        public System.Collections.Generic.IEnumerable<string> GetAllCategories()
        {
            yield return "Kiosk Settings";
        }
        public string GetCategory(string propertyName)
        {
            return "Kiosk Settings";
        }
        public bool IsVisibleCentrally(string propertyName)
        {
            return true;
        }

        public System.Collections.Generic.IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName)
        {
            if (propertyName.Equals("TAGREADER", StringComparison.CurrentCultureIgnoreCase))
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableTagReaders();

            return null;
        }

        public bool IsReadOnly(string propertyName)
        {
            return _readOnly.Any(r => String.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

		public int? GetCribType()
		{
			return (int)ValviVik.CribMaster.Data.CribTypes.RFIDKiosk;
		}
    }
}
