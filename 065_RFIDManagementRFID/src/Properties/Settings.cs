// RFIDManagement's own user settings, written from its callers: RFIDOptions (065) reads and writes
// every setting below through Settings.Default, and ACAB's RFIDMgmtSettingsProvider (001) mirrors
// them by name through the indexer. Defaults are the ones the option descriptions give.
namespace RFIDManagement.Properties {
    
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized marks the instance so that every indexer read and write below takes a lock,
        /// which lets settings be read and set from several threads at once. The instance is built
        /// once, when the class is first used, and all code that goes through Default shares it. A
        /// value set through one caller is therefore seen by every other caller at once, even
        /// before it is saved. A separately created Settings object would keep its own in-memory
        /// copy and would not see those unsaved changes.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                // Returns that one shared instance each time. Changes made through it live only in
                // memory until the base class's Save writes the user-scoped values. Reload
                // discards unsaved changes, and Reset returns values to the defaults given in the
                // attributes below.
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The reader address is kept under the setting name IpAddress (ACAB reads it as "IPADDRESS").
        /// </summary>
        public string AR400IPAddress {
            get {
                // This alias carries no settings attribute, so the base class keeps no value under
                // its name. Only IpAddress is stored, so the two can never disagree, and an
                // indexer lookup of "AR400IPAddress" would throw
                // SettingsPropertyNotFoundException.
                return this.IpAddress;
            }
            set {
                // The write goes through the IpAddress setter and so through the indexer, which
                // means the change events are raised under the name IpAddress, not AR400IPAddress.
                // A handler that filters on the property name must look for IpAddress.
                this.IpAddress = value;
            }
        }
        
