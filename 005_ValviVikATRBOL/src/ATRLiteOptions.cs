using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using VelneTor;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Helper class to sync changes accross applications, object that are being synchronized need to be pass to the SyncSetting before being applied
    /// </summary>
    public class ATRLiteOptions
    {
        public const string SettingsAssemblyKeyName = "SettingsAssembly";
        public const string SettingsClassType = "SettingsClassType";

        /// <summary>
        /// Default instance of the syncsettings class
        /// </summary>
        private static ATRLiteOptions _defaultInstance = new ATRLiteOptions();

        /// <summary>
        /// Gets the Global instance
        /// </summary>
        public static ATRLiteOptions Global
        {
            get { return _defaultInstance; }
        }

        /// <summary>
        /// Alternative settings providor to provide some special assembly type settings
        /// </summary>
        private SettingsProvider _provider;

        /// <summary>
        /// List of settings being monitored
        /// </summary>
        private List<ApplicationSettingsBase> _monitoredSettings = new List<ApplicationSettingsBase>();

        /// <summary>
        /// Constructor to start the sync settings object
        /// </summary>
        public ATRLiteOptions()
        {
            // The INI provider is chosen whenever the INI file exists, even if the registry is
            // available, so the presence of that file alone decides where every monitored setting
            // is read and written.
            if (File.Exists(AtrIniSettingsProvider.IniFileName))
                // THIS NEEDS TO BE HERE FIRST because certain SERVERS cannot access the registry 
                _provider = new AtrIniSettingsProvider();
            else
                _provider = new ATRSettingsProvider();
        }

        /// <summary>
        /// Call this to force loading of the machine settings.  This is obviously a cludge.
        /// It is only a cludge because we are over riding the generated settings code to add load dynamically
        /// Will be fixed when we can apply extensible settings to the profile clss.
        /// </summary>
        public static void SyncSettings()
        {
            GetLoadedAssemblySettings();
        }

        /// <summary>
        /// Save to the registry
        /// </summary>
        public void Save()
        {
            //save to the registry
            foreach (ApplicationSettingsBase setting in _monitoredSettings)
                setting.Save();
        }

        /// <summary>
        /// Save to the INI file.
        /// NOTE THAT THIS ONLY WRITES ATR SYSTEM SETTINGS AND NOT MACHINE SETTINGS.
        /// </summary>
        public void SaveToIni()
        {
            AtrIniSettingsProvider provider = new AtrIniSettingsProvider();

            foreach (ApplicationSettingsBase setting in _monitoredSettings)
            {
                //this seems to be the easiest way to get the settings object to load its current properties before we 
                //switch the provider.
                if (setting.PropertyValues.Count == 0)
                {
                    SettingsProperty sp = setting.Properties.Cast<SettingsProperty>().FirstOrDefault();
                    if (sp != null)
                    {
                        object x = setting[sp.Name];
                    }
                }
                // Each property carries its own provider reference, so replacing the collection
                // alone is not enough; both must point at the INI provider before saving.
                setting.Providers.Clear();
                setting.Providers.Add(provider);
                foreach (SettingsProperty property in setting.Properties)
                    property.Provider = provider;

                setting.Save();
            }

            // the RequireStart flag might get overwritten, let's do it here
            RequireRestart = true;
        }

        /// <summary>
        /// Save to an option change table.
        /// I know that this is ugly, but it is necessary to synchronize across apps.
        /// </summary>
        public void SaveToOptionChange()
        {
            foreach (ApplicationSettingsBase setting in _monitoredSettings)
            {
                ISettingsHelper helper = setting as ISettingsHelper;
                if (helper != null)
                {
                    foreach (SettingsPropertyValue property in setting.PropertyValues)
                        if (helper.IsBrowsable(property.Name))
                        {
                            // Only browsable properties that differ from their default produce a
                            // change row, so untouched options are not broadcast to other apps.
                            if (!ATRSettingsProvider.IsSameAsDefaultValue(property))
                            {
                                bool isDefault;
                                OptionChange change = OptionChange.Create();
                                int? cribType = helper.GetCribType();
                                change.KeyName = GetKeyName(property.Name, cribType);
                                // The crib comes from the settings context key when it parses as
                                // an integer; isDefault is not used here.
                                change.Crib = GetCrib(setting, out isDefault);
                                try
                                {
                                    change.Save();
                                }
                                catch (Exception e)
                                {
                                    // A failed save is logged and skipped so the remaining options
                                    // are still recorded.
                                    ATRLiteManager.Logger.WarnFormat("Unable to save option change: {0} at \r\n{1}", e.Message, e.StackTrace);
                                }
                            }
                        }
                }
            }
        }

        internal static int GetCrib(ApplicationSettingsBase settings, out bool isDefault)
        {
            int crib = ATRLiteManager.Global.ClientCrib;
            // isDefault is true when the context key is absent, empty or not an integer. A failed
            // TryParse sets crib to 0, so in that case the return is 0, not the client crib; only
            // a missing or empty key keeps the client crib.
            isDefault = (!settings.Context.ContainsKey("SettingsKey") || string.IsNullOrEmpty(settings.Context["SettingsKey"].ToString()) || !int.TryParse(settings.Context["SettingsKey"].ToString(), out crib));
            ISettingsHelper helper = settings as ISettingsHelper;
            if (helper != null)
                if (helper.GetCribType().HasValue)
                    return crib;
            return crib;
        }

        internal static string GetKeyName(string optionName, int? cribType)
        {
            // Crib-typed options are keyed as "name:type", e.g. "Timeout" with crib type 3 becomes
            // "Timeout:3"; options without a crib type use the bare name.
            return (cribType.HasValue) ? string.Format("{0}:{1}", optionName, cribType.Value) : optionName;
        }
        /// <summary>
        /// Reload the settings from the registry
        /// </summary>
        public void Reload()
        {
            foreach (ApplicationSettingsBase setting in _monitoredSettings)
            {
                // The handler is detached during the reload so values loaded from the store are
                // not recorded as user changes, then reattached.
                setting.PropertyChanged -= settings_PropertyChanged;
                setting.Reload();
                setting.PropertyChanged += settings_PropertyChanged;
            }
        }

        /// <summary>
        /// Check if the change that as requested requires an application restart
        /// </summary>
        public bool RequireRestart
        {
            get { return ATRSettingsProvider.RequireRestart; }
            set { ATRSettingsProvider.RequireRestart = value; }
        }

        /// <summary>
        /// Gets all the settings that are able to sync
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ApplicationSettingsBase> GetMonitoredSettings()
        {
            return _monitoredSettings;
        }



        /// <summary>
        /// Assign the settings to the customer provider and keep track of any changes
        /// </summary>
        /// <param name="settings">Settings that are to be tracked</param>
        public void AssignProvider(ApplicationSettingsBase settings)
        {
            AssignProvider(settings, _provider);

            // Each settings object is added once; repeat calls still reassign the provider but do
            // not reload or double-subscribe.
            if (!_monitoredSettings.Contains(settings))
            {
                _monitoredSettings.Add(settings);
                // Removing before adding keeps exactly one subscription even if the handler was
                // attached elsewhere.
                settings.PropertyChanged -= settings_PropertyChanged;
                settings.Reload();
                settings.PropertyChanged += settings_PropertyChanged;
            }

            // Child settings of a composite are registered the same way so their changes are
            // tracked and saved with the parent.
            if (settings is ICompositeSettings)
                foreach (var machineSettings in (settings as ICompositeSettings).CompositeSettings)
                {
                    var machineSetting = machineSettings.Value as ApplicationSettingsBase;
                    if (machineSetting != null)
                    {
                        AssignProvider(machineSetting, _provider);

                        if (!_monitoredSettings.Contains(machineSetting))
                        {
                            _monitoredSettings.Add(machineSetting);
                            machineSetting.PropertyChanged -= settings_PropertyChanged;
                            machineSetting.Reload();
                            machineSetting.PropertyChanged += settings_PropertyChanged;
                        }
                    }
                }
        }



        /// <summary>
        /// Watch for changes
        /// </summary>
        /// <param name="sender">Sender of the change</param>
        /// <param name="e">Property that changed</param>
        internal void settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // special case the site filtering
            if (string.Equals(e.PropertyName, "SiteFiltering"))
            {
                // if no connection don't adjust site filting
                if (!ATRLiteManager.Connected) return;

                // With site filtering enabled globally, changes to this property are not recorded
                // as option changes.
                if (GlobalSettingsCache.EnableSiteFiltering)
                {
                    return;
                }
            }

            ApplicationSettingsBase settings = sender as ApplicationSettingsBase;

            ISettingsHelper setting = settings as ISettingsHelper;

            if (setting != null && setting.IsBrowsable(e.PropertyName))
            {
                int? cribType = setting.GetCribType();

                string KeyName = GetKeyName(e.PropertyName, cribType);

                bool isDefault;

                int crib = GetCrib(settings, out isDefault);

                // One change row per key and crib is enough; an existing row means other apps are
                // already told to reload this option.
                if (OptionChange.Count("KEYNAME = {0} AND CRIB = {1}", KeyName, crib) == 0)
                {
                    OptionChange change = OptionChange.Create();
                    change.KeyName = KeyName;
                    change.Crib = crib;
                    change.Save();
                }
            }
        }

        /// <summary>
        /// Assigns the custom provider in a consistent way to all settings
        /// </summary>
        /// <param name="settings">Settings to sync</param>
        /// <param name="provider">Provider to assign to all appropriate section</param>
        private void AssignProvider(ApplicationSettingsBase settings, SettingsProvider provider)
        {
            settings.Providers.Clear();
            settings.Providers.Add(provider);
            foreach (SettingsProperty property in settings.Properties)
                property.Provider = provider;
            // The owning assembly is stored once so the provider can resolve settings per
            // assembly; an existing entry is kept.
            if (!settings.Context.ContainsKey(SettingsAssemblyKeyName))
                settings.Context.Add(SettingsAssemblyKeyName, settings.GetType().Assembly);
            // Mono's ApplicationSettingsBase leaves the context's SettingsKey (a crib's number) empty
            // (and null where .NET has an empty key)
            settings.Context["SettingsKey"] = settings.SettingsKey ?? string.Empty;
        }


        /// <summary>
        /// This uses the machine settings as the output from GetCribSettings is wrong
        /// </summary>
        private static void GetLoadedAssemblySettings()
        {
            ATRSettingsProvider tempProviderAttr = new ATRSettingsProvider();
            List<ApplicationSettingsBase> tempMonitored = new List<ApplicationSettingsBase>();
            Settings settings = Settings.Default;
            Global.AssignProvider(settings);
            List<int> cribsFound = new List<int>();
            if (settings.MyCribs != null)
            {
                // add each crib as a separate monitored setting
                foreach (var myCrib in settings.MyCribs)
                {
                    int crib = -1;
                    // Entries that are not integers are ignored; each valid crib gets its own
                    // monitored settings object.
                    if (int.TryParse(myCrib, out crib))
                    {
                        cribsFound.Add(crib);
                        var cribSettings = settings.GetCribSettings(crib, null);
                        Global.AssignProvider(cribSettings);
                    }
                }
            }

            Global.AssignProvider(VelneTor.SyncSettings.Default);
            List<Assembly> assemblies = new List<Assembly>();
            assemblies.AddRange(CribMachinePair.GetListFromSettings().Select(c => { return c.MachineType.Assembly; }));
            foreach (Assembly assembly in assemblies)
            {
                if (assembly == null) continue;
                Type[] types = null;
                try
                {
                    // An assembly whose types cannot be loaded is skipped so one bad hardware
                    // assembly does not stop the rest.
                    types = assembly.GetTypes();
                }
                catch
                {
                    // skip assemblies whose types cannot be loaded
                    continue;
                }
                foreach (Type type in types)
                    if (type.IsSubclassOf(typeof(ApplicationSettingsBase)) && type != typeof(ATRLiteOptions))
                    {
                        try
                        {
                            ApplicationSettingsBase newSettings = Activator.CreateInstance(type) as ApplicationSettingsBase;
                            if (newSettings == null) continue;
                            // A settings type is bound once per crib that uses a machine from this
                            // assembly, giving each crib its own instance.
                            foreach (CribMachinePair c in CribMachinePair.GetListFromSettings().Where(c => { return c.MachineType.Assembly == assembly; }))
                            {
                                if (newSettings is ICompositeSettings)
                                {
                                    foreach (var settInfo in (newSettings as ICompositeSettings).CompositeSettings)
                                    {
                                        Global.AssignProvider(settInfo.Value.GetCribSettings(c.Crib, c.MachineType));
                                    }
                                }
                                else if (newSettings is ISettingsHelper)
                                {
                                    newSettings = ((ISettingsHelper)newSettings).GetCribSettings(c.Crib, c.MachineType);
                                    Global.AssignProvider(newSettings);
                                }
                                if (newSettings is ITagReaderSetting)
                                {
                                    // scan the assembly for other machine settings that read thru the machine re-reader needs
                                    // look at all classes in the chain in case of inherited settings
                                    for (Type tagReader = Type.GetType(((ITagReaderSetting)newSettings).TagReader, true, true); tagReader != null; tagReader = tagReader.BaseType)
                                        foreach (Type trAssembly in tagReader.Assembly.GetTypes())
                                            if (trAssembly.IsSubclassOf(typeof(ApplicationSettingsBase)) && trAssembly != typeof(ATRLiteOptions))
                                            {
                                                ApplicationSettingsBase trSettings = Activator.CreateInstance(trAssembly) as ApplicationSettingsBase;
                                                if (trSettings is ISettingsHelper)
                                                {
                                                    trSettings = ((ISettingsHelper)trSettings).GetDefaultSettings(null);
                                                    Global.AssignProvider(trSettings);
                                                }
                                            }
                                }
                            }
                        }
                        catch { }
                    }
            }
            LogAllSettings();
        }

        public static void LogAllSettings()
        {
            // Settings are logged from the same store the constructor chooses: the INI file when
            // present, otherwise the local settings table.
            if (File.Exists(AtrIniSettingsProvider.IniFileName))
            {
                List<string> lines = new List<string>();
                var vals = AtrIniSettingsProvider.GetAllSettingsFromFile(ref lines);
                ATRLiteManager.Logger.Info("Writing all non-default local settings:");
                foreach (KeyValuePair<string, string> valPair in vals)
                {
                    ATRLiteManager.Logger.Info($"{valPair.Key} : {valPair.Value}");
                }
            }
            else
            {
                var list = LocalSettings.GetAll();
                ATRLiteManager.Logger.Info("Writing all non-default local settings:");
                foreach (LocalSettings setting in list)
                    ATRLiteManager.Logger.Info($"{setting.ToString()}");
            }
            ATRLiteManager.Logger.Info("Writing all application settings:");
            foreach (string key in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
                ATRLiteManager.Logger.Info($"AppSetting: {key} : {System.Configuration.ConfigurationManager.AppSettings[key]}");
        }

        private static List<string> _skipList = null;

        public static bool Skip(string assemblyPathName)
        {
            // Matching is by substring of the full path, so an entry such as "Update" skips any
            // path containing that text.
            foreach (string skip in GetSkippedAssemblyList())
                if (assemblyPathName.Contains(skip))
                    return true;

            // In drawer mode only the drawer hardware assembly is loaded; every other assembly not
            // already skipped is skipped here.
            if (Settings.Default.EDrawer && !assemblyPathName.Contains("EDrawerHardware"))
                return true;

            return false;
        }

        public static List<string> GetSkippedAssemblyList()
        {
            // The list is built once and cached, so a later change to the EDrawer setting does not
            // alter it until restart.
            if (_skipList == null)
            {
                _skipList = new List<string>();
                _skipList.Add("ATRLiteBOL");
                _skipList.Add("ATRLiteControls");
                _skipList.Add("ATRLiteData");
                _skipList.Add("Cassia");
                _skipList.Add("CMBOL");
                _skipList.Add("CMDATA");
                _skipList.Add("CMDiagnostics");
                _skipList.Add("CMUtil");
                _skipList.Add("CPPNativeProxy");
                _skipList.Add("Csla");
                _skipList.Add("log4net");
                _skipList.Add("Microsoft");
                _skipList.Add("ORMapper");
                _skipList.Add("DevExpress");
                _skipList.Add("Update");
                _skipList.Add("HIDSharp");
                _skipList.Add("NewtonSoft");
                _skipList.Add("LandaLix.NETClient");

                if (!Settings.Default.EDrawer)
                {
                    _skipList.Add("EDrawerHardware");
                }
            }

            return _skipList;
        }

        /// <summary>
        /// Checks if the user allows column personalization
        /// </summary>
        /// <returns>True if they can edit their column layouts</returns>
        public static bool LockDownColumnLayouts()
        {
            // Despite the name, true means layouts are locked. They are locked only when
            // restriction is on and the current employee is missing or lacks option rights
            // (AllowOptions not 1).
            if (Settings.Default.RestrictColumnLayout)
            {
                Employee emp = ATRLiteManager.Global.FetchCurrentEmployee();
                if (emp != null &&
                    emp.AllowOptions.GetValueOrDefault() == 1) return false;
                else
                    return true;
            }
            else
                return false;
        }
    }
}
