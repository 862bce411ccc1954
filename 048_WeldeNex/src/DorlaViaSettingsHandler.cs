/*
 * Answers per-reader setting queries from configuration cached by a DataStore, which the
 * constructor creates and which fetches at once. GetSettingValue looks the reader up by id, then
 * maps the requested property name, compared without case, to a field of that reader or of its
 * antenna entries. ReaderType is answered first with a fixed type string for every reader, known
 * or not. Unmapped names, and reader ids with no cached entry, fall back to parsing the caller's
 * default text into the requested type.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace WeldeNex
{
    public class DorlaViaSettingsHandler : LPRManagement.IProvideReaderSettings, LPRManagement.IProvideServiceSettings
    {
        private DataStore _dataStore;

        public DorlaViaSettingsHandler()
        {
            _dataStore = new DataStore();
        }

        public IEnumerable<string> GetReaderIds()
        {
            return _dataStore.DeviceIds;
        }

        public object GetSettingValue(string readerId, Type propertyType, string propertyName, string defaultValue)
        {
            Models.GatewayConfigResponse.Results.ReaderSettings setting = _dataStore.GetReaderSetting(readerId);

            // Not scoped per reader, so they get a special handling :)
            if (IsProperty(propertyName, "ReaderType"))
            {
                return "ImpinjRFIDReader.Revolution44, ImpinjRFIDReader, Version=1.0.122.122, Culture=neutral, PublicKeyToken=null";
            }
            
            // Unknown reader ids reach this point only after ReaderType, so every other property
            // gets the parsed default.
            if (setting == null)
                return GetSettingValue(defaultValue, propertyType);

            if (IsProperty(propertyName, "ReaderName"))
            {
                return setting.Name;
            }
            else if (IsProperty(propertyName, "RecordPerAntenna"))
            {
                // True when the reader lists at least one antenna; a null or empty list gives
                // false.
                return setting.Antennas != null && setting.Antennas.Length > 0;
            }
            else if (IsProperty(propertyName, "RecordingInterval") ||
                IsProperty(propertyName, "RevisionInterval"))
            {
                // Both property names map to the same ReportingInterval value, returned as an int.
                return setting.ReportingInterval;
            }
            else if (IsProperty(propertyName, "Antenna1Name"))
            {
                if (setting.Antennas == null)
                    return string.Empty;

                // A null Antennas array gives an empty string, but a list with no port 1 entry
                // gives null from FirstOrDefault.
                return setting.Antennas.Where(r => r.AntennaPort == 1).Select(r => r.Name).FirstOrDefault();
            }
            else if (IsProperty(propertyName, "Antenna2Name"))
            {
                if (setting.Antennas == null)
                    return string.Empty;

                return setting.Antennas.Where(r => r.AntennaPort == 2).Select(r => r.Name).FirstOrDefault();
            }
            else if (IsProperty(propertyName, "Antenna3Name"))
            {
                if (setting.Antennas == null)
                    return string.Empty;

                return setting.Antennas.Where(r => r.AntennaPort == 3).Select(r => r.Name).FirstOrDefault();
            }
            else if (IsProperty(propertyName, "Antenna4Name"))
            {
                if (setting.Antennas == null)
                    return string.Empty;

                return setting.Antennas.Where(r => r.AntennaPort == 4).Select(r => r.Name).FirstOrDefault();
            }
            else if (IsProperty(propertyName, "Tx1"))
            {
                // A null Antennas array gives 32.5, but a list with no port 1 entry gives 0.0 from
                // FirstOrDefault.
                return setting.Antennas != null ?
                    setting.Antennas.Where(r => r.AntennaPort == 1).Select(r => r.AntennaPower).FirstOrDefault() :
                    32.5;
            }
            else if (IsProperty(propertyName, "Tx2"))
            {
                return setting.Antennas != null ?
                    setting.Antennas.Where(r => r.AntennaPort == 2).Select(r => r.AntennaPower).FirstOrDefault() :
                    32.5;
            }
            else if (IsProperty(propertyName, "Tx3"))
            {
                return setting.Antennas != null ?
                    setting.Antennas.Where(r => r.AntennaPort == 3).Select(r => r.AntennaPower).FirstOrDefault() :
                    32.5;
            }
            else if (IsProperty(propertyName, "Tx4"))
            {
                return setting.Antennas != null ?
                    setting.Antennas.Where(r => r.AntennaPort == 4).Select(r => r.AntennaPower).FirstOrDefault() :
                    32.5;
            }

            return GetSettingValue(defaultValue, propertyType);
        }

        /// <summary>
        /// Invariant culture with case ignored, so "tx1" matches "Tx1"; two nulls also count as
        /// equal.
        /// </summary>
        private bool IsProperty(string p1, string p2)
        {
            return string.Equals(p1, p2, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Parses the default text by target type. A string is returned as is, and bool and double
        /// are parsed. Every other type goes through int.Parse, so a long request with "5" gets a
        /// boxed int 5. Parse failures throw to the caller.
        /// </summary>
        private static object GetSettingValue(string val, System.Type settingType)
        {
            if (settingType == typeof(string))
            {
                return val;
            }
            else if (settingType == typeof(bool))
            {
                return bool.Parse(val);
            }
            else if (settingType == typeof(double))
            {
                return double.Parse(val);
            }
            return int.Parse(val);
        }

        public void SetSettingsForIp(string readerId, SettingsPropertyValueCollection collection)
        {
        }
    }
}
