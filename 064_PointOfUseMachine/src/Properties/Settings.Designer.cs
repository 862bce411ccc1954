namespace PointOfUseMachine.Properties {
    
    
    internal sealed partial class Settings {
        
        #region Perapplication / Percrib Support Code
        
        private static System.Collections.Generic.Dictionary<int, Settings> _perCribSettings = new System.Collections.Generic.Dictionary<int, Settings>();

        public Settings() {
        }

        public Settings(System.Int32 crib)
                : base(crib.ToString()) {
            //perapplication/percrib constructor
        }

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(System.Type machineType) {
            return Default;
        }

        public System.Configuration.ApplicationSettingsBase GetCribSettings(int crib, System.Type machineType) {
            if (!_perCribSettings.ContainsKey(crib)) {
                _perCribSettings[crib] = new Settings(crib);
            }
            return _perCribSettings[crib];
        }
        #endregion Perapplication / Percrib Support Code
        #region ISettingsHelper

        public bool IsBrowsable(string propertyName) { return true; }

        /// <summary>
        /// Get all the categories in which you wish the settings to be grouped.
        /// </summary>
        /// <returns>An IEnumerable of categories to be displayed in the configuration settings.</returns>
        public System.Collections.Generic.IEnumerable<string> GetAllCategories() {
            yield return "Point of Use";
        }

        /// <summary>
        /// Gets the category that the property should be a part of.
        /// </summary>
        /// <param name="propertyName">The property name to get the category for.</param>
        /// <returns>The category that the property belongs to.</returns>
        public string GetCategory(string propertyName) {
            return "Point of Use";
        }

        private static string[] _readOnly = new string[] { };

        public bool IsReadOnly(string propertyName) {
            return System.Linq.Enumerable.Any(_readOnly, r => string.Equals(r, propertyName, System.StringComparison.InvariantCultureIgnoreCase));
        }

        public bool IsMasked(string propertyName) {
            return false;
        }

        public int? GetCribType() {
            return 22;
        }

        public bool IsVisibleCentrally(string propertyName) {
            return true;
        }

        #endregion ISettingsHelper
    }
    
}
