using System.Collections.Specialized;
using System.Configuration;

namespace LPRManagement
{
    /// <summary>
    /// The service options of one LPR host (its reader list and timers), keyed by host name and
    /// stored by the provider plug-in through ReaderSettingsProvider.
    /// </summary>
    [SettingsProvider(typeof(CurrentReaderSettingsProvider))]
    public sealed class GeneralOptions : ApplicationSettingsBase
    {
        private static GeneralOptions _default = new GeneralOptions();

        public static GeneralOptions Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Where reader settings and service options are read and saved; set when the provider
        /// plug-in is loaded.
        /// </summary>
        public static ReaderSpecificSettingsProvider ReaderSettingsProvider { get; set; }

        public static GeneralOptions GetServiceOptions(string hostName)
        {
            var options = new GeneralOptions { SettingsKey = hostName };
            // Mono does not pass SettingsKey on to the provider's context by itself.
            options.Context["SettingsKey"] = hostName;
            return options;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public StringCollection ReaderIps { get { return (StringCollection)this["ReaderIps"]; } set { this["ReaderIps"] = value; } }

        /// <summary>Minutes between reader refreshes and health reports.</summary>
        [UserScopedSetting, DefaultSettingValue("5")]
        public int CheckInInterval { get { return (int)this["CheckInInterval"]; } set { this["CheckInInterval"] = value; } }

        /// <summary>Minutes after which tags found untracked are looked up again.</summary>
        [UserScopedSetting, DefaultSettingValue("60")]
        public int NullRfidFlushInterval { get { return (int)this["NullRfidFlushInterval"]; } set { this["NullRfidFlushInterval"] = value; } }
    }

    /// <summary>
    /// Hands the settings classes on to GeneralOptions.ReaderSettingsProvider; before one is
    /// set, every setting has its default and nothing is saved.
    /// </summary>
    internal sealed class CurrentReaderSettingsProvider : SettingsProvider
    {
        public override string ApplicationName
        {
            get { return "Last Point Read Service"; }
            set { }
        }

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            base.Initialize(string.IsNullOrEmpty(name) ? GetType().Name : name, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var provider = GeneralOptions.ReaderSettingsProvider;
            if (provider != null)
                return provider.GetPropertyValues(context, collection);
            var ret = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var spv = new SettingsPropertyValue(property);
                spv.PropertyValue = ReaderSpecificSettingsProvider.GetDefaultValue(property.PropertyType, property.DefaultValue as string);
                spv.IsDirty = false;
                ret.Add(spv);
            }
            return ret;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            var provider = GeneralOptions.ReaderSettingsProvider;
            if (provider != null)
                provider.SetPropertyValues(context, collection);
        }
    }
}
