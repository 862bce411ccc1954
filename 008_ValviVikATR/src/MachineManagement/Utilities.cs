using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.MachineManagement
{
    /// <summary>
    /// Crib bin parsing and the choices machine settings offer.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Given an assembly's full path, says whether the plug-in scan leaves it unloaded.
        /// </summary>
        public static Func<string, bool> Skip { get; set; }

        /// <summary>
        /// The crib of a crib bin "crib-bin" (e.g. "01-03" is crib 1).
        /// </summary>
        public static int CribOf(string cribBin)
        {
            int dash = cribBin.IndexOf('-');
            return int.Parse(dash < 0 ? cribBin : cribBin.Substring(0, dash));
        }

        /// <summary>
        /// The bin part of a crib bin, after the first dash.
        /// </summary>
        public static string BinOf(string cribBin)
        {
            int dash = cribBin.IndexOf('-');
            return dash < 0 ? cribBin : cribBin.Substring(dash + 1);
        }

        public static IEnumerable<SettingChoice> GetAvailableComPorts()
        {
            return SerialPort.GetPortNames().OrderBy(p => p)
                .Select(p => new SettingChoice { Value = p, ValueDisplay = p }).ToList();
        }

        /// <summary>
        /// The relay protocols a magnetic lock speaks (as the lock driver parses them).
        /// </summary>
        public static IEnumerable<SettingChoice> GetMagneticRelayProtocolChoices()
        {
            return new[] { "Pencom", "NCD" }.Select(p => new SettingChoice { Value = p, ValueDisplay = p }).ToList();
        }

        /// <summary>
        /// The reader plug-ins beside the program: display the friendly name, store the
        /// assembly-qualified type name that InstantiateRfidReader takes.
        /// </summary>
        public static IEnumerable<SettingChoice> GetAvailableTagReaders()
        {
            return FindPluginTypes(typeof(IRFIDTagReader))
                .Select(t => new SettingChoice
                {
                    ValueDisplay = ((FriendlyNameAttribute)t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)[0]).Name,
                    Value = t.AssemblyQualifiedName
                }).ToList();
        }

        /// <summary>
        /// Public classes marked [FriendlyName] that implement the contract, from the assemblies
        /// in the program's folder.
        /// </summary>
        internal static IEnumerable<Type> FindPluginTypes(Type contract)
        {
            var found = new List<Type>();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            var files = Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe"));
            foreach (string file in files)
            {
                if (Skip != null && Skip(file))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                found.AddRange(types.Where(t => t.IsClass && !t.IsAbstract && contract.IsAssignableFrom(t)
                    && t.IsDefined(typeof(FriendlyNameAttribute), false)));
            }
            return found;
        }
    }
}
