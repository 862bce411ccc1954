using System.Linq;

namespace AccuportHardware.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    [global::ValviVik.ATR.Hardware.UsesRfidSettings()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase, global::ValviVik.ATR.Hardware.ISettingsHelper, global::ValviVik.ATR.Hardware.ITagReaderSetting, global::ValviVik.ATR.Hardware.IProvideSettingsChoices {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        private static System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new System.Collections.Generic.Dictionary<int, Settings>();

        private static string[] _readOnly = new string[]{
                "BreakBeamSensorComPort", "DoorSwitchPort",
                "InsideBadgeComPort", "OutsideBadgeComport", "BadgeReaderDictatesDirection",
                "InsideMatComPort", "OutsideMatComPort", "LockComPort",
                "Sensitivity1", "Sensitivity2", "Sensitivity3", "Sensitivity4",
                "TagReader", "MagneticLockProtocol"};

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM4")]
        [global::System.Configuration.SettingsDescription("Com port value for the larger pressure mat inside the crib. Default = COM4")]
        public string InsideMatComPort {
            get {
                return ((string)(this["InsideMatComPort"]));
            }
            set {
                this["InsideMatComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM3")]
        [global::System.Configuration.SettingsDescription("Com port value for the smaller pressure mat inside the AccuPort itself. Default = COM" +
            "3")]
        public string OutsideMatComPort {
            get {
                return ((string)(this["OutsideMatComPort"]));
            }
            set {
                this["OutsideMatComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        [global::System.Configuration.SettingsDescription("Com port value for the door lock. Default = COM1")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        [global::System.Configuration.SettingsDescription("The amount of time, in milliseconds, between movement on the two AccuPort pads. The" +
            " pads are considered vacant without pressure before this time lapses. Default = 3" +
            "00.")]
        public int VacancyTimeout {
            get {
                return ((int)(this["VacancyTimeout"]));
            }
            set {
                this["VacancyTimeout"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Configuration.SettingsDescription("The sensitivity threshold for antenna 1 to consider tags active. A typical sensitivit" +
            "y range is between 25 and 80, with 80 being the maximum. The antenna sensitivity " +
            "can also be modified in AccuPort Admin Mode. Default = 50")]
        public int Sensitivity1 {
            get {
                return ((int)(this["Sensitivity1"]));
            }
            set {
                this["Sensitivity1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Configuration.SettingsDescription("The sensitivity threshold for antenna 2 to consider tags active. A typical sensitivit" +
            "y range is between 25 and 80, with 80 being the maximum. The antenna sensitivity " +
            "can also be modified in AccuPort Admin Mode. Default = 50")]
        public int Sensitivity2 {
            get {
                return ((int)(this["Sensitivity2"]));
            }
            set {
                this["Sensitivity2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Configuration.SettingsDescription("The sensitivity threshold for antenna 3 to consider tags active. A typical sensitivit" +
            "y range is between 25 and 80, with 80 being the maximum. The antenna sensitivity " +
            "can also be modified in AccuPort Admin Mode. Default = 50")]
        public int Sensitivity3 {
            get {
                return ((int)(this["Sensitivity3"]));
            }
            set {
                this["Sensitivity3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        [global::System.Configuration.SettingsDescription("The sensitivity threshold for antenna 4 to consider tags active. A typical sensitivit" +
            "y range is between 25 and 80, with 80 being the maximum. The antenna sensitivity " +
            "can also be modified in AccuPort Admin Mode. Default = 50")]
        public int Sensitivity4 {
            get {
                return ((int)(this["Sensitivity4"]));
            }
            set {
                this["Sensitivity4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, the AccuPort door opens automatically on exit. If TRUE, employees must sca" +
            "n a proximity badge or scan a barcode with their credentials upon exit. Default =" +
            " FALSE")]
        public bool RequireOutboundCredentials {
            get {
                return ((bool)(this["RequireOutboundCredentials"]));
            }
            set {
                this["RequireOutboundCredentials"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, only one AccuPort is used for both entry and exit to the crib.  If TRUE, mu" +
            "ltiple AccuPorts use the same crib number to act as multiple entry and exit point" +
            "s for the same crib. Default = FALSE")]
        public bool DualPort {
            get {
                return ((bool)(this["DualPort"]));
            }
            set {
                this["DualPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsDescription("The amount of time, in seconds, that the AccuPort retains an employee name while the" +
            " employee is inside the crib. If 0, the employees are kept indefinitely until the" +
            " they log out of the machine. Default = 0")]
        public int AutoLogout {
            get {
                return ((int)(this["AutoLogout"]));
            }
            set {
                this["AutoLogout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsDescription("If TRUE, the AccuPort announces the number of tags going in or out of the crib. If FA" +
            "LSE, no announcements are made in reference to tag movement. Default = TRUE")]
        public bool AnnounceTagMovement {
            get {
                return ((bool)(this["AnnounceTagMovement"]));
            }
            set {
                this["AnnounceTagMovement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, no event log message will be written when an Employee exits an AccuPort d" +
            "evice. If TRUE, an event log message (Crib [Crib] Employee Exit [Employee Name]) w" +
            "ill be written for AccuPort devices when Employees exit the crib. Default = FALSE" +
            ".")]
        public bool LogEmployeesOnExit {
            get {
                return ((bool)(this["LogEmployeesOnExit"]));
            }
            set {
                this["LogEmployeesOnExit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, no event log message will be recorded if a Serial ID assigned to a differe" +
            "nt crib with a status of Checked In is seen by the current crib. If TRUE, an event" +
            " log message (Fugitive Tagged Serial ID [SerialID] Detected in AccuPort [Crib] Ac" +
            "companied by Employee [Employee Name]) will be written if a Serial ID assigned to" +
            " a different crib with a status of Checked In is seen by the current crib. Defaul" +
            "t = FALSE")]
        public bool ReportForeignFugitives {
            get {
                return ((bool)(this["ReportForeignFugitives"]));
            }
            set {
                this["ReportForeignFugitives"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, the AccuPort device will not say ”please identify yourself” when pressure" +
            " is added to the pad inside the AccuPort. If TRUE, and the EnableSpeech option in" +
            " TRUE, the AccuPort will say “please identify yourself” when pressure is added to" +
            " the pad inside the AccuPort device. If the EnableSpeech option is FALSE, this op" +
            "tion is inapplicable. Default = FALSE. ")]
        public bool SayPleaseIdentify {
            get {
                return ((bool)(this["SayPleaseIdentify"]));
            }
            set {
                this["SayPleaseIdentify"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, the AccuPort device will not say “goodbye” when pressure is removed from t" +
            "he pad inside the AccuPort. If TRUE, and the EnableSpeech option is TRUE, the Acc" +
            "uPort will say “goodbye” when pressure is removed from the pad inside the AccuPor" +
            "t. If the EnableSpeech option is FALSE, this option is inapplicable. Default = FA" +
            "LSE.")]
        public bool SayGoodbye {
            get {
                return ((bool)(this["SayGoodbye"]));
            }
            set {
                this["SayGoodbye"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ImpinjRFIDReader.Revolution44, ImpinjRFIDReader, Version=1.0.122.122, Culture=" +
            "neutral, PublicKeyToken=null")]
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
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, the portal will allow multiple users inside.  If TRUE, the portal will onl" +
            "y allow one person in at a time.  DEFAULT = FALSE")]
        public bool OneAtATime {
            get {
                return ((bool)(this["OneAtATime"]));
            }
            set {
                this["OneAtATime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If FALSE, ATR will cancel transactions on portal re-entry.  If TRUE ATR will book tr" +
            "ansactions on portal re-entry.  DEFAULT = FALSE")]
        public bool NoRetreat {
            get {
                return ((bool)(this["NoRetreat"]));
            }
            set {
                this["NoRetreat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsDescription("If TRUE, ATR will create an RFID last seen record for serialized items that pass thr" +
            "ough the Accuport as well as create the appropriate transaction.  If FALSE, the l" +
            "ast seen record will not update and ATR will only create the appropriate transact" +
            "ion. Default=FALSE")]
        public bool UpdateLastSeenHistory {
            get {
                return ((bool)(this["UpdateLastSeenHistory"]));
            }
            set {
                this["UpdateLastSeenHistory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FullTagSync {
            get {
                return ((bool)(this["FullTagSync"]));
            }
            set {
                this["FullTagSync"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM2")]
        public string InsideBadgeComPort {
            get {
                return ((string)(this["InsideBadgeComPort"]));
            }
            set {
                this["InsideBadgeComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM5")]
        public string OutsideBadgeComPort {
            get {
                return ((string)(this["OutsideBadgeComPort"]));
            }
            set {
                this["OutsideBadgeComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM6")]
        public string DoorSwitchPort {
            get {
                return ((string)(this["DoorSwitchPort"]));
            }
            set {
                this["DoorSwitchPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BadgeReaderDictatesDirection {
            get {
                return ((bool)(this["BadgeReaderDictatesDirection"]));
            }
            set {
                this["BadgeReaderDictatesDirection"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM5")]
        public string BreakBeamSensorComPort {
            get {
                return ((string)(this["BreakBeamSensorComPort"]));
            }
            set {
                this["BreakBeamSensorComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        [global::System.Configuration.SettingsDescription("Delay in milliseconds to ignore door switch signals. Useful in preventing signaling f" +
            "rom a bouncing door. (DEFAULT: 2000)")]
        public int DoorSensorCloseDelay {
            get {
                return ((int)(this["DoorSensorCloseDelay"]));
            }
            set {
                this["DoorSensorCloseDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PENCOM")]
        [global::System.Configuration.SettingsDescription("Protocol to use for a magnetic lock relay. (DEFAULT: PENCOM)")]
        public string MagneticLockProtocol {
            get {
                return ((string)(this["MagneticLockProtocol"]));
            }
            set {
                this["MagneticLockProtocol"] = value;
            }
        }

        public Settings() {
        }

        public Settings(int crib) : base(crib.ToString()) {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        #region ISettingsHelper Members

        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(System.Type machineType) {
            return Settings.Default;
        }

        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, System.Type machineType) {
            if (crib == 0)
                return Settings.Default;
            if (!_cribSettings.ContainsKey(crib)) {
                _cribSettings[crib] = new Settings(crib);
            }
            return _cribSettings[crib];
        }

        public bool IsBrowsable(string propertyName) {
            var properties = BrowsableProperties();
            return properties != null && properties.Contains(propertyName);
        }

        private static global::System.Collections.Generic.List<string> _browsables;
        private static System.Collections.Generic.List<string> BrowsableProperties() {
            if (_browsables == null) {
                _browsables = new System.Collections.Generic.List<string>();
                _browsables.Add("AnnounceTagMovement");
                _browsables.Add("AutoLogout");
                _browsables.Add("DualPort");
                _browsables.Add("InsideMatComPort");
                _browsables.Add("LockComPort");
                _browsables.Add("OutsideMatComPort");
                _browsables.Add("RequireOutboundCredentials");
                _browsables.Add("Sensitivity1");
                _browsables.Add("Sensitivity2");
                _browsables.Add("Sensitivity3");
                _browsables.Add("Sensitivity4");
                _browsables.Add("LogEmployeesOnExit");
                _browsables.Add("ReportForeignFugitives");
                _browsables.Add("SayPleaseIdentify");
                _browsables.Add("SayGoodbye");
                _browsables.Add("VacancyTimeout");
                _browsables.Add("TagReader");
                _browsables.Add("OneAtATime");
                _browsables.Add("NoRetreat");
                _browsables.Add("UpdateLastSeenHistory");
                _browsables.Add("FullTagSync");
                _browsables.Add("DoorSwitchPort");
                _browsables.Add("InsideBadgeComPort");
                _browsables.Add("OutsideBadgeComPort");
                _browsables.Add("BadgeReaderDictatesDirection");
                _browsables.Add("BreakBeamSensorComPort");
                _browsables.Add("DoorSensorCloseDelay");
                _browsables.Add("MagneticLockProtocol");
            }
            return _browsables;
        }

        public global::System.Collections.Generic.IEnumerable<string> GetAllCategories() {
            return new global::System.Collections.Generic.List<string>(
                GetPropertyCategories().Select(o => o.Value).Distinct());
        }
        
        public bool IsVisibleCentrally(string propertyName) {
            return IsBrowsable(propertyName);
        }

        private static System.Collections.Generic.Dictionary<string, string> _propertyCategories;
        private static System.Collections.Generic.Dictionary<string, string> GetPropertyCategories() {
            if (_propertyCategories == null) {
                _propertyCategories = new System.Collections.Generic.Dictionary<string, string>();
                _propertyCategories.Add("InsideMatComPort", "Com Ports");
                _propertyCategories.Add("LockComPort", "Com Ports");
                _propertyCategories.Add("OutsideMatComPort", "Com Ports");
                _propertyCategories.Add("Sensitivity1", "Antenna Sensitivity");
                _propertyCategories.Add("Sensitivity2", "Antenna Sensitivity");
                _propertyCategories.Add("Sensitivity3", "Antenna Sensitivity");
                _propertyCategories.Add("Sensitivity4", "Antenna Sensitivity");
                _propertyCategories.Add("DoorSwitchPort", "Door Switch");
                _propertyCategories.Add("DoorSensorCloseDelay", "Door Switch");
                _propertyCategories.Add("InsideBadgeComPort", "Badge Readers");
                _propertyCategories.Add("OutsideBadgeComPort", "Badge Readers");
                _propertyCategories.Add("BadgeReaderDictatesDirection", "Badge Readers");
                _propertyCategories.Add("BreakBeamSensorComPort", "Com Ports");
            }
            return _propertyCategories;
        }
        
        public string GetCategory(string propertyName) {
            if (GetPropertyCategories().ContainsKey(propertyName))
                return GetPropertyCategories()[propertyName];
            return string.Empty;
        }
        #endregion

        public global::System.Collections.Generic.IEnumerable<global::ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName) {
            if (propertyName.Equals("TAGREADER", global::System.StringComparison.CurrentCultureIgnoreCase)) {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableTagReaders();
            }
            if (propertyName.ToUpper().Contains("COMPORT") || propertyName.ToUpper().Contains("SWITCHPORT")) {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }
            if (propertyName.Equals("MAGNETICLOCKPROTOCOL", global::System.StringComparison.CurrentCultureIgnoreCase)) {
                return ValviVik.ATR.MachineManagement.Utilities.GetMagneticRelayProtocolChoices();
            }
            return null;
        }

        public bool IsReadOnly(string propertyName) {
            return _readOnly.Any(r => string.Equals(r, propertyName, global::System.StringComparison.InvariantCultureIgnoreCase));
        }

        public bool IsMasked(string propertyName) {
            return false;
        }

        public int? GetCribType() {
            return 6;
        }
    }
}
