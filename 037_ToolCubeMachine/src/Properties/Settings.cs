/*
 * Holds the user-scoped settings for a drawer machine on top of ApplicationSettingsBase. It also
 * answers the settings-helper queries that decide how each property is presented for editing. A
 * single synchronized default instance serves general lookups. Per-crib instances are created on
 * demand, and each one stores its values under the crib number as its settings key. Static lazily
 * built tables list which properties are browsable, read-only or categorized, and GetChoices
 * supplies the selectable values for port-like properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ToolCubeMachine.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ValviVik.ATR.Hardware.ISettingsHelper, ValviVik.ATR.Hardware.IProvideSettingsChoices {
        
        /// <summary>
        /// Wrapped with ApplicationSettingsBase.Synchronized so that the shared instance returned
        /// by Default serializes access from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        #region ISettingsHelper
        private static System.Collections.Generic.Dictionary<int, Settings> _cribSettings = new System.Collections.Generic.Dictionary<int, Settings>();
        public Settings() { }
        /// <summary>
        /// Passing the crib number as the settings key keeps each crib's values stored separately
        /// from the default instance and from other cribs.
        /// </summary>
        public Settings(int crib) : base(crib.ToString()) { } // for building settings objects - DON'T REMOVE

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        /// <summary>
        /// The machine type is ignored, so every caller gets the one shared Default instance.
        /// </summary>
        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType) {
            return Settings.Default;
        }

        public bool IsVisibleCentrally(string propertyName) {
            return true;
        }

        /// <summary>
        /// Lazily creates one Settings per crib number and caches it in a static map. For example,
        /// calling GetCribSettings(3, t) twice returns the same object both times, keyed "3",
        /// whatever type is passed.
        /// </summary>
        public System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType) {
            if (!_cribSettings.ContainsKey(crib)) {
                _cribSettings[crib] = new Settings(crib);
            }

            return _cribSettings[crib];
        }

        private static List<string> _browsables;
        /// <summary>
        /// Uses List.Contains, so the match is exact and case-sensitive: "ComPort" is browsable but
        /// "comport" is not.
        /// </summary>
        public bool IsBrowsable(string propertyName) {
            return BrowsableProperties() != null && BrowsableProperties().Contains(propertyName);
        }

        public bool IsMasked(string propertyName) {
            return false;
        }

        /// <summary>
        /// Deduplicates the category values of the map. Nothing in this class adds entries to that
        /// map, so the result is an empty list.
        /// </summary>
        public IEnumerable<string> GetAllCategories() {
            return new List<string>((from o in GetPropertyCategories() select o.Value).Distinct());
        }

        /// <summary>
        /// A property with no recorded category yields an empty string rather than throwing.
        /// </summary>
        public string GetCategory(string propertyName) {
            if (!GetPropertyCategories().ContainsKey(propertyName)) {
                return string.Empty;
            }
            return GetPropertyCategories()[propertyName];
        }

        /// <summary>
        /// Builds the list once on first use. Only these five properties are exposed for browsing;
        /// MaxCompartments, MinDepth and CubeOnePocket are left out.
        /// </summary>
        private static List<string> BrowsableProperties() {
            if (_browsables == null) {
                _browsables = new List<string>();
                _browsables.Add("LockDrawer");
                _browsables.Add("SpeedBump");
                _browsables.Add("ExtendedCube");
                _browsables.Add("ResetAfterAllOpens");
                _browsables.Add("ComPort");
            }
            return _browsables;
        }

        private static Dictionary<string, string> _propertyCategories = null;

        private static Dictionary<string, string> GetPropertyCategories() {
            if (_propertyCategories == null) {
                _propertyCategories = new Dictionary<string, string>();
            }
            return _propertyCategories;
        }

        /// <summary>
        /// Upper-cases the name and looks for the substring "PORT", so "ComPort" becomes "COMPORT"
        /// and gets the list of available COM ports. Any other name returns null, meaning it has no
        /// fixed set of choices.
        /// </summary>
        public IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName) {
            if (propertyName.ToUpper().Contains("PORT")) {
                return ValviVik.ATR.MachineManagement.Utilities.GetAvailableComPorts();
            }
            // no choices
            return null;
        }
        private static string[] _readOnly = new string[] { "ComPort" };
        /// <summary>
        /// Compares ignoring case, so both "ComPort" and "comport" count as read-only, unlike the
        /// exact match used in IsBrowsable.
        /// </summary>
        public bool IsReadOnly(string propertyName) {
            return _readOnly.Any(r => string.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns the same fixed value for every instance, whatever crib the settings belong to.
        /// </summary>
        public int? GetCribType() {
            return 20;
        }
        #endregion
        
        /// <summary>
        /// Each property reads and writes through the base indexer under its own name. The stored
        /// value is cast on read, so it must hold the declared type. Until something is saved, the
        /// value comes from the DefaultSettingValue attribute.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int MaxCompartments {
            get {
                return ((int)(this["MaxCompartments"]));
            }
            set {
                this["MaxCompartments"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MinDepth {
            get {
                return ((int)(this["MinDepth"]));
            }
            set {
                this["MinDepth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CubeOnePocket {
            get {
                return ((bool)(this["CubeOnePocket"]));
            }
            set {
                this["CubeOnePocket"] = value;
            }
        }
        
        /// <summary>
        /// Each unit is 13.3 ms, so the default of 4 gives 4 × 13.3 = 53.2 ms and the upper bound
        /// of 31 gives 412.3 ms. The setter stores any int without applying the 1 to 31 range.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The range, between 1 and 31, to determine if a drawer is being opened too quickly. " +
            "Each unit acts as 13.3 milliseconds. If the drawer is being opened faster than this " +
            "amount of time the drawers will relock immediately. Default = 4, or 53.2 milliseconds.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int SpeedBump {
            get {
                return ((int)(this["SpeedBump"]));
            }
            set {
                this["SpeedBump"] = value;
            }
        }
        
        /// <summary>
        /// Browsable, so it can be changed; the value is stored as a bool with a default of False.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If FALSE, the drawer will open to the next available slot with bin quantity ≥ defaul" +
            "t issue quantity.  If TRUE, the application will prompt the user for their req" +
            "uested quantity, then the drawer will open to the position exposing that quantit" +
            "y. This option is not functional when drawers are grouped. Default = FALSE. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ExtendedCube {
            get {
                return ((bool)(this["ExtendedCube"]));
            }
            set {
                this["ExtendedCube"] = value;
            }
        }

        /// <summary>
        /// Stored as a bool with a default of False; it is one of the five browsable properties.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("If FALSE, the controller board will reset only as needed.  If TRUE, the controlle" +
            "r board will reset every time a drawer is opened. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ResetAfterAllOpens {
            get {
                return ((bool)(this["ResetAfterAllOpens"]));
            }
            set {
                this["ResetAfterAllOpens"] = value;
            }
        }
        
        /// <summary>
        /// Its editable values come from GetChoices, because the name contains "PORT", and
        /// IsReadOnly reports it as read-only.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("Com port value for the machine control board. Default = COM1.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ComPort {
            get {
                return ((string)(this["ComPort"]));
            }
            set {
                this["ComPort"] = value;
            }
        }
        
        /// <summary>
        /// The value is a count of seconds, with a default of 10. The setter accepts any int,
        /// including zero or negative values.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescriptionAttribute("The amount of time, in seconds, after pressing the Issue Button that the user has to open " +
            "a drawer before it relocks. Default = 10.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LockDrawer {
            get {
                return ((int)(this["LockDrawer"]));
            }
            set {
                this["LockDrawer"] = value;
            }
        }
    }
}
