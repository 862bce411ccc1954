// The settings of the eDrawer Gen2 / eCab machines (one set per crib), written from what
// LorsalixDrawer and ZalroMexInterface read; the defaults follow 002's lock and alarm parts.
namespace ZalroMex.Properties {

    /// <summary>
    /// Implements the hardware settings interfaces so callers can ask, through ISettingsHelper and
    /// IProvideSettingsChoices, for the default settings, a crib's own settings and the editing
    /// hints answered below.
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.IProvideSettingsChoices {

        /// <summary>
        /// Synchronized wraps the instance so its property access is thread-safe;
        /// GetDefaultSettings hands out this one shared object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// One Settings object per crib number, filled on first request by GetCribSettings and kept
        /// for the life of the process.
        /// </summary>
        private static global::System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new global::System.Collections.Generic.Dictionary<int, Settings>();

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM2")]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port whose carrier-detect line reads the drawer/door switch.  Default = COM2")]
        public string SwitchComPort {
            get { return ((string)(this["SwitchComPort"])); }
            set { this["SwitchComPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port of the relay board that drives the lock (relay 0) and the alarm.  Default = COM1")]
        public string LockComPort {
            get { return ((string)(this["LockComPort"])); }
            set { this["LockComPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4000")]
        [global::System.Configuration.SettingsDescriptionAttribute("The time, in milliseconds, the lock stays open after an unlock.  Default = 4000")]
        public int DoorUnlockTime {
            get { return ((int)(this["DoorUnlockTime"])); }
            set { this["DoorUnlockTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescriptionAttribute("Pulse the alarm relay on issue and return.  Default = False")]
        public bool IssueReturnAlarm {
            get { return ((bool)(this["IssueReturnAlarm"])); }
            set { this["IssueReturnAlarm"] = value; }
        }

        /// <summary>
        /// All three open-alarm settings default to 0, so a crib has no open alarm until each of
        /// them is set above zero.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsDescriptionAttribute("Time, in milliseconds, between alarm pulses while the drawer stays open; 0 = no open alarm.  Default = 0")]
        public int OpenAlarmInterval {
            get { return ((int)(this["OpenAlarmInterval"])); }
            set { this["OpenAlarmInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsDescriptionAttribute("Length, in milliseconds, of each open-alarm pulse; 0 = no open alarm.  Default = 0")]
        public int OpenAlarmDuration {
            get { return ((int)(this["OpenAlarmDuration"])); }
            set { this["OpenAlarmDuration"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsDescriptionAttribute("Time, in milliseconds, the drawer may stay open before the open alarm starts; 0 = no open alarm.  Default = 0")]
        public int OpenAlarmDelay {
            get { return ((int)(this["OpenAlarmDelay"])); }
            set { this["OpenAlarmDelay"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescriptionAttribute("At each login force OpenOnAuthentication, AllowMultiReturns and LogEmployeeEvent on.  Default = False")]
        public bool ForceMachineOptions {
            get { return ((bool)(this["ForceMachineOptions"])); }
            set { this["ForceMachineOptions"] = value; }
        }

        /// <summary>
        /// Uses the default settings key; this is the constructor behind defaultInstance.
        /// </summary>
        public Settings() {
        }

        /// <summary>
        /// The crib string becomes the settings key, so each crib's values are stored apart from
        /// the defaults and from other cribs under the same property names.
        /// </summary>
        public Settings(string crib) :
                base(crib) {
        }

        /// <summary>
        /// machineType is not used; every caller gets the same shared Default object.
        /// </summary>
        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(global::System.Type machineType) {
            return Default;
        }

        /// <summary>
        /// For example, GetCribSettings(3, t) first creates Settings("3") and stores it; a later
        /// call for crib 3 returns that same object, so changes made through it and not yet saved
        /// are seen by the next caller. machineType is not used.
        /// </summary>
        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, global::System.Type machineType) {
            if (!_cribSettings.ContainsKey(crib))
            {
                _cribSettings[crib] = new Settings(crib.ToString());
            }
            return _cribSettings[crib];
        }

        /// <summary>
        /// Always returns the fixed value 23, whatever the instance.
        /// </summary>
        public int? GetCribType() {
            return 23;
        }

        /// <summary>
        /// These hints answer the same for every property name: all are browsable, visible
        /// centrally, editable and unmasked, and no categories exist.
        /// </summary>
        public bool IsBrowsable(string propertyName) {
            return true;
        }

        public global::System.Collections.Generic.IEnumerable<string> GetAllCategories() {
            return new string[0];
        }

        public string GetCategory(string propertyName) {
            return string.Empty;
        }

        public bool IsReadOnly(string propertyName) {
            return false;
        }

        public bool IsVisibleCentrally(string propertyName) {
            return true;
        }

        public bool IsMasked(string propertyName) {
            return false;
        }

        public global::System.Collections.Generic.IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName) {
            // The match ignores case through ToUpper, so SwitchComPort and LockComPort both get
            // the list of available com ports while every other property gets null; a null
            // propertyName throws NullReferenceException here.
            if (propertyName.ToUpper().Contains("PORT"))
            {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }
            return null;
        }
    }
}
