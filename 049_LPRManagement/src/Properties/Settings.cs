/*
 * Typed, per-reader settings laid over ApplicationSettingsBase's name-keyed store. Each property
 * reads and writes this[name] under its own name, and its DefaultSettingValue string gives the
 * value when nothing is stored. Strings default to empty text rather than null. GetReaderSettings
 * builds one instance for a reader address. It puts that address in both SettingsKey and
 * Context["SettingsKey"], which is where ReaderSpecificSettingsProvider.KeyOf looks for the reader
 * id.
 */
using System.Configuration;

namespace LPRManagement.Properties
{
    /// <summary>
    /// The settings of one LPR reader, keyed by its IP address and stored by the provider
    /// plug-in (through GeneralOptions.ReaderSettingsProvider).
    /// </summary>
    [SettingsProvider(typeof(CurrentReaderSettingsProvider))]
    public sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Each call returns a new, separate instance rather than a shared one, so callers that
        /// edit one reader's settings in two places hold two objects.
        /// </summary>
        public static Settings GetReaderSettings(string ipAddress)
        {
            // An empty or null address makes KeyOf yield an empty reader id.
            // ReaderSpecificSettingsProvider.SetPropertyValues then falls back to the IpAddress
            // property value as the id when saving.
            var settings = new Settings { SettingsKey = ipAddress };
            // Mono does not pass SettingsKey on to the provider's context by itself.
            settings.Context["SettingsKey"] = ipAddress;
            return settings;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ReaderType { get { return (string)this["ReaderType"]; } set { this["ReaderType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string IpAddress { get { return (string)this["IpAddress"]; } set { this["IpAddress"] = value; } }

        /// <summary>
        /// A port of 0 is the stored default until a reader's own port is saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ReaderPort { get { return (int)this["ReaderPort"]; } set { this["ReaderPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ReaderName { get { return (string)this["ReaderName"]; } set { this["ReaderName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AlertEmail { get { return (string)this["AlertEmail"]; } set { this["AlertEmail"] = value; } }

        /// <summary>
        /// TransmitPower and the four per-antenna TransmitPower1 to TransmitPower4 all default to
        /// 100.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("100")]
        public int TransmitPower { get { return (int)this["TransmitPower"]; } set { this["TransmitPower"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int TransmitPower1 { get { return (int)this["TransmitPower1"]; } set { this["TransmitPower1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int TransmitPower2 { get { return (int)this["TransmitPower2"]; } set { this["TransmitPower2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int TransmitPower3 { get { return (int)this["TransmitPower3"]; } set { this["TransmitPower3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int TransmitPower4 { get { return (int)this["TransmitPower4"]; } set { this["TransmitPower4"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ReaderMode { get { return (int)this["ReaderMode"]; } set { this["ReaderMode"] = value; } }

        /// <summary>
        /// Boolean defaults are the text "False". ReaderSpecificSettingsProvider.GetDefaultValue
        /// turns such text into a typed value with the type's converter, read in the invariant
        /// culture.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CalculateTagDirection { get { return (bool)this["CalculateTagDirection"]; } set { this["CalculateTagDirection"] = value; } }

        /// <summary>
        /// The direction names, TagDirectionString and TagDirectionThreshold have the same names as
        /// TagDirectionHandler's properties. In that handler, a string with fewer than two digits
        /// produces no direction at all.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Direction1Name { get { return (string)this["Direction1Name"]; } set { this["Direction1Name"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Direction2Name { get { return (string)this["Direction2Name"]; } set { this["Direction2Name"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TagDirectionString { get { return (string)this["TagDirectionString"]; } set { this["TagDirectionString"] = value; } }

        /// <summary>
        /// In TagDirectionHandler a threshold of 0 or less means passes never expire by age.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int TagDirectionThreshold { get { return (int)this["TagDirectionThreshold"]; } set { this["TagDirectionThreshold"] = value; } }

        /// <summary>
        /// When false, TagSeenInstance.GetAntennaName returns empty text whatever the antenna names
        /// are.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RecordPerAntenna { get { return (bool)this["RecordPerAntenna"]; } set { this["RecordPerAntenna"] = value; } }

        /// <summary>Seconds after which a tag seen again is recorded anew.</summary>
        [UserScopedSetting, DefaultSettingValue("300")]
        public int RecordingInterval { get { return (int)this["RecordingInterval"]; } set { this["RecordingInterval"] = value; } }

        /// <summary>Seconds after which a tag seen again (within the recording interval) revises its record.</summary>
        [UserScopedSetting, DefaultSettingValue("60")]
        public int RevisionInterval { get { return (int)this["RevisionInterval"]; } set { this["RevisionInterval"] = value; } }

        /// <summary>Milliseconds the alarm output stays on; 0 turns the alarm off.</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int AlarmDuration { get { return (int)this["AlarmDuration"]; } set { this["AlarmDuration"] = value; } }

        /// <summary>
        /// Defaults to output 1.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int AlarmGPOPort { get { return (int)this["AlarmGPOPort"]; } set { this["AlarmGPOPort"] = value; } }

        /// <summary>
        /// GetAntennaName maps antenna numbers 1 to 4 onto these four names. An empty name, or any
        /// other antenna number, yields the number itself, for example "3".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Antenna1Name { get { return (string)this["Antenna1Name"]; } set { this["Antenna1Name"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Antenna2Name { get { return (string)this["Antenna2Name"]; } set { this["Antenna2Name"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Antenna3Name { get { return (string)this["Antenna3Name"]; } set { this["Antenna3Name"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Antenna4Name { get { return (string)this["Antenna4Name"]; } set { this["Antenna4Name"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RecordEmployee { get { return (bool)this["RecordEmployee"]; } set { this["RecordEmployee"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RecordAllTagTypes { get { return (bool)this["RecordAllTagTypes"]; } set { this["RecordAllTagTypes"] = value; } }
    }
}