        /// <summary>
        /// UserScopedSetting makes the value per user and writable. DefaultSettingValue holds the
        /// text that is converted to the property type whenever no stored value exists yet. A value
        /// is stored under the property name, so renaming the property leaves a value saved under
        /// the old name unread, and the default is used instead.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10.2.2.101")]
        public string IpAddress {
            get {
                // The indexer returns the value as object, and the first read of any setting loads
                // all of them from the settings provider. The key string is checked only at run
                // time. A name that matches no setting throws SettingsPropertyNotFoundException,
                // while one that matches another setting silently reads that setting instead.
                return ((string)(this["IpAddress"]));
            }
            set {
                // The indexer setter first raises SettingChanging, whose handlers may cancel the
                // change and keep the old value. It then stores the new value and raises
                // PropertyChanged. Nothing reaches storage here; the value is only written when
                // Save is called on the instance.
                this["IpAddress"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaults are written as decimal text and converted to Int32, so this one starts
        /// as 0 until a value is set. Neither this setter nor any other here checks the range, so
        /// negative numbers and zero are stored just as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AR400PortTalking {
            get {
                // The cast unboxes the stored object, which the base class keeps as the declared
                // Int32. Unboxing it as any other numeric type, such as (long), would throw
                // InvalidCastException even though the value would fit.
                return ((int)(this["AR400PortTalking"]));
            }
            set {
                this["AR400PortTalking"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string ATRDoorLockPort {
            // This port name has a non-empty default, so a user who has saved nothing still reads
            // a port name here. DoorSwitchPort below has its own, different default. Both are
            // plain strings, with no check that such a port exists.
            get {
                return ((string)(this["ATRDoorLockPort"]));
            }
            set {
                this["ATRDoorLockPort"] = value;
            }
        }
        
        /// <summary>
        /// This is a separate key from IpAddress. The AR400IPAddress alias reads and writes only
        /// IpAddress, so setting this address leaves that one as it was, and the other way round.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ATRIpAddress {
            get {
                return ((string)(this["ATRIpAddress"]));
            }
            set {
                this["ATRIpAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ATRPortTalking {
            // This is stored under its own key next to AR400PortTalking, with the same default of
            // 0, so the two values change independently. The same (int) unboxing applies.
            get {
                return ((int)(this["ATRPortTalking"]));
            }
            set {
                this["ATRPortTalking"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int BeConcernedTimeout {
            // With no stored value, the text "10" is converted and this getter returns 10. Once a
            // caller sets another value and calls Save, that stored value is read back instead on
            // later runs.
            get {
                return ((int)(this["BeConcernedTimeout"]));
            }
            set {
                this["BeConcernedTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaults are the text "True" or "False", converted by the Boolean type
        /// converter, so this setting starts as false. The getter's (bool) cast unboxes that value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Carryover {
            get {
                return ((bool)(this["Carryover"]));
            }
            set {
                this["Carryover"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DelayHTTPLogOut {
            // This follows the same pattern as the other integer settings: 0 until set, no range
            // check, and the value is only kept across runs after Save.
            get {
                return ((int)(this["DelayHTTPLogOut"]));
            }
            set {
                this["DelayHTTPLogOut"] = value;
            }
        }
        
        /// <summary>
        /// DisplayA through DisplayD are four separate flags, each defaulting to false. Each
        /// accessor names its own key, so copying one of these blocks without changing both key
        /// strings would make two properties share one stored value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayA {
            get {
                return ((bool)(this["DisplayA"]));
            }
            set {
                this["DisplayA"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayB {
            get {
                return ((bool)(this["DisplayB"]));
            }
            set {
                this["DisplayB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayC {
            get {
                return ((bool)(this["DisplayC"]));
            }
            set {
                this["DisplayC"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayD {
            get {
                return ((bool)(this["DisplayD"]));
            }
            set {
                this["DisplayD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DoorLockPort {
            // DoorLockPort and ATRDoorLockPort are separate keys with different defaults, and
            // reading one never falls back to the other.
            get {
                return ((string)(this["DoorLockPort"]));
            }
            set {
                this["DoorLockPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorQuietTime {
            // This is read with the same unboxing cast as every integer here. The value is
            // whatever was last set or saved, since the class applies no limits or units of its
            // own.
            get {
                return ((int)(this["DoorQuietTime"]));
            }
            set {
                this["DoorQuietTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoorSwitchNormallyOpen {
            // This bool flag defaults to false. Like every setter in this class, writing it only
            // changes the shared in-memory value until Save is called.
            get {
                return ((bool)(this["DoorSwitchNormallyOpen"]));
            }
            set {
                this["DoorSwitchNormallyOpen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM2")]
        public string DoorSwitchPort {
            get {
                return ((string)(this["DoorSwitchPort"]));
            }
            set {
                this["DoorSwitchPort"] = value;
            }
        }
        
        /// <summary>
        /// The text "4000" becomes the int 4000 on first read when nothing is stored. Because the
        /// getter returns int, values above Int32.MaxValue cannot be held.
        /// </summary>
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
        
        /// <summary>
        /// The key texts of DoorUnlockDelay and DoorLockDelay differ only by "Un". Each accessor
        /// must keep its own key, since a key naming the other setting would compile and quietly
        /// read or overwrite that setting's value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorUnlockDelay {
            get {
                return ((int)(this["DoorUnlockDelay"]));
            }
            set {
                this["DoorUnlockDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorLockDelay {
            get {
                return ((int)(this["DoorLockDelay"]));
            }
            set {
                this["DoorLockDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DumpReadCountAfter1000 {
            get {
                return ((bool)(this["DumpReadCountAfter1000"]));
            }
            set {
                this["DumpReadCountAfter1000"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableSpeech {
            get {
                return ((bool)(this["EnableSpeech"]));
            }
            set {
                this["EnableSpeech"] = value;
            }
        }
        
        /// <summary>
        /// ForeignFlush, ForeignReads and ForeignSeconds are three independent integer settings.
        /// Their defaults of 0, 3 and 1 apply separately, so resetting the instance sets each back
        /// to its own default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ForeignFlush {
            get {
                return ((int)(this["ForeignFlush"]));
            }
            set {
                this["ForeignFlush"] = value;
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int HandShakeInterval {
            // With no stored value this reads 30, converted from the attribute text. A caller that
            // sets 0 or a negative number gets exactly that back, since nothing here replaces such
            // values with the default.
            get {
                return ((int)(this["HandShakeInterval"]));
            }
            set {
                this["HandShakeInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogDomesticTags {
            // LogDomesticTags and LogNewTags default to true, unlike the other log flags here. A
            // user with no saved settings therefore starts with both on and with LogTagValues and
            // LogTrans off.
            get {
                return ((bool)(this["LogDomesticTags"]));
            }
            set {
                this["LogDomesticTags"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogNewTags {
            get {
                return ((bool)(this["LogNewTags"]));
            }
            set {
                this["LogNewTags"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogTagValues {
            get {
                return ((bool)(this["LogTagValues"]));
            }
            set {
                this["LogTagValues"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogTrans {
            get {
                return ((bool)(this["LogTrans"]));
            }
            set {
                this["LogTrans"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MaxLogFileSize {
            get {
                return ((int)(this["MaxLogFileSize"]));
            }
            set {
                this["MaxLogFileSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PortLocation {
            get {
                return ((string)(this["PortLocation"]));
            }
            set {
                this["PortLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PowerSavingMode {
            get {
                return ((int)(this["PowerSavingMode"]));
            }
            set {
                this["PowerSavingMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int QValue {
            get {
                return ((int)(this["QValue"]));
            }
            set {
                this["QValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReaderConcernLimit {
            get {
                // The getter returns the value last set on the shared instance, even if it was
                // never saved, because all callers read the same in-memory settings object.
                return ((int)(this["ReaderConcernLimit"]));
            }
            set {
                this["ReaderConcernLimit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RefreshDomesticCensus {
            get {
                return ((int)(this["RefreshDomesticCensus"]));
            }
            set {
                this["RefreshDomesticCensus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportAllScores {
            // ReportAllScores, ReportFileProblems, ReportRaw, ReportSummary and ReportTimeElapsed
            // are five independent bool flags, all false by default. Each is saved and reset under
            // its own key.
            get {
                return ((bool)(this["ReportAllScores"]));
            }
            set {
                this["ReportAllScores"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportFileProblems {
            get {
                return ((bool)(this["ReportFileProblems"]));
            }
            set {
                this["ReportFileProblems"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportRaw {
            get {
                return ((bool)(this["ReportRaw"]));
            }
            set {
                this["ReportRaw"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportSummary {
            get {
                return ((bool)(this["ReportSummary"]));
            }
            set {
                this["ReportSummary"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportTimeElapsed {
            get {
                return ((bool)(this["ReportTimeElapsed"]));
            }
            set {
                this["ReportTimeElapsed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RFIDCABox {
            // This is one of the few flags here whose default is true, so Reset on the instance
            // sets it back to true, not false.
            get {
                return ((bool)(this["RFIDCABox"]));
            }
            set {
                this["RFIDCABox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScanningReplyThreshold {
            get {
                return ((int)(this["ScanningReplyThreshold"]));
            }
            set {
                this["ScanningReplyThreshold"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SendCabinetSwitchStatus {
            get {
                return ((bool)(this["SendCabinetSwitchStatus"]));
            }
            set {
                this["SendCabinetSwitchStatus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SessionValue {
            get {
                return ((int)(this["SessionValue"]));
            }
            set {
                this["SessionValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ShutDownDelay {
            get {
                return ((int)(this["ShutDownDelay"]));
            }
            set {
                this["ShutDownDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SkipTheHardStuff {
            get {
                return ((bool)(this["SkipTheHardStuff"]));
            }
            set {
                this["SkipTheHardStuff"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SortInactive {
            get {
                return ((bool)(this["SortInactive"]));
            }
            set {
                this["SortInactive"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int StartupTrauma {
            // StartupTrauma and StartupWarningsInterval are plain integer settings that default to
            // 0. The getters return whatever int was last set on the shared instance.
            get {
                return ((int)(this["StartupTrauma"]));
            }
            set {
                this["StartupTrauma"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int StartupWarningsInterval {
            get {
                return ((int)(this["StartupWarningsInterval"]));
            }
            set {
                this["StartupWarningsInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        public string TagReaderPassword {
            get {
                return ((string)(this["TagReaderPassword"]));
            }
            set {
                this["TagReaderPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        public string TagReaderUserName {
            get {
                return ((string)(this["TagReaderUserName"]));
            }
            set {
                this["TagReaderUserName"] = value;
            }
        }
        
        /// <summary>
        /// The default text "10" gives 10. Threshold, ScanningReplyThreshold and
        /// WhoopsReplyThreshold are separate keys, so changing one does not change the others, and
        /// WhoopsInterval keeps its own default of 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Threshold {
            get {
                return ((int)(this["Threshold"]));
            }
            set {
                this["Threshold"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TotalTagIncrement {
            get {
                return ((int)(this["TotalTagIncrement"]));
            }
            set {
                this["TotalTagIncrement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseLockBarSwitch {
            // UseLockBarSwitch and UseWakeUpControl both start false. They are set and saved
            // independently of the door and switch port settings above.
            get {
                return ((bool)(this["UseLockBarSwitch"]));
            }
            set {
                this["UseLockBarSwitch"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseWakeUpControl {
            get {
                return ((bool)(this["UseWakeUpControl"]));
            }
            set {
                this["UseWakeUpControl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WhoopsInterval {
            get {
                return ((int)(this["WhoopsInterval"]));
            }
            set {
                this["WhoopsInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WhoopsReplyThreshold {
            get {
                return ((int)(this["WhoopsReplyThreshold"]));
            }
            set {
                this["WhoopsReplyThreshold"] = value;
            }
        }
        
        /// <summary>
        /// The four door alarm settings, DoorClosedAlarm, DoorOpenAlarmDelay, DoorOpenAlarmDuration
        /// and DoorOpenAlarmInterval, each default to 0 and are stored separately. Nothing here
        /// ties their values to one another or checks their order.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorClosedAlarm {
            get {
                return ((int)(this["DoorClosedAlarm"]));
            }
            set {
                this["DoorClosedAlarm"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorOpenAlarmDelay {
            get {
                return ((int)(this["DoorOpenAlarmDelay"]));
            }
            set {
                this["DoorOpenAlarmDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorOpenAlarmDuration {
            get {
                return ((int)(this["DoorOpenAlarmDuration"]));
            }
            set {
                this["DoorOpenAlarmDuration"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DoorOpenAlarmInterval {
            get {
                return ((int)(this["DoorOpenAlarmInterval"]));
            }
            set {
                this["DoorOpenAlarmInterval"] = value;
            }
        }
        
        /// <summary>
        /// This flag defaults to true, so with no saved value it reads true, with the (bool) cast
        /// unboxing the converted default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RefreshDomesticOnUnlock {
            get {
                return ((bool)(this["RefreshDomesticOnUnlock"]));
            }
            set {
                this["RefreshDomesticOnUnlock"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("750")]
        public int ReaderPollingInterval {
            // With nothing stored, the text "750" converts to 750 and is returned, as SlowLock
            // below turns "500" into 500. The int type limits both to the Int32 range.
            get {
                return ((int)(this["ReaderPollingInterval"]));
            }
            set {
                this["ReaderPollingInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int SlowLock {
            get {
                return ((int)(this["SlowLock"]));
            }
            set {
                this["SlowLock"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LightControl {
            // LightControl and RefrigeratorSwitch are two more independent flags that default to
            // false, each under its own key.
            get {
                return ((bool)(this["LightControl"]));
            }
            set {
                this["LightControl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RefrigeratorSwitch {
            get {
                return ((bool)(this["RefrigeratorSwitch"]));
            }
            set {
                this["RefrigeratorSwitch"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SkipFrequenciesFileName {
            get {
                // The value is only a file name string. This class does not open, check or resolve
                // the file, so a name that points nowhere is stored and returned as given.
                return ((string)(this["SkipFrequenciesFileName"]));
            }
            set {
                this["SkipFrequenciesFileName"] = value;
            }
        }
    }
}
