// The weigh-station machine settings (the part's Settings.settings/Designer file is absent):
// the properties its machines, hardware interface, diagnostics and helper read, one instance
// per crib, the same pattern as the other machine plug-ins' settings.
using System;
using System.Collections.Generic;
using System.Configuration;
using ValviVik.ATR.Hardware;

namespace WeighStationMachine.Properties
{
    public sealed partial class Settings : ApplicationSettingsBase, ISettingsHelper
    {
        /// <summary>
        /// Passed through ApplicationSettingsBase.Synchronized so that access to this shared
        /// instance is synchronized; the crib instances made by GetCribSettings skip that step.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// This instance serves crib numbers of zero or less and every call to GetDefaultSettings,
        /// whatever machine type is passed.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Filled only by GetCribSettings, with one entry per crib number on its first request, and
        /// kept for the life of the process. Code that indexes it directly, as GetDoorTime does,
        /// needs GetCribSettings to have run for that crib first, because the dictionary indexer
        /// throws KeyNotFoundException for a missing key.
        /// </summary>
        internal static Dictionary<int, Settings> _cribSettings = new Dictionary<int, Settings>();

        /// <summary>
        /// Parameterless form used for the shared default, whose values are stored under the
        /// default settings key.
        /// </summary>
        public Settings()
        {
        }

        /// <summary>
        /// Passes the crib number as the settings key, so each crib's user values are stored apart
        /// from the default and from other cribs; crib 3 stores under key "3".
        /// </summary>
        private Settings(int crib) : base(crib.ToString())
        {
        }

