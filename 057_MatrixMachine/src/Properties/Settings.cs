/*
 * FlipTop settings with one default instance and a cache of per-crib instances. Each crib's
 * instance is built with the crib number as its settings key, so a settings provider can keep
 * separate values for each crib. The cache is static and locked, so every caller gets the same
 * object for a given crib.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace MatrixMachine.Properties
{
    /// <summary>
    /// The FlipTop settings, one set per crib (keyed by the crib number): the controller's address and port
    /// ("Debug" for no controller) and the least time between two commands in ms (0 for none).
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());
        /// <summary>
        /// Created on first request and kept for the life of the process.
        /// </summary>
        private static readonly Dictionary<int, Settings> cribSettings = new Dictionary<int, Settings>();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public Settings()
        {
        }

        /// <summary>
        /// The base constructor takes the crib number as text for the settings key: crib 7 gives
        /// "7".
        /// </summary>
        private Settings(int crib) : base(crib.ToString())
        {
        }

        /// <summary>
        /// An instance method, but it reads the static cache, so it returns the same object
        /// whichever instance it is called on.
        /// </summary>
        public ApplicationSettingsBase GetCribSettings(int crib, Type machineType)
        {
            lock (cribSettings)
            {
                Settings settings;
                if (!cribSettings.TryGetValue(crib, out settings))
                    cribSettings.Add(crib, settings = new Settings(crib));
                return settings;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string ControllerIP
        {
            get { return (string)this["ControllerIP"]; }
            set { this["ControllerIP"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("8001")]
        public int ControllerPort
        {
            get { return (int)this["ControllerPort"]; }
            set { this["ControllerPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int CommandDelay
        {
            get { return (int)this["CommandDelay"]; }
            set { this["CommandDelay"] = value; }
        }
    }
}
