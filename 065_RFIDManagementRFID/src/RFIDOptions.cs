/*
 * Exposes the application's persisted settings as a typed, editable options object and lets
 * callers set, log, save or discard them. Every property getter and setter forwards straight to
 * the shared Properties.Settings.Default instance, so the class holds no state of its own and any
 * number of RFIDOptions objects read and write the same values. Values change in memory through
 * the properties, through SetOptionByString for text such as a key=value line, or through the
 * string indexer. They reach disk only when SaveOptionsToConfiguration runs, and
 * ClearChangesToConfiguration drops them by reloading. The ComponentModel attributes on each
 * property decide what a property grid shows, how it groups entries and what help text it
 * displays.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Reflection;
using ValviVik.ATR.Hardware;

namespace RFIDManagement.RFID
{
    /// <summary>
    /// Stateless facade over Properties.Settings.Default. Because every member reads or writes that
    /// one static settings object, a change made through one RFIDOptions instance is seen at once
    /// by every other instance and by any code using the settings directly.
    /// </summary>
    public class RFIDOptions
    {
        /// <summary>
        /// Persists the current in-memory setting values. The property setters, SetOptionByString
        /// and the indexer only change memory, so their changes are lost when the process ends
        /// unless this runs afterwards.
        /// </summary>
        public void SaveOptionsToConfiguration()
        {
            RFIDManagement.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reloads the settings from their persisted store, which discards every change made since
        /// the last save. For example, if DoorTime was 4000 on disk and was set to 6000 without
        /// saving, it reads 4000 again after this call.
        /// </summary>
        public void ClearChangesToConfiguration()
        {
            RFIDManagement.Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// Sets one option from a text key and value, such as the two halves of a "DoorTime=4000"
        /// line. The key is the name of a property on this class, not the underlying setting name.
        /// An unknown key does nothing and raises no error, while a known key whose value can't be
        /// parsed throws.
        /// </summary>
        public void SetOptionByString( string key, string value )
        {
            // The lookup ignores case and searches public instance properties of this class. So
            // "atripaddress" and "ATRIpAddress" both resolve to the ATRIPAddress property, even
            // though the setting behind it is spelled differently.
            PropertyInfo info = typeof(RFIDOptions).GetProperty(key, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
            if ( info != null )
            {
                Type type = info.PropertyType;
                object obj = null;

                // Conversion depends only on the property's declared type. Just bool, string and
                // int are handled, and any other type is rejected further down.
                if ( type == typeof(bool) )
                {
                    bool boolField = false;
                    // bool.TryParse accepts "true" or "false" in any letter case. Anything else
                    // falls through to the integer attempt before the value is rejected.
                    if ( !bool.TryParse(value, out boolField) )
                    {
                        // Try to parse as an integer
                        int intField = -1;
                        // Integer fallback for bool options. A number is turned into a bool with
                        // zero as false and any other value as true, so "1" gives true, "0" gives
                        // false and "-5" gives true. Text such as "yes" fails both parses and
                        // throws.
                        if ( !int.TryParse( value, out intField ) )
                        {
                            // A plain Exception carrying the key and the raw value, so the caller
                            // can report exactly which input line was rejected.
                            throw new Exception(string.Format("Couldn't parse line: {0}={1}", key, value));
                        }
                        else
                        {
                            // If it was parsed as an int, try to convert it to a bool
                            boolField = Convert.ToBoolean(intField);
                        }
                    }

                    // The parsed bool is boxed into obj so the single SetValue call below can
                    // handle every supported type.
                    obj = boolField;
                }
                else if ( type == typeof(string) )
                {
                    // Strings are stored as given, with no trimming or validation. An empty value
                    // therefore replaces the current setting with an empty string.
                    obj = value;
                }
                else if ( type == typeof(int) )
                {
                    int intField = -1;
                    // int.TryParse with default styles accepts an optional sign and surrounding
                    // whitespace, so " 4000 " parses to 4000. "4.5", "0x10" and anything outside
                    // the Int32 range fail and throw below.
                    if ( !int.TryParse( value, out intField ) )
                    {
                        throw new Exception(string.Format("Couldn't parse line: {0}={1}", key, value));
                    }

                    obj = intField;
                }
                else
                {
                    // A matched property of an unsupported type throws rather than being skipped.
                    // The message names the type along with the key and value.
                    throw new NotImplementedException(string.Format("Unable to parse type: {0}; {1}={2}", type.Name, key, value));
                }

                // The assignment goes through the property's own setter, so the value lands in
                // Properties.Settings.Default in memory only. SaveOptionsToConfiguration is still
                // needed to keep it.
                info.SetValue( this, obj, null );
            }
        }

        /// <summary>
        /// Writes all configuration values to the log.
        /// </summary>
        public void LogAllOptions()
        {
            // Header line written to the log before the per-setting lines, so the dump can be
            // found as a block.
            MachineManager.OnLogEvent(this, "Writing out all option values");

            // Iterates the settings object's own property values, so the logged names are setting
            // names such as ATRIpAddress, not the property names of this class.
            foreach ( SettingsPropertyValue setting in Properties.Settings.Default.PropertyValues )
            {
                // The name check is an exact, case-sensitive match on "TagReaderPassword", and
                // only that one setting is masked. Every other value, TagReaderUserName included,
                // is logged as stored.
                object loggedValue = setting.Name == "TagReaderPassword" ? "********" : setting.PropertyValue;
                // Passes a format string and arguments to the logger, producing lines of the form
                // "Name : value".
                MachineManager.OnLogEvent(this, "{0} : {1}", setting.Name, loggedValue);
            }
        }

        /// <summary>
        /// Browsable(true) makes the property appear in a property grid, Category groups it under a
        /// heading, and Description supplies the help text. Each wrapper simply reads and writes
        /// the setting of the same or similar name.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Enter the IP address for the RFID Reader. Default = 10.2.2.101")]
        [System.ComponentModel.Category("Connections")]
        public string AR400IPAddress
        {
            get { return Properties.Settings.Default.AR400IPAddress; }
            set { Properties.Settings.Default.AR400IPAddress = value; }
        }

        /// <summary>
        /// Browsable(false) hides the option from a property grid only. Code, SetOptionByString and
        /// the indexer can still read and change it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int AR400PortTalking
        {
            get { return Properties.Settings.Default.AR400PortTalking; }
            set { Properties.Settings.Default.AR400PortTalking = value; }
        }

        [System.ComponentModel.Category("Com Ports")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Com port value for the door lock. Default = COM1")]
        public string ATRDoorLockPort
        {
            get { return Properties.Settings.Default.ATRDoorLockPort; }
            set { Properties.Settings.Default.ATRDoorLockPort = value; }
        }

        /// <summary>
        /// The grid shows this option as ATRIPAddress, but it maps to a setting spelled
        /// ATRIpAddress. Code that uses the indexer, or reads names from LogAllOptions output, must
        /// use the setting's spelling.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Connections")]
        [System.ComponentModel.Description("The IP address of the computer where ATR is running. This option is only relevant in ATR Classic.")]
        public string ATRIPAddress
        {
            get { return Properties.Settings.Default.ATRIpAddress; }
            set { Properties.Settings.Default.ATRIpAddress = value; }
        }

        [System.ComponentModel.Category("Connections")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The socket port to communicate to the computer where ATR is running. This option is only relevant in ATR Classic. Default = 0")]
        public int ATRPortTalking
        {
            get { return Properties.Settings.Default.ATRPortTalking; }
            set { Properties.Settings.Default.ATRPortTalking = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The amount of time, in seconds, after which the application begins to be concerned if it has not received communication from the RFID Reader when expecting to. Default = 10")]
        public int BeConcernedTimeout
        {
            get { return Properties.Settings.Default.BeConcernedTimeout; }
            set { Properties.Settings.Default.BeConcernedTimeout = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Carryover
        {
            get { return Properties.Settings.Default.Carryover; }
            set { Properties.Settings.Default.Carryover = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int DelayHTTPLogOut
        {
            get { return Properties.Settings.Default.DelayHTTPLogOut; }
            set { Properties.Settings.Default.DelayHTTPLogOut = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DisplayA
        {
            get { return Properties.Settings.Default.DisplayA; }
            set { Properties.Settings.Default.DisplayA = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DisplayB
        {
            get { return Properties.Settings.Default.DisplayB; }
            set { Properties.Settings.Default.DisplayB = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DisplayC
        {
            get { return Properties.Settings.Default.DisplayC; }
            set { Properties.Settings.Default.DisplayC = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DisplayD
        {
            get { return Properties.Settings.Default.DisplayD; }
            set { Properties.Settings.Default.DisplayD = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Com Ports")]
        public string DoorLockPort
        {
            get { return Properties.Settings.Default.DoorLockPort; }
            set { Properties.Settings.Default.DoorLockPort = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int DoorQuietTime
        {
            get { return Properties.Settings.Default.DoorQuietTime; }
            set { Properties.Settings.Default.DoorQuietTime = value; }
        }

        /// <summary>
        /// Although it has a category and a description, Browsable(false) keeps this option out of
        /// a property grid. It can still be changed through SetOptionByString, where "1" or "true"
        /// both give true.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Lock Control")]
        [System.ComponentModel.Description("If FALSE, the application considers the door closed when the physical switch is depressed. If TRUE, the application considers the door closed when the switch is physically open. Default = FALSE")]
        public bool DoorSwitchNormallyOpen
        {
            get { return Properties.Settings.Default.DoorSwitchNormallyOpen; }
            set { Properties.Settings.Default.DoorSwitchNormallyOpen = value; }
        }

        [System.ComponentModel.Category("Com Ports")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Com port value for the door switch. Default = COM2")]
        public string DoorSwitchPort
        {
            get { return Properties.Settings.Default.DoorSwitchPort; }
            set { Properties.Settings.Default.DoorSwitchPort = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Lock Control")]
        [System.ComponentModel.Description("The amount of time, in milliseconds, after all doors or drawers are closed before the cabinet locks and begins its scanning cycle. Maximum value 7000. Default = 4000")]
        public int DoorTime
        {
            // The setter stores any int it receives. No range from the description is applied at
            // this point.
            get { return Properties.Settings.Default.DoorTime; }
            set { Properties.Settings.Default.DoorTime = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int DoorUnlockDelay
        {
            get { return Properties.Settings.Default.DoorUnlockDelay; }
            set { Properties.Settings.Default.DoorUnlockDelay = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int DoorLockDelay
        {
            get { return Properties.Settings.Default.DoorLockDelay; }
            set { Properties.Settings.Default.DoorLockDelay = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DumpReadCountAfter1000
        {
            get { return Properties.Settings.Default.DumpReadCountAfter1000; }
            set { Properties.Settings.Default.DumpReadCountAfter1000 = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Formatting")]
        [System.ComponentModel.Description("If FALSE, speech is disabled. If TRUE, speech is enabled. Speakers are required when this option is TRUE. Default = FALSE")]
        public bool EnableSpeech
        {
            get { return Properties.Settings.Default.EnableSpeech; }
            set { Properties.Settings.Default.EnableSpeech = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int ForeignFlush
        {
            get { return Properties.Settings.Default.ForeignFlush; }
            set { Properties.Settings.Default.ForeignFlush = value; }
        }

        /// <summary>
        /// ForeignReads and ForeignSeconds are stored independently. Nothing in this class checks
        /// the pairing between them that the descriptions mention.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("The amount of reads that a foreign tag must be read before being considered inside the cabinet. The ForeignReads and ForeignSeconds Options are directly related, and therefore, both must be greater than 0 for either to be activated. Default = 3")]
        public int ForeignReads
        {
            get { return Properties.Settings.Default.ForeignReads; }
            set { Properties.Settings.Default.ForeignReads = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("The amount of time, in seconds, that a tag must be read at least once while meeting the ForeignRead threshold. If the tag is not read during this amount of time, the ForeignRead count starts over at 0. The ForeignReads and ForeignSeconds Options are directly related, and therefore, both must be greater than 0 for either to be activated. Default = 1")]
        public int ForeignSeconds
        {
            get { return Properties.Settings.Default.ForeignSeconds; }
            set { Properties.Settings.Default.ForeignSeconds = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Connections")]
        [System.ComponentModel.Description("The interval of time, in seconds, at which the ACAB application sends a message to ATR to confirm communication. This option is only relevant in ATR Classic. Default = 30")]
        public int HandShakeInterval
        {
            get { return Properties.Settings.Default.HandShakeInterval; }
            set { Properties.Settings.Default.HandShakeInterval = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("If TRUE, the ATR log will log domestic tag lists. If FALSE, domestic tag information will not be included in the log. Default = TRUE")]
        public bool LogDomesticTags
        {
            get { return Properties.Settings.Default.LogDomesticTags; }
            set { Properties.Settings.Default.LogDomesticTags = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("If TRUE, the ATR log will log new tags that are identified. If FALSE, new tags are not logged. Default = TRUE")]
        public bool LogNewTags
        {
            get { return Properties.Settings.Default.LogNewTags; }
            set { Properties.Settings.Default.LogNewTags = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LogTagValues
        {
            get { return Properties.Settings.Default.LogTagValues; }
            set { Properties.Settings.Default.LogTagValues = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LogTrans
        {
            get { return Properties.Settings.Default.LogTrans; }
            set { Properties.Settings.Default.LogTrans = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int MaxLogFileSize
        {
            get { return Properties.Settings.Default.MaxLogFileSize; }
            set { Properties.Settings.Default.MaxLogFileSize = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string PortLocation
        {
            get { return Properties.Settings.Default.PortLocation; }
            set { Properties.Settings.Default.PortLocation = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("The amount of time, in seconds, that the RFID Reader is active after a user closes the cabinet. After this time, the RFID Reader remains idle until the next user closes the cabinet. If 0, the RFID Reader is active whenever the cabinet is closed. Default = 0")]
        public int PowerSavingMode
        {
            // Stored as given. The zero case described above is simply the value 0 here, with no
            // special handling in this class.
            get { return Properties.Settings.Default.PowerSavingMode; }
            set { Properties.Settings.Default.PowerSavingMode = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int QValue
        {
            get { return Properties.Settings.Default.QValue; }
            set { Properties.Settings.Default.QValue = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int ReaderConcernLimit
        {
            get { return Properties.Settings.Default.ReaderConcernLimit; }
            set { Properties.Settings.Default.ReaderConcernLimit = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int RefreshDomesticCensus
        {
            get { return Properties.Settings.Default.RefreshDomesticCensus; }
            set { Properties.Settings.Default.RefreshDomesticCensus = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ReportAllScores
        {
            get { return Properties.Settings.Default.ReportAllScores; }
            set { Properties.Settings.Default.ReportAllScores = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ReportFileProblems
        {
            get { return Properties.Settings.Default.ReportFileProblems; }
            set { Properties.Settings.Default.ReportFileProblems = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ReportRaw
        {
            get { return Properties.Settings.Default.ReportRaw; }
            set { Properties.Settings.Default.ReportRaw = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ReportSummary
        {
            get { return Properties.Settings.Default.ReportSummary; }
            set { Properties.Settings.Default.ReportSummary = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ReportTimeElapsed
        {
            get { return Properties.Settings.Default.ReportTimeElapsed; }
            set { Properties.Settings.Default.ReportTimeElapsed = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("If TRUE, the cabinet does not use a magnetic lock. If FALSE, the lock is magnetic. Default = TRUE")]
        public bool RFIDCABox
        {
            get { return Properties.Settings.Default.RFIDCABox; }
            set { Properties.Settings.Default.RFIDCABox = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("The number of times a RFID tag must be read during the scanning cycle before it is considered inside the cabinet. If 0, any RFID tag seen during the scanning cycle is considered inside the cabinet. Default = 0")]
        public int ScanningReplyThreshold
        {
            get { return Properties.Settings.Default.ScanningReplyThreshold; }
            set { Properties.Settings.Default.ScanningReplyThreshold = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool SendCabinetSwitchStatus
        {
            get { return Properties.Settings.Default.SendCabinetSwitchStatus; }
            set { Properties.Settings.Default.SendCabinetSwitchStatus = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int SessionValue
        {
            get { return Properties.Settings.Default.SessionValue; }
            set { Properties.Settings.Default.SessionValue = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int ShutDownDelay
        {
            get { return Properties.Settings.Default.ShutDownDelay; }
            set { Properties.Settings.Default.ShutDownDelay = value; }
        }

        /// <summary>
        /// Hidden from the grid like the other Browsable(false) options, and settable only through
        /// code, SetOptionByString or the indexer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool SkipTheHardStuff
        {
            get { return Properties.Settings.Default.SkipTheHardStuff; }
            set { Properties.Settings.Default.SkipTheHardStuff = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool SortInactive
        {
            get { return Properties.Settings.Default.SortInactive; }
            set { Properties.Settings.Default.SortInactive = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int StartupTrauma
        {
            get { return Properties.Settings.Default.StartupTrauma; }
            set { Properties.Settings.Default.StartupTrauma = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int StartupWarningsInterval
        {
            get { return Properties.Settings.Default.StartupWarningsInterval; }
            set { Properties.Settings.Default.StartupWarningsInterval = value; }
        }

        /// <summary>
        /// The setter is internal, so code outside this assembly can only read the value. Because a
        /// property grid works through public accessors, it is expected to show this value as
        /// read-only even though it is browsable.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Enter the RFID Reader's login password. Default = admin")]
        public string TagReaderPassword
        {
            get { return Properties.Settings.Default.TagReaderPassword; }
            // Assigning here changes the in-memory setting only. LogAllOptions masks this setting
            // by its name, so it never appears in the log dump.
            internal set { Properties.Settings.Default.TagReaderPassword = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Enter the RFID Reader's login user name. Default = admin")]
        public string TagReaderUserName
        {
            get { return Properties.Settings.Default.TagReaderUserName; }
            // Internal like the password setter, so code outside this assembly can read the user
            // name but not assign it through this property.
            internal set { Properties.Settings.Default.TagReaderUserName = value; }
        }

        [System.ComponentModel.Category("Formatting")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The amount of time, in seconds, that the cabinet will scan once the door(s) or drawers are closed. This amount is tripled to designate the initial scan on startup. Default = 10")]
        public int Threshold
        {
            // Stored unchanged in seconds. Any multiplication mentioned in the description is not
            // applied by this property.
            get { return Properties.Settings.Default.Threshold; }
            set { Properties.Settings.Default.Threshold = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int TotalTagIncrement
        {
            get { return Properties.Settings.Default.TotalTagIncrement; }
            set { Properties.Settings.Default.TotalTagIncrement = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Lock Control")]
        [System.ComponentModel.Description("If FALSE, the application ignores any lock bar communication. FALSE is recommended for most AccuDrawer lock configurations, which do not include the lock bar switch.  If TRUE, the cabinet is not considered locked until all 8 drawer switches and the lock bar switch is closed.  TRUE is recommended for an AccuDrawer with the switch bar ('SBAR') lock configuration including the lock bar switch ('ninth switch'). Default = FALSE")]
        public bool UseLockBarSwitch
        {
            // A plain bool stored as given. With SetOptionByString it can be set from "true",
            // "false" or an integer such as 1 or 0.
            get { return Properties.Settings.Default.UseLockBarSwitch; }
            set { Properties.Settings.Default.UseLockBarSwitch = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool UseWakeUpControl
        {
            get { return Properties.Settings.Default.UseWakeUpControl; }
            set { Properties.Settings.Default.UseWakeUpControl = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Formatting")]
        [System.ComponentModel.Description("The frequency, in seconds, that the application displays RFID tag corrections to the Transaction Summary Screen. Default = 1")]
        public int WhoopsInterval
        {
            get { return Properties.Settings.Default.WhoopsInterval; }
            set { Properties.Settings.Default.WhoopsInterval = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Formatting")]
        [System.ComponentModel.Description("The number of times a RFID tag must be read after the scanning cycle before it is considered inside the cabinet. If 0, any RFID tag seen after the scanning cycle is considered inside the cabinet. Default = 0")]
        public int WhoopsReplyThreshold
        {
            get { return Properties.Settings.Default.WhoopsReplyThreshold; }
            set { Properties.Settings.Default.WhoopsReplyThreshold = value; }
        }


        #region ** Acabinet Single Drawer ATR Configuration Options **

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Alarm")]
        [System.ComponentModel.Description("The length of time, in milliseconds, that the alarm sounds when a door or drawer is closed. If 0, the alarm is off. Default = 0")]
        public int DoorClosedAlarm
        {
            get { return Properties.Settings.Default.DoorClosedAlarm; }
            set { Properties.Settings.Default.DoorClosedAlarm = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Alarm")]
        [System.ComponentModel.Description("The amount of time, in milliseconds, before the alarm sounds when a door or drawer is open. If 0, the alarm is off. Default = 0")]
        public int DoorOpenAlarmDelay
        {
            // DoorOpenAlarmDelay, DoorOpenAlarmDuration and DoorOpenAlarmInterval are three
            // independent settings. Each is stored in milliseconds exactly as given, and nothing
            // here relates one to another.
            get { return Properties.Settings.Default.DoorOpenAlarmDelay; }
            set { Properties.Settings.Default.DoorOpenAlarmDelay = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Alarm")]
        [System.ComponentModel.Description("The amount of time, in milliseconds, the alarm will sound when the door or drawer is open. If 0, the alarm is off. Default = 0")]
        public int DoorOpenAlarmDuration
        {
            get { return Properties.Settings.Default.DoorOpenAlarmDuration; }
            set { Properties.Settings.Default.DoorOpenAlarmDuration = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Alarm")]
        [System.ComponentModel.Description("The amount of time, in milliseconds, between the alarm sounds when a door or drawer is open. If 0, the alarm is off. Default = 0")]
        public int DoorOpenAlarmInterval
        {
            get { return Properties.Settings.Default.DoorOpenAlarmInterval; }
            set { Properties.Settings.Default.DoorOpenAlarmInterval = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("If TRUE, the application's domestic tag list is refreshed each time a door or drawer is unlocked. If FALSE, the application's domestic tag list is refreshed according to the DownloadInterval Option. Default = TRUE")]
        public bool RefreshDomesticOnUnlock
        {
            // The DownloadInterval option named in the description has no property in this class,
            // so it can't be set through SetOptionByString.
            get { return Properties.Settings.Default.RefreshDomesticOnUnlock; }
            set { Properties.Settings.Default.RefreshDomesticOnUnlock = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The interval of time, in milliseconds, that the application polls the RFID Reader. Default = 750")]
        public int ReaderPollingInterval
        {
            get { return Properties.Settings.Default.ReaderPollingInterval; }
            set { Properties.Settings.Default.ReaderPollingInterval = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Lock Control")]
        [System.ComponentModel.Description("The amount of time, in milliseconds, for a lock to close after the lock command is sent. 500 milliseconds is recommended for Electronic Locks ('ELOCKS') only. 0 milliseconds is recommended for all other lock types. Default = 500")]
        public int SlowLock
        {
            // Stored as given in milliseconds. The per-lock recommendations in the description are
            // guidance only and are not enforced here.
            get { return Properties.Settings.Default.SlowLock; }
            set { Properties.Settings.Default.SlowLock = value; }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("If FALSE, the machine lights stay on at all times. If TRUE, the machine lights are off during the application's initial start up and during scanning cycles. Default = FALSE")]
        public bool LightControl
        {
            get { return Properties.Settings.Default.LightControl; }
            set { Properties.Settings.Default.LightControl = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        [System.ComponentModel.Description("If FALSE, and the LightControl Option is TRUE, the machine lights are off during scanning cycles. If TRUE, and the LightControl Option is TRUE, the machine lights are off when the door is closed, and are on when the door is open. If the LightControl Option is FALSE, this option is inapplicable and the lights are on at all times.  Default = FALSE.")]
        public bool RefrigeratorSwitch
        {
            // Stored independently of LightControl. The dependency described in the help text is
            // not checked by this class.
            get { return Properties.Settings.Default.RefrigeratorSwitch; }
            set { Properties.Settings.Default.RefrigeratorSwitch = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("RFID Signal Control")]
        public string SkipFrequenciesFileName
        {
            // Only the file name string is stored. This class neither opens nor checks the file,
            // and an empty value is accepted.
            get { return Properties.Settings.Default.SkipFrequenciesFileName; }
            set { Properties.Settings.Default.SkipFrequenciesFileName = value; }
        }
        #endregion
        #region Indexers
        /// <summary>
        /// Untyped access to any setting by name. Unlike SetOptionByString, the name must be the
        /// underlying setting's name, such as ATRIpAddress, and no text parsing is done.
        /// </summary>
        public object this[string propertyName]
        {
            // Returns the boxed setting value, which the caller must cast to the setting's own
            // type, for example (int) for DoorTime.
            get { return Properties.Settings.Default[propertyName]; }
            // Writes the object straight into the settings in memory, skipping the string parsing
            // in SetOptionByString. The caller must supply a value of the setting's type, and
            // SaveOptionsToConfiguration is still needed to keep it.
            set { Properties.Settings.Default[propertyName] = value; }
        }
        #endregion
    }
}
