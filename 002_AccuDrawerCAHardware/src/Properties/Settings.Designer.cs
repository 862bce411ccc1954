namespace AccuDrawerCAHardware.Properties {
    
    
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        ///  The COM port assigned to the Door Lock
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The COM port assigned to the Door Lock")]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DoorLockPort {
            get {
                return ((string)(this["DoorLockPort"]));
            }
            set {
                this["DoorLockPort"] = value;
            }
        }

        /// <summary>
        /// "Com port value for the door switch. Default = COM2"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"Com port value for the door switch. Default = COM2\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("COM2")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DoorSwitchPort {
            get {
                return ((string)(this["DoorSwitchPort"]));
            }
            set {
                this["DoorSwitchPort"] = value;
            }
        }

        /// <summary>
        /// "If FALSE, the application considers the door closed when the physical switch is
        ///             depressed. If TRUE, the application considers the door closed when the switch
        ///             is physically open. Default = FALSE"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"If FALSE, the application considers the door closed when the physical switch is " +
            "depressed. If TRUE, the application considers the door closed when the switch " +
            "is physically open. Default = FALSE\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DoorSwitchNormallyOpen {
            get {
                return ((bool)(this["DoorSwitchNormallyOpen"]));
            }
            set {
                this["DoorSwitchNormallyOpen"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in milliseconds, after all doors or drawers are closed before
        ///             the cabinet locks and begins its scanning cycle. Maximum value 7000. Default =
        ///             4000"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in milliseconds, after all doors or drawers are closed before " +
            "the cabinet locks and begins its scanning cycle. Maximum value 7000. Default = " +
            "4000\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("4000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorTime {
            get {
                return ((int)(this["DoorTime"]));
            }
            set {
                this["DoorTime"] = value;
            }
        }

        /// <summary>
        /// "If TRUE, the cabinet does not use a magnetic lock. If FALSE, the lock is magnetic.
        ///             Default = TRUE"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"If TRUE, the cabinet does not use a magnetic lock. If FALSE, the lock is magnetic. " +
            "Default = TRUE\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool RFIDCABox {
            get {
                return ((bool)(this["RFIDCABox"]));
            }
            set {
                this["RFIDCABox"] = value;
            }
        }

        /// <summary>
        /// "The length of time, in milliseconds, that the alarm sounds when a door or drawer
        ///             is closed. If 0, the alarm is off. Default = 0"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The length of time, in milliseconds, that the alarm sounds when a door or drawer " +
            "is closed. If 0, the alarm is off. Default = 0\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorClosedAlarm {
            get {
                return ((int)(this["DoorClosedAlarm"]));
            }
            set {
                this["DoorClosedAlarm"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in milliseconds, before the alarm sounds when a door or drawer
        ///             is open. If 0, the alarm is off. Default = 0"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in milliseconds, before the alarm sounds when a door or drawer " +
            "is open. If 0, the alarm is off. Default = 0\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorOpenAlarmDelay {
            get {
                return ((int)(this["DoorOpenAlarmDelay"]));
            }
            set {
                this["DoorOpenAlarmDelay"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in milliseconds, the alarm will sound when the door or drawer
        ///             is open. If 0, the alarm is off. Default = 0"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in milliseconds, the alarm will sound when the door or drawer " +
            "is open. If 0, the alarm is off. Default = 0\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorOpenAlarmDuration {
            get {
                return ((int)(this["DoorOpenAlarmDuration"]));
            }
            set {
                this["DoorOpenAlarmDuration"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in milliseconds, between the alarm sounds when a door or drawer
        ///             is open. If 0, the alarm is off. Default = 0"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in milliseconds, between the alarm sounds when a door or drawer " +
            "is open. If 0, the alarm is off. Default = 0\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorOpenAlarmInterval {
            get {
                return ((int)(this["DoorOpenAlarmInterval"]));
            }
            set {
                this["DoorOpenAlarmInterval"] = value;
            }
        }

        /// <summary>
        ///  Please select the model of the RFID reader in the machine.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Please select the model of the RFID reader in the machine.")]
        [global::System.Configuration.DefaultSettingValueAttribute("ImpinjRFIDReader.Revolution44, ImpinjRFIDReader, Version=1.0.122.122, Culture=n" +
            "eutral, PublicKeyToken=null")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TagReader {
            get {
                return ((string)(this["TagReader"]));
            }
            set {
                this["TagReader"] = value;
            }
        }

        /// <summary>
        /// "If FALSE, the application ignores any lock bar communication. FALSE is recommended for most AccuDrawer lock configurations, which do not include the lock bar switch.  If TRUE, the cabinet is not considered locked until all 8 drawer switches and the lock bar switch is closed.  TRUE is recommended for an AccuDrawer with the switch bar ('SBAR') lock configuration including the lock bar switch ('ninth switch'). Default = FALSE"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"If FALSE, the application ignores any lock bar communication. FALSE is recommended" +
            " for most AccuDrawer lock configurations, which do not include the lock bar swit" +
            "ch.  If TRUE, the cabinet is not considered locked until all 8 drawer switches an" +
            "d the lock bar switch is closed.  TRUE is recommended for an AccuDrawer with the" +
            " switch bar (\'SBAR\') lock configuration including the lock bar switch (\'ninth sw" +
            "itch\'). Default = FALSE\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseLockBarSwitch {
            get {
                return ((bool)(this["UseLockBarSwitch"]));
            }
            set {
                this["UseLockBarSwitch"] = value;
            }
        }

        /// <summary>
        /// "If FALSE, the machine lights stay on at all times. If TRUE, the machine lights are off
        ///             during the application's initial start up and during scanning cycles. Note on Gen 10
        ///             Cabinets, this option should always be set to false. Default = FALSE"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"If FALSE, the machine lights stay on at all times. If TRUE, the machine lights a" +
            "re off " +
            "during the application\'s initial start up and during scanning cycles. Note " +
            "on Gen 10 " +
            "Cabinets, this option should always be set to false. Default = FALSE\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool LightControl {
            get {
                return ((bool)(this["LightControl"]));
            }
            set {
                this["LightControl"] = value;
            }
        }

        /// <summary>
        ///        The amount of time in milliseconds that the door delays prior to locking.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time in milliseconds that the door delays prior to locking.")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorLockDelay {
            get {
                return ((int)(this["DoorLockDelay"]));
            }
            set {
                this["DoorLockDelay"] = value;
            }
        }

        /// <summary>
        ///      The amount of time in milliseconds that the door delays prior to Unlocking.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time in milliseconds that the door delays prior to Unlocking.")]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DoorUnlockDelay {
            get {
                return ((int)(this["DoorUnlockDelay"]));
            }
            set {
                this["DoorUnlockDelay"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in seconds, that the cabinet will scan once the door(s)
        ///             or drawers are closed. This amount is tripled to designate the initial scan on
        ///             startup. Default = 10"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in seconds, that the cabinet will scan once the door(s) " +
            "or drawers are closed. This amount is tripled to designate the initial scan on " +
            "startup. Default = 10\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Threshold {
            get {
                return ((int)(this["Threshold"]));
            }
            set {
                this["Threshold"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in milliseconds, for a lock to close after the lock
        ///             command is sent. 500 milliseconds is recommended for Electronic Locks ('ELOCKS')
        ///             only. 0 milliseconds is recommended for all other lock types. Default = 500"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in milliseconds, for a lock to close after the lock " +
            "command is sent. 500 milliseconds is recommended for Electronic Locks (\'ELOCKS\')" +
            " " +
            "only. 0 milliseconds is recommended for all other lock types. Default = 500\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int SlowLock {
            get {
                return ((int)(this["SlowLock"]));
            }
            set {
                this["SlowLock"] = value;
            }
        }

        /// <summary>
        ///        RescanInterval - the number of seconds before the system does a rescan of the
        ///        cabinet/drawer.  Default=60
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("RescanInterval - the number of seconds before the system does a rescan of the cabi" +
            "net/drawer.  Default=60")]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RescanInterval {
            get {
                return ((int)(this["RescanInterval"]));
            }
            set {
                this["RescanInterval"] = value;
            }
        }

        /// <summary>
        ///       The number of seconds which the system can find a tag after the RescanInterval
        ///       is reached.  Default=10
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The number of seconds which the system can find a tag after the RescanInterval is" +
            " reached.  Default=10")]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RescanThreshold {
            get {
                return ((int)(this["RescanThreshold"]));
            }
            set {
                this["RescanThreshold"] = value;
            }
        }

        /// <summary>
        /// "If FALSE, and the LightControl Option is TRUE, the machine lights are off during
        ///             scanning cycles. If TRUE, and the LightControl Option is TRUE, the machine lights
        ///             are off when the door is closed, and are on when the door is open. If the LightControl
        ///             Option is FALSE, this option is inapplicable and the lights are on at all times.
        ///             Note on Gen 10 Cabinets, this option should always be set to false. Default =
        ///             FALSE."
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"If FALSE, and the LightControl Option is TRUE, the machine lights are off durin" +
            "g " +
            "scanning cycles. If TRUE, and the LightControl Option is TRUE, the machine l" +
            "ights " +
            "are off when the door is closed, and are on when the door is open. If the L" +
            "ightControl " +
            "Option is FALSE, this option is inapplicable and the lights are on at all ti" +
            "mes.  " +
            "Note on Gen 10 Cabinets, this option should always be set to false. Default =" +
            " " +
            "FALSE.\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool RefrigeratorSwitch {
            get {
                return ((bool)(this["RefrigeratorSwitch"]));
            }
            set {
                this["RefrigeratorSwitch"] = value;
            }
        }

        /// <summary>
        /// "The number of times a RFID tag must be read after the scanning cycle before it is considered
        ///             inside the cabinet. If 0, any RFID tag seen after the scanning cycle is considered
        ///             inside the cabinet. Default = 0"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The number of times a RFID tag must be read after the scanning cycle before it i" +
            "s considered " +
            "inside the cabinet. If 0, any RFID tag seen after the scanning cycle is co" +
            "nsidered " +
            "inside the cabinet. Default = 0\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int WhoopsReplyThreshold {
            get {
                return ((int)(this["WhoopsReplyThreshold"]));
            }
            set {
                this["WhoopsReplyThreshold"] = value;
            }
        }

        /// <summary>
        /// "The amount of reads that a foreign tag must be read before being considered inside the cabinet.
        ///             The ForeignReads and ForeignSeconds Options are directly related, and therefore,
        ///             both must be greater than 0 for either to be activated. Default = 3"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of reads that a foreign tag must be read before being considered ins" +
            "ide the cabinet. " +
            "The ForeignReads and ForeignSeconds Options are directly related, and there" +
            "fore, " +
            "both must be greater than 0 for either to be activated. Default = 3\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ForeignReads {
            get {
                return ((int)(this["ForeignReads"]));
            }
            set {
                this["ForeignReads"] = value;
            }
        }

        /// <summary>
        /// "The amount of time, in seconds, that a tag must be read at least once while meeting
        ///             the ForeignRead threshold. If the tag is not read during this amount of time, the
        ///             ForeignRead count starts over at 0. The ForeignReads and ForeignSeconds Options
        ///             are directly related, and therefore, both must be greater than 0 for either to
        ///             be activated. Default = 1"
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("\"The amount of time, in seconds, that a tag must be read at least once while mee" +
            "ting " +
            "the ForeignRead threshold. If the tag is not read during this amount of time" +
            ", the " +
            "ForeignRead count starts over at 0. The ForeignReads and ForeignSeconds Opt" +
            "ions " +
            "are directly related, and therefore, both must be greater than 0 for either" +
            " to " +
            "be activated. Default = 1\"")]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ForeignSeconds {
            get {
                return ((int)(this["ForeignSeconds"]));
            }
            set {
                this["ForeignSeconds"] = value;
            }
        }

        /// <summary>
        ///        Boolean indicates whether the light bar is enabled  Default = FALSE
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If TRUE, the light bar is enabled. If FALSE the lightbar is disabled.  Default =" +
            " FALSE")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool LightBar {
            get {
                return ((bool)(this["LightBar"]));
            }
            set {
                this["LightBar"] = value;
            }
        }

        /// <summary>
        ///        If set to “0” the reader will operate as normal. If set to any number higher
        ///        than 0 the reader will scan for the number of seconds entered and then go into
        ///        power saving mode.  Default = 0
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in seconds, during which the RFID reader will continue to sca" +
            "n after the countdown has been completed. If set to “0” the reader will scan con" +
            "tinuously. Default = 0")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int PowerSavingMode {
            get {
                return ((int)(this["PowerSavingMode"]));
            }
            set {
                this["PowerSavingMode"] = value;
            }
        }

        /// <summary>
        /// Allow, or disallow, ATR from creating issue transactions when a kit appears
        /// to have been emptied.  Default is disallowed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If FALSE, ATR will not create issue transactions if the cabinet appears to have i" +
            "ssued all tools in a session. If TRUE, ATR will create transactions if the cabi" +
            "net appears to have been emptied. Default = TRUE")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AllowMassIssue {
            get {
                return ((bool)(this["AllowMassIssue"]));
            }
            set {
                this["AllowMassIssue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AlternateSwitchConfig {
            get {
                return ((bool)(this["AlternateSwitchConfig"]));
            }
            set {
                this["AlternateSwitchConfig"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DEBUG")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TempComPort {
            get {
                return ((string)(this["TempComPort"]));
            }
            set {
                this["TempComPort"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool TaskKitAlternateLogic {
            get {
                return ((bool)(this["TaskKitAlternateLogic"]));
            }
            set {
                this["TaskKitAlternateLogic"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("355")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ADEFireRelay {
            get {
                return ((int)(this["ADEFireRelay"]));
            }
            set {
                this["ADEFireRelay"] = value;
            }
        }

        /// <summary>
        /// Zero-based index indicating the relay used to sound the alarm.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Zero-based index indicating the relay used to sound the alarm. Default = 1")]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AlarmRelay {
            get {
                return ((int)(this["AlarmRelay"]));
            }
            set {
                this["AlarmRelay"] = value;
            }
        }

        /// <summary>
        /// Indicates whether we should use the old or new method of firing relays for the LEDs.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool EnhancedLightIndicators {
            get {
                return ((bool)(this["EnhancedLightIndicators"]));
            }
            set {
                this["EnhancedLightIndicators"] = value;
            }
        }

        /// <summary>
        /// Option to flip the situation of whether the App should fire Relay1 or 2 to turn on light bar 
        /// so that people no longer have to physically swap the wires in the box to get things correct.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AlternateLightBarConfig {
            get {
                return ((bool)(this["AlternateLightBarConfig"]));
            }
            set {
                this["AlternateLightBarConfig"] = value;
            }
        }

        /// <summary>
        /// Battery level at which drawer open is not allowed, optional.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("When a percentage is defined, users will be unable to access the cabinet when th" +
            "e battery reaches the defined value. Default = 0")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LowBatteryRestrictAccess {
            get {
                return ((int)(this["LowBatteryRestrictAccess"]));
            }
            set {
                this["LowBatteryRestrictAccess"] = value;
            }
        }

        /// <summary>
        /// Email notification when battery is below 10% is sent to CribAlert email address.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("When Battery charge is lower than 10% an email will be sent to Crib Alert Email a" +
            "ddress. Default = FALSE")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool EmailNotificationLowBattery {
            get {
                return ((bool)(this["EmailNotificationLowBattery"]));
            }
            set {
                this["EmailNotificationLowBattery"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BatteryComPort {
            get {
                return ((string)(this["BatteryComPort"]));
            }
            set {
                this["BatteryComPort"] = value;
            }
        }

        /// <summary>
        /// Battery level at which PC auto shutdown occurs, optional.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("When level is set and higher than 0 then battery charge is down to that level - " +
            "the PC will be shut down. Default = 0.")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LowBatteryPCShutdown {
            get {
                return ((int)(this["LowBatteryPCShutdown"]));
            }
            set {
                this["LowBatteryPCShutdown"] = value;
            }
        }

        /// <summary>
        /// Determines if battery level is to be monitored and reported.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If True, the battery level info will be displayed, reported to event log, and AT" +
            "R will provide notification if battery level goes below 20%. Default = FALSE")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool EnableBatteryMonitoring {
            get {
                return ((bool)(this["EnableBatteryMonitoring"]));
            }
            set {
                this["EnableBatteryMonitoring"] = value;
            }
        }

        /// <summary>
        /// If a drawer is shown as open after the configured battery percentage threshold is met and access should be restricted, this setting determines if an email should be sent to anyone defined in the ATR Alert Email field.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If True, an email will be sent to any email defined in the ATR Alert Email field" +
            " in the crib properties if a drawer is shown as open after the restrict access " +
            "battery percentage threshold is met and access should be restricted. Default = F" +
            "ALSE")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DrawerOpenRestrictedAccessEmailAlert {
            get {
                return ((bool)(this["DrawerOpenRestrictedAccessEmailAlert"]));
            }
            set {
                this["DrawerOpenRestrictedAccessEmailAlert"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Default = Green")]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string AllItemsIn {
            get {
                return ((string)(this["AllItemsIn"]));
            }
            set {
                this["AllItemsIn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Default = Blue")]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string UnusableReturned {
            get {
                return ((string)(this["UnusableReturned"]));
            }
            set {
                this["UnusableReturned"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Default = Red")]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ItemsOut {
            get {
                return ((string)(this["ItemsOut"]));
            }
            set {
                this["ItemsOut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Default = FlashingRed")]
        [global::System.Configuration.DefaultSettingValueAttribute("FlashingRed")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ItemsOutAndOutOfCalibration {
            get {
                return ((string)(this["ItemsOutAndOutOfCalibration"]));
            }
            set {
                this["ItemsOutAndOutOfCalibration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Default = Yellow")]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ConnectivityChanged {
            get {
                return ((string)(this["ConnectivityChanged"]));
            }
            set {
                this["ConnectivityChanged"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Default = FlashingBlue")]
        [global::System.Configuration.DefaultSettingValueAttribute("FlashingBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ForeignTags {
            get {
                return ((string)(this["ForeignTags"]));
            }
            set {
                this["ForeignTags"] = value;
            }
        }
    }
}
