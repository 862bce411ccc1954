namespace LannoNix.Properties {
    using System.Linq;
    using ValviVik.ATR.Hardware;

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0." +
        "0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ISettingsHelper, IProvideSettingsChoices {
        private static global::System.Collections.Generic.List<string> _browsables;

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        private static global::System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new global::System.Collections.Generic.Dictionary<int, Settings>();

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port value for the machine control board. Default = COM1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string ComPort {
            get {
                return ((string)(this["ComPort"]));
            }
            set {
                this["ComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int NexReadInterval {
            get {
                return ((int)(this["NexReadInterval"]));
            }
            set {
                this["NexReadInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("56")]
        public int ProStockMaxSlot {
            get {
                return ((int)(this["ProStockMaxSlot"]));
            }
            set {
                this["ProStockMaxSlot"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ProStockMinimumGap {
            get {
                return ((int)(this["ProStockMinimumGap"]));
            }
            set {
                this["ProStockMinimumGap"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProStockAllowOpenInPlace {
            get {
                return ((bool)(this["ProStockAllowOpenInPlace"]));
            }
            set {
                this["ProStockAllowOpenInPlace"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProStockTendClockwise {
            get {
                return ((bool)(this["ProStockTendClockwise"]));
            }
            set {
                this["ProStockTendClockwise"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProStockTendCounterClockwise {
            get {
                return ((bool)(this["ProStockTendCounterClockwise"]));
            }
            set {
                this["ProStockTendCounterClockwise"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AlwaysClockwise {
            get {
                return ((bool)(this["AlwaysClockwise"]));
            }
            set {
                this["AlwaysClockwise"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AlwaysCounterclockwise {
            get {
                return ((bool)(this["AlwaysCounterclockwise"]));
            }
            set {
                this["AlwaysCounterclockwise"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("This is the maximum amount of tries the machine will attempt to open a door.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MaxDoorTries {
            get {
                return ((int)(this["MaxDoorTries"]));
            }
            set {
                this["MaxDoorTries"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SleepBeforeOpen {
            get {
                return ((int)(this["SleepBeforeOpen"]));
            }
            set {
                this["SleepBeforeOpen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int SleepAfterOpen {
            get {
                return ((int)(this["SleepAfterOpen"]));
            }
            set {
                this["SleepAfterOpen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int SecondChanceDelay {
            get {
                return ((int)(this["SecondChanceDelay"]));
            }
            set {
                this["SecondChanceDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If TRUE, a transaction will be booked after failing to open the door its maximum t" +
            "ries. If FALSE, a transaction will not be booked after failing to open the door i" +
            "ts maximum tries. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RecordTransactionOnJam {
            get {
                return ((bool)(this["RecordTransactionOnJam"]));
            }
            set {
                this["RecordTransactionOnJam"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128")]
        public int MinZone {
            get {
                return ((int)(this["MinZone"]));
            }
            set {
                this["MinZone"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in milliseconds, before the communication times out between" +
            " sending a command and receiving its acknowledgement. Default = 5000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int CommandTimeout {
            get {
                return ((int)(this["CommandTimeout"]));
            }
            set {
                this["CommandTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in seconds, that the application will wait for a carousel to s" +
            "top spinning before timing out. Default = 120")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int SpinTimeout {
            get {
                return ((int)(this["SpinTimeout"]));
            }
            set {
                this["SpinTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If TRUE, the ProStock locker lights will be on at all times. If FALSE, the ProSt" +
            "ock locker lights will be off at all times. Default = TRUE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LockerLightsOn {
            get {
                return ((bool)(this["LockerLightsOn"]));
            }
            set {
                this["LockerLightsOn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If FALSE, the ProStock carousel lights will be off at all times.  If TRUE, the Pro" +
            "Stock carousel lights will be on at all times. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CarouselLightsOn {
            get {
                return ((bool)(this["CarouselLightsOn"]));
            }
            set {
                this["CarouselLightsOn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If the ProstockOpenInPlace option is FALSE, we will pre-spin for this amount of ti" +
            "me (in ms) before opening the carousel to a slot which it was already at.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        public int OpenInPlacePrespin {
            get {
                return ((int)(this["OpenInPlacePrespin"]));
            }
            set {
                this["OpenInPlacePrespin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The time of day the ProStock will perform an automatic calibration of all carousel" +
            "s.  Accepts multiple formats: 10:00 AM = 10, 10:00, or 10:00 AM  10:00 PM = 22, 2" +
            "2:00, or 10:00 PM")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DailyCalibrationTime {
            get {
                return ((string)(this["DailyCalibrationTime"]));
            }
            set {
                this["DailyCalibrationTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int DoorCloseTimeout {
            get {
                return ((int)(this["DoorCloseTimeout"]));
            }
            set {
                this["DoorCloseTimeout"] = value;
            }
        }
        
        #region ISettingsHelper

        public Settings() {
        }

        private Settings(int crib)
            : base(crib.ToString()) {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        public global::System.Configuration.ApplicationSettingsBase GetDefaultSettings(global::System.Type machineType)
        {
            return Default;
        }

        public global::System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, global::System.Type machineType)
        {
            if (crib <= 0) {
                return Default;
            }

            if (!_cribSettings.ContainsKey(crib)) {
                _cribSettings.Add(crib, new Settings(crib));
            }

            return _cribSettings[crib];
        }

        public bool IsBrowsable(string propertyName)
        {
            return (BrowsableProperties() != null) && BrowsableProperties().Contains(propertyName);
        }

        public bool IsMasked(string propertyName)
        {
            return false;
        }

        private static global::System.Collections.Generic.List<string> BrowsableProperties() {
            if (_browsables == null) {
                _browsables = new global::System.Collections.Generic.List<string>();
                _browsables.Add("CommandTimeout");
                _browsables.Add("ComPort");
                _browsables.Add("MaxDoorTries");
                _browsables.Add("ReceiveLotNumberCarryForward");
                _browsables.Add("SpinTimeout");
                _browsables.Add("LockerLightsOn");
                _browsables.Add("CarouselLightsOn");
                _browsables.Add("AlwaysClockwise");
                _browsables.Add("AlwaysCounterclockwise");
                _browsables.Add("ProStockAllowOpenInPlace");
                _browsables.Add("OpenInPlacePrespin");
                _browsables.Add("DailyCalibrationTime");
                _browsables.Add("DoorCloseTimeout");
            }
            return _browsables;
        }

        public global::System.Collections.Generic.IEnumerable<string> GetAllCategories()
        {
            return new global::System.Collections.Generic.List<string>(GetPropertyCategories().Select(o => o.Value).Distinct());
        }

        public string GetCategory(string propertyName)
        {
            if (!GetPropertyCategories().ContainsKey(propertyName)) {
                return string.Empty;
            }
            return GetPropertyCategories()[propertyName];
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            return IsBrowsable(propertyName);
        }

        private static global::System.Collections.Generic.Dictionary<string, string> _propertyCategories = null;

        private static global::System.Collections.Generic.Dictionary<string, string> GetPropertyCategories()
        {
            if (_propertyCategories == null) {
                _propertyCategories = new global::System.Collections.Generic.Dictionary<string, string>();
            }
            return _propertyCategories;
        }

        public global::System.Collections.Generic.IEnumerable<SettingChoice> GetChoices(string propertyName)
        {
            if (propertyName.ToUpper().Contains("PORT")) {
                var ghost = new global::System.Collections.Generic.List<string>(OutboundCommand.DiscoverComPorts());
                if (ghost.Count == 0) {
                    return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
                }

                var readys = global::System.IO.Ports.SerialPort.GetPortNames();
                var available = new global::System.Collections.Generic.List<SettingChoice>();
                available.Add(new SettingChoice() { ValueDisplay = "DEBUG", Value = "DEBUG" });
                foreach (string s in readys) {
                    available.Add(new SettingChoice() { 
                        Value = s,
                        ValueDisplay = s,
                        Ghost = ghost.Contains(s)
                    });
                }
                return available;
            }
            return null;
        }

        private static global::System.String[] _readOnly = new string[] {
            "ComPort"
        };

        public bool IsReadOnly(string propertyName)
        {
            return _readOnly.Any(r => string.Equals(r, propertyName, global::System.StringComparison.InvariantCultureIgnoreCase));
        }

        public global::System.Nullable<int> GetCribType()
        {
            return 10;
        }

        #endregion // ISettingsHelper		
    }
}
