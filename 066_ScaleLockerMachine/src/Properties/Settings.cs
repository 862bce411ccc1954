/*
 * Extends the generated settings class so the host can keep one settings instance per crib and
 * show the settings grouped by category. GetCribSettings caches one instance for each positive
 * crib, each stored under its own settings key, and falls back to the shared default for crib 0 or
 * below. The category table is built lazily on first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;

namespace ScaleLockerMachine.Properties
{
    partial class Settings : ISettingsHelper, IProvideSettingsChoices
    {
        /// <summary>
        /// Built on the first call to GetPropertyCategories and shared by all instances.
        /// </summary>
        private static Dictionary<string, string> _propertyCategories = null;

        /// <summary>
        /// One cached instance per crib number, so repeated requests for the same crib get the same
        /// object.
        /// </summary>
        private static Dictionary<int, Settings> _cribSettings = new Dictionary<int, Settings>();

        public Settings()
        {
        }

        /// <summary>
        /// Passing the crib number as the settings key keeps each crib's stored values apart from
        /// the other cribs and from the default.
        /// </summary>
        private Settings(int crib) : base(crib.ToString())
        {
        }

        #region ISettingsHelper Members

        public IEnumerable<string> GetAllCategories()
        {
            // Gives each category once, which for the current table is "Locker Settings" and
            // "Scale Settings".
            return GetPropertyCategories().Values.Select(v => v).Distinct();
        }

        public string GetCategory(string propertyName)
        {
            // An unknown property name gives an empty string rather than an exception.
            if (!GetPropertyCategories().ContainsKey(propertyName))
                return string.Empty;
            return GetPropertyCategories()[propertyName];
        }

        private static Dictionary<string, string> GetPropertyCategories()
        {
            if (_propertyCategories == null)
            {
                _propertyCategories = new Dictionary<string, string>();
                _propertyCategories.Add("LockComPort", "Locker Settings");
                _propertyCategories.Add("SwitchComPort", "Locker Settings");
                _propertyCategories.Add("ScaleComPort", "Scale Settings");
                _propertyCategories.Add("AutoAdjustInterval", "Scale Settings");
                _propertyCategories.Add("ValidateReturnWeight", "Scale Settings");
                _propertyCategories.Add("ReturnWeightThreshold", "Scale Settings");
            }
            return _propertyCategories;
        }

        public System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
        {
            if (crib <= 0)
                return Settings.Default;
            if (!_cribSettings.ContainsKey(crib))
                _cribSettings.Add(crib, new Settings(crib));
            return _cribSettings[crib];
        }

        public int? GetCribType()
        {
            return 32;
        }

        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType)
        {
            return Settings.Default;
        }

        public bool IsBrowsable(string propertyName)
        {
            return true;
        }

        public bool IsMasked(string propertyName)
        {
            return false;
        }

        /// <summary>
        /// Every property is reported read-only, whatever its name.
        /// </summary>
        public bool IsReadOnly(string propertyName)
        {
            return true;
        }

        public bool IsVisibleCentrally(string propertyName)
        {
            return false;
        }

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        #endregion


        #region IProvideSettingsChoices Members

        public IEnumerable<SettingChoice> GetChoices(string propertyName)
        {
            // The name is upper-cased before matching, so any property containing "port" in any
            // case, such as the three COM port settings, gets the list of available COM ports.
            // Every other property gets null.
            if (propertyName.ToUpper().Contains("PORT"))
            { 
                return Utilities.GetAvailableComPorts();
            }
            return null;
        }

        #endregion
    }
}
