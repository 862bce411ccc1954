/*
 * Supplies the one shared settings instance and the rules a settings host uses to present it.
 * Every accessor returns the same synchronized `Default` object, whatever crib or machine type is
 * asked for. A `SettingChanging` handler keeps `LightControl` and `RefrigeratorSwitch` consistent
 * and flags edits to the six light-bar colour settings. The remaining methods answer per-property
 * questions (category, choice list, read-only, browsable) by matching the property name as a
 * string.
 */
namespace AccuDrawerCAHardware.Properties {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Configuration;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    [global::ValviVik.ATR.Hardware.UsesRfidSettings()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase, global::ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.ITagReaderSetting, ValviVik.ATR.Hardware.IProvideSettingsChoices {
        
        /// <summary>
        /// `Synchronized` wraps the new instance so that `Default`, `GetDefaultSettings` and
        /// `GetCribSettings` all hand out one thread-safe object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings() {
            // The handler is attached in the constructor, so it runs before any value on this
            // instance is stored.
            this.SettingChanging += this.SettingChangingEventHandler;
        }
		
		/// <summary>
		/// Set by the changing handler when a colour setting is edited; nothing here clears it, so
		/// whoever reads it must reset it after acting.
		/// </summary>
		public bool LightBehaviorChanged { get; set; }

		/// <summary>
		/// `SettingChanging` fires before the new value is stored, and each nested assignment below
		/// re-enters this handler. For example, with `RefrigeratorSwitch` true, setting
		/// `LightControl` to false first sets `RefrigeratorSwitch` to false. That re-entry sees a
		/// false `NewValue` and does nothing, so the chain stops. The casts of `NewValue` to bool
		/// assume both settings hold bools.
		/// </summary>
		private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e){
			if(string.Equals(e.SettingName, "RefrigeratorSwitch", StringComparison.InvariantCultureIgnoreCase)){
				if( !LightControl && (bool)e.NewValue){
					LightControl = true;
				}
			}
			else if(string.Equals(e.SettingName, "LightControl", StringComparison.InvariantCultureIgnoreCase)){
				if( !(bool)e.NewValue && RefrigeratorSwitch){
					RefrigeratorSwitch = false;
				}
			}
			else if( string.Equals(e.SettingName, "AllItemsIn" ) || 
				 	 string.Equals(e.SettingName, "UnusableReturned" ) || 
				 	 string.Equals(e.SettingName, "ItemsOut" ) || 
				 	 string.Equals(e.SettingName, "ItemsOutAndOutOfCalibration") || 
					 string.Equals(e.SettingName, "ConnectivityChanged" ) || 
					 string.Equals(e.SettingName, "ForeignTags")) {
				LightBehaviorChanged = true;
			}

		}
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }
        
        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType) {
            return Settings.Default;
        }

        public System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType) {
            // For `TaskKitMachine`, the shared `AlarmRelay` metadata gets default 7 and becomes
            // read-only. The `IsReadOnly` test makes this run at most once. Because the object is
            // shared, the change applies to every later caller, and the `crib` argument is
            // ignored.
            if (machineType != null && machineType.FullName == "AccuDrawerCAHardware.TaskKitMachine" && !Default.Properties["AlarmRelay"].IsReadOnly) {
                Default.Properties["AlarmRelay"].DefaultValue = 7;
                Default.Properties["AlarmRelay"].IsReadOnly = true;
            }

            return Default;
        }

        public bool IsBrowsable(string propertyName) {
            // The name is matched case-insensitively; every other property, including unknown
            // names, is reported browsable.
            if (String.Equals("TaskKitAlternateLogic", propertyName, StringComparison.InvariantCultureIgnoreCase)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets a list of categories defined by this machine.  Categories group related
        /// settings together.
        /// </summary>
        public IEnumerable<string> GetAllCategories() {
            return new[] { 
                "Connections", 
                "Com Ports", 
                "Lock Control", 
                "RFID Signal Control", 
                "Formatting", 
                "Alarm", 
                "AccuCab Lighting",
				"Battery",
			    "Light Bar Options"
            };
        }

        /// <summary>
        /// Returns the name of the category that the specified setting belongs to.
        /// </summary>
        public string GetCategory(string propertyName) {
            // Matching is exact and case-sensitive. Any name not listed, such as `DoorLockDelay`
            // or `TagReader`, falls to "Misc", which is not among the `GetAllCategories` values.
            switch (propertyName) {
                case "IPAddress":
                    return "Connections";
                case "DoorLockPort":
                case "DoorSwitchPort":
                    return "Com Ports";
                case "DoorTime":
                case "DoorSwitchNormallyOpen":
                case "UseLockBarSwitch":
                case "SlowLock":
                    return "Lock Control";
                case "ForeignReads":
                case "ForeignSeconds": 
                    return "RFID Signal Control";
                case "Threshold":
                case "WhoopsReplyThreshold":
                    return "Formatting";
                case "DoorClosedAlarm":
                case "DoorOpenAlarmDelay":
                case "DoorOpenAlarmDuration":
                case "DoorOpenAlarmInterval":
                case "AlarmRelay":
                    return "Alarm";
                case "LightControl":
                case "RefrigeratorSwitch":
                    return "AccuCab Lighting";
				case "EnableBatteryMonitoring":
				case "LowBatteryRestrictAccess":
				case "LowBatteryPCShutdown":
				case "EmailNotificationLowBattery":
				case "DrawerOpenRestrictedAccessEmailAlert":
				case "BatteryComPort":
					return "Battery";
				case "AllItemsIn":
				case "UnusableReturned":
				case "ItemsOut":
				case "ItemsOutAndOutOfCalibration":
				case "ConnectivityChanged":
				case "ForeignTags":
				case "LightBar":
					return "Light Bar Options";
                default:
                    return "Misc";
            }
        }

		public IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName) {
			// Names are compared ignoring case under the current culture. A null `propertyName`
			// throws here, because `Equals` is called on it.
			if(propertyName.Equals("DOORSWITCHPORT", StringComparison.CurrentCultureIgnoreCase) || propertyName.Equals("DOORLOCKPORT", StringComparison.CurrentCultureIgnoreCase) || propertyName.Equals("TEMPCOMPORT", StringComparison.CurrentCultureIgnoreCase) || propertyName.Equals("BATTERYCOMPORT", StringComparison.CurrentCultureIgnoreCase)){
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
			}
			else if( propertyName.Equals("TAGREADER", StringComparison.CurrentCultureIgnoreCase)) {
				return ValviVik.ATR.MachineManagement.Utilities.GetAvailableTagReaders();
			}
			else if( propertyName.Equals("ALLITEMSIN", StringComparison.CurrentCultureIgnoreCase) || 
			         propertyName.Equals("UNUSABLERETURNED", StringComparison.CurrentCultureIgnoreCase) ||
					 propertyName.Equals("ITEMSOUT", StringComparison.CurrentCultureIgnoreCase) ||
					 propertyName.Equals("ITEMSOUTANDOUTOFCALIBRATION", StringComparison.CurrentCultureIgnoreCase) ||
					 propertyName.Equals("CONNECTIVITYCHANGED", StringComparison.CurrentCultureIgnoreCase) ||
					 propertyName.Equals("FOREIGNTAGS", StringComparison.CurrentCultureIgnoreCase) ) {
				return AccuDrawerCAHardware.LightBar.LightStateOptionsList();
			}
			// Null, not an empty list, means the property has no fixed choices.
			return null;
		}
		
		/// <summary>
		/// Read-only names are fixed here. `IsReadOnly` does not consult the `AlarmRelay` lock
		/// applied in `GetCribSettings`, so it still reports that setting as editable.
		/// </summary>
		private static readonly string[] _readOnly = new[] { "AlternateSwitchConfig",
															 "DoorLockPort",
															 "DoorSwitchPort",
															 "DoorSwitchNormallyOpen",
															 "LightBar",
															 "LightControl",
															 "RefrigeratorSwitch",
															 "RFIDCABox",
															 "TagReader",
															 "TempComPort",
															 "UseLockBarSwitch",
		                                                     "BatteryComPort"
															};

        public bool IsReadOnly(string propertyName) {
            // Case-insensitive: "doorlockport" matches "DoorLockPort".
            return _readOnly.Any(r => String.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

		/// <summary>
		/// No setting is masked, whatever the name.
		/// </summary>
		public bool IsMasked(string prop) {
		    return false;
		}

		/// <summary>
		/// The same crib type is returned for every instance and crib.
		/// </summary>
		public int? GetCribType() {
			return 8;
		}

        /// <summary>
        /// Every property is reported visible centrally, including those hidden by `IsBrowsable`.
        /// </summary>
        public bool IsVisibleCentrally(string propertyName)
        {
            return true;
        }
    }
}