        /// <summary>
        /// Each property reads and writes the indexer entry of its own name. Until a user value is
        /// stored, the DefaultSettingValue text converted to the property type is returned. Writes
        /// stay in memory until Save is called.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("COM1")]
        public string ComPort { get { return (string)this["ComPort"]; } set { this["ComPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("COM2")]
        public string DoorLockPort { get { return (string)this["DoorLockPort"]; } set { this["DoorLockPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("COM3")]
        public string DoorSwitchPort { get { return (string)this["DoorSwitchPort"]; } set { this["DoorSwitchPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DoorSwitchNormallyOpen { get { return (bool)this["DoorSwitchNormallyOpen"]; } set { this["DoorSwitchNormallyOpen"] = value; } }

        /// <summary>
        /// GetDoorTime returns this value, or this value plus its fixed delay of 7000 when the
        /// station's interface reports delayed reading; the default of 4000 then becomes 11000.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("4000")]
        public int DoorTime { get { return (int)this["DoorTime"]; } set { this["DoorTime"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DoorClosedAlarm { get { return (int)this["DoorClosedAlarm"]; } set { this["DoorClosedAlarm"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DoorOpenAlarmDelay { get { return (int)this["DoorOpenAlarmDelay"]; } set { this["DoorOpenAlarmDelay"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DoorOpenAlarmDuration { get { return (int)this["DoorOpenAlarmDuration"]; } set { this["DoorOpenAlarmDuration"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DoorOpenAlarmInterval { get { return (int)this["DoorOpenAlarmInterval"]; } set { this["DoorOpenAlarmInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int InMotionRetries { get { return (int)this["InMotionRetries"]; } set { this["InMotionRetries"] = value; } }

        [UserScopedSetting, DefaultSettingValue("10")]
        public int RetryLimit { get { return (int)this["RetryLimit"]; } set { this["RetryLimit"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DiagLogging { get { return (bool)this["DiagLogging"]; } set { this["DiagLogging"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ConstantPolling { get { return (bool)this["ConstantPolling"]; } set { this["ConstantPolling"] = value; } }

        [UserScopedSetting, DefaultSettingValue("60")]
        public int DiagPollingInterval { get { return (int)this["DiagPollingInterval"]; } set { this["DiagPollingInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5")]
        public int PollingInterval { get { return (int)this["PollingInterval"]; } set { this["PollingInterval"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultReasonCode { get { return (string)this["DefaultReasonCode"]; } set { this["DefaultReasonCode"] = value; } }

        /// <summary>
        /// Kept as a string even though its default reads as a number, so every reader must parse
        /// it. KitWeightThreshold below is stored the same way, with an empty default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0.75")]
        public string RoundingThreshold { get { return (string)this["RoundingThreshold"]; } set { this["RoundingThreshold"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WriteTransDetail { get { return (bool)this["WriteTransDetail"]; } set { this["WriteTransDetail"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SuppressScaleReturn { get { return (bool)this["SuppressScaleReturn"]; } set { this["SuppressScaleReturn"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WorkTransfers { get { return (bool)this["WorkTransfers"]; } set { this["WorkTransfers"] = value; } }

        [UserScopedSetting, DefaultSettingValue("10")]
        public int TransferTolerancePercent { get { return (int)this["TransferTolerancePercent"]; } set { this["TransferTolerancePercent"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SatelliteTransfersOnly { get { return (bool)this["SatelliteTransfersOnly"]; } set { this["SatelliteTransfersOnly"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool InitiatedTransfersOnly { get { return (bool)this["InitiatedTransfersOnly"]; } set { this["InitiatedTransfersOnly"] = value; } }

        /// <summary>
        /// Typed as double, so the default texts 0 and 1000000 are converted to doubles on first
        /// read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public double MinDiagCount { get { return (double)this["MinDiagCount"]; } set { this["MinDiagCount"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1000000")]
        public double MaxDiagCount { get { return (double)this["MaxDiagCount"]; } set { this["MaxDiagCount"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5")]
        public int DiagCountDeltaPerc { get { return (int)this["DiagCountDeltaPerc"]; } set { this["DiagCountDeltaPerc"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string KitWeightThreshold { get { return (string)this["KitWeightThreshold"]; } set { this["KitWeightThreshold"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RecordWeightGains { get { return (bool)this["RecordWeightGains"]; } set { this["RecordWeightGains"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RestockEmployeeId { get { return (string)this["RestockEmployeeId"]; } set { this["RestockEmployeeId"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LogLightKits { get { return (bool)this["LogLightKits"]; } set { this["LogLightKits"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IssueOnStartup { get { return (bool)this["IssueOnStartup"]; } set { this["IssueOnStartup"] = value; } }

        #region ISettingsHelper Members

        /// <summary>
        /// The machine type is ignored; every caller gets the one shared default.
        /// </summary>
        public ApplicationSettingsBase GetDefaultSettings(Type machineType)
        {
            return Settings.Default;
        }

        /// <summary>
        /// One settings instance per crib, keyed by the crib number; a crib of zero or less shares
        /// the default instance.
        /// </summary>
        public ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
        {
            // Crib 0 or -2 returns Default. On its first call, crib 5 creates and stores a keyed
            // instance, and later calls for 5 return that same object.
            if (crib <= 0)
                return Settings.Default;
            if (!_cribSettings.ContainsKey(crib))
                _cribSettings.Add(crib, new Settings(crib));
            return _cribSettings[crib];
        }

        public int? GetCribType()
        {
            // Every instance returns this same fixed value; no crib number enters into it.
            return 11;
        }

        public bool IsBrowsable(string propertyName)
        {
            // Every setting is shown in the property editor, whatever name is passed.
            return true;
        }

        public IEnumerable<string> GetAllCategories()
        {
            // The single category listed here must match the text GetCategory returns, because
            // every property is placed in it.
            return new[] { "Weigh Station Settings" };
        }

        public string GetCategory(string propertyName)
        {
            return "Weigh Station Settings";
        }

        public bool IsReadOnly(string propertyName)
        {
            // No setting is read-only, so all of them can be edited.
            return false;
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            // No setting is reported as visible centrally, for any name.
            return false;
        }

        public bool IsMasked(string propertyName)
        {
            // No value is masked on display, for any name.
            return false;
        }

        #endregion
    }
}
