using System.Configuration;

namespace GenericLLRPTagReader.Properties
{
    /// <summary>
    /// The reader's settings: where it is, how long to wait for it, and the air-interface
    /// choices (power indexes, mode, session, tag population) sent in its configuration.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        /// <summary>Milliseconds to wait for the reader.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("2000")]
        public int Timeout { get { return (int)this["Timeout"]; } }

        [UserScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string IpAddress { get { return (string)this["IpAddress"]; } set { this["IpAddress"] = value; } }

        [UserScopedSetting, DefaultSettingValue("32")]
        public int TagPopulation { get { return (int)this["TagPopulation"]; } set { this["TagPopulation"] = value; } }

        /// <summary>C1G2 mode index of the reader's mode table.</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Mode { get { return (int)this["Mode"]; } set { this["Mode"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int Session { get { return (int)this["Session"]; } set { this["Session"] = value; } }

        /// <summary>Transmit power table index for all antennas.</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int TransmitPower { get { return (int)this["TransmitPower"]; } set { this["TransmitPower"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TransmitPower1 { get { return (int)this["TransmitPower1"]; } set { this["TransmitPower1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TransmitPower2 { get { return (int)this["TransmitPower2"]; } set { this["TransmitPower2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TransmitPower3 { get { return (int)this["TransmitPower3"]; } set { this["TransmitPower3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TransmitPower4 { get { return (int)this["TransmitPower4"]; } set { this["TransmitPower4"] = value; } }
    }
}
