/*
 * Connects an LPR tag-reading service to the database through business objects: it lists the
 * active TCP/IP readers for a host, loads and stores per-reader settings, reports reader health,
 * decides which tags are worth recording, and writes last-seen history records and direction
 * notations. HandleTag caches each tag's RFID number, or null, in a lock-guarded dictionary, and
 * UpdateHistory later reads that cache to insert a history record. ReviseHistory then updates that
 * record on later sightings. Initialize must run first, because it sets the application role, logs
 * in, initializes the database and starts the timer that flushes null cache entries.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using System.Collections.Specialized;
using Csla.WORMapper.Util;
using Csla.Core;
using ValviVik.CribMaster.BOL;
using LPRManagement;

namespace LPRManagement
{
    public class CribMasterLPRProvider : IProvideReaderSettings, IProvideServiceSettings, ILprTagHandler, ILprTagDirectionHandler
    {
        /// <summary>
        /// Host identifier used as the HostID filter for reader routings and as the HOSTNAME of the
        /// status row.
        /// </summary>
        private string _hostName;
        /// <summary>
        /// The chained parameterless constructor creates the cache and sets the host from
        /// LPRManager, and that host is then replaced by the given name.
        /// </summary>
        public CribMasterLPRProvider(string hostName)
            : this()
        {
            _hostName = hostName;
        }
        /// <summary>
        /// Guards _rfidNos, which HandleTag, UpdateHistory and the thread-pool timer callback all
        /// touch.
        /// </summary>
        private object _rfidNosSyncObject = new object();
        #region IProvideReaderSettings Members
        public CribMasterLPRProvider()
        {
            _hostName = LPRManager.HostName;
            _rfidNos = new Dictionary<string, int?>();
        }

        /// <summary>
        /// Created in Initialize and stays null until then; holding it in a field keeps the timer
        /// referenced so it keeps firing.
        /// </summary>
        private System.Threading.Timer _nullFlushtimer;
        /// <summary>
        /// Maps a tag number to its RFIDNo; a null value means the tag was looked up and judged not
        /// worth recording, so HandleTag answers false without another query.
        /// </summary>
        private System.Collections.Generic.Dictionary<string,int?> _rfidNos;

        /// <summary>
        /// Removes only the null entries, so those tags are queried again on their next sighting,
        /// while resolved RFID numbers stay cached. Keys are copied first because removing from a
        /// Dictionary while enumerating it throws.
        /// </summary>
        static void NullRfidFlushTimer(object state)
        {
            CribMasterLPRProvider provider = state as CribMasterLPRProvider;
            if (provider != null)
            {
                lock (provider._rfidNosSyncObject)
                {
                    List<string> keys = new List<string>(provider._rfidNos.Keys);
                    foreach (string key in keys)
                    {
                        if (!provider._rfidNos[key].HasValue)
                        {
                            provider._rfidNos.Remove(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when a routing row exists and is flagged inactive; an unknown reader
        /// ID counts as active.
        /// </summary>
        public bool IsRogueReaderActive(string readerId)
        {
            var device = DeviceRouting.Get(readerId);
            if (device != null && device.DeviceInactive.GetValueOrDefault(false))
                return false;
            return true;
        }

        /// <summary>
        /// Marks each active reader 1 or 0 by its live state and saves the list, then writes one
        /// host-level LPR status: 0 with no readers, 1 when any reader is down, 2 when all are up.
        /// With 3 readers and 2 ok, 3 &gt; 2 gives 1.
        /// </summary>
        public void HealthCheckReport()
        {
            var readers = DeviceRouting.GetList("HostID = {0} AND (DeviceInactive = 0 OR DeviceInactive IS NULL) AND DEVICETYPE = {1}", "DeviceID", _hostName, DeviceRouting.DeviceTypes.TcpIp);
            int activeReaders = 0;
            if (readers.Count > 0)
            {
                foreach (var reader in readers)
                {
                    bool isReaderOk = LPRManager.Global.IsReaderOk(reader.DeviceID);
                    activeReaders += isReaderOk ? 1 : 0;
                    reader.Status = (byte?)(isReaderOk ? 1 : 0);
                }
                // The result of Save is assigned back so the count used below comes from the saved
                // list.
                readers = readers.Save();
            }

            // Reuses the host's existing LPR status row, or creates one with the host and type
            // filled in.
            var status = DeviceStatus.GetFirst("HOSTNAME = {0} AND DEVICETYPE = 'LPR'", "HOSTNAME", _hostName);
            if (status == null)
            {
                status = DeviceStatus.Create();
                status.HostName = _hostName;
                status.DeviceType = "LPR";
            }

            status.Status = (byte)(readers.Count == 0 ? 0 : readers.Count > activeReaders ? 1 : 2);
            status.LastCheckIn = GetCurrentServerTime();
            status = status.Save();
        }

        public DateTime GetCurrentServerTime()
        {
            return DateTimeHelper.CurrentTime;
        }

        /// <summary>
        /// An iterator, so the query runs only when the caller enumerates the result.
        /// </summary>
        public IEnumerable<string> GetReaderIds()
        {
            string hostName = _hostName;
            foreach (var device in
            DeviceRouting.GetReadOnlyList
                ("HostID = {0} AND (DeviceInactive = 0 OR DeviceInactive IS NULL) AND DEVICETYPE = {1}",
                "DeviceID",
                hostName,
                DeviceRouting.DeviceTypes.TcpIp))

                yield return device.DeviceID;
        }

        /// <summary>
        /// Looks the setting up by property name and reader ID; when no row exists, the provider
        /// default derived from defaultValue is returned.
        /// </summary>
        public object GetSettingValue(string readerId, Type propertyType, string propertyName, string defaultValue)
        {
            var key = ConstructSettingsDBKey(readerId, propertyName);
            var setting = DeviceSettings.GetFirst("KEYNAME = {0} AND DEVICEID = {1}", String.Empty, key, readerId);
            if (setting != null)
                return GetSettingValue(setting, propertyType);
            return ReaderSpecificSettingsProvider.GetDefaultValue(propertyType, defaultValue);
        }

        /// <summary>
        /// The key is the property name alone; rows are told apart per reader by the DEVICEID
        /// column in the queries.
        /// </summary>
        private static string ConstructSettingsDBKey(string ipAddress, string propertyName)
        {
            return propertyName;
        }

        /// <summary>
        /// Strings come from the String column. A Boolean is true only when Int is exactly 1, so a
        /// null or any other number gives false. Every other type returns the nullable Int, which
        /// may be null.
        /// </summary>
        private static object GetSettingValue(DeviceSettings setting, Type settingType)
        {
            if (settingType == typeof(String))
                return setting.String;
            if (settingType == typeof(Boolean))
            {
                if (setting.Int.HasValue && setting.Int.Value == 1)
                    return true;
                return false;
            }

            return setting.Int;
        }

        /// <summary>
        /// The role and login come before database initialization; a failed initialization is
        /// logged and returns false, but the flush timer is still started.
        /// </summary>
        public bool Initialize()
        {
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.ApplicationServer;

            bool success = true;
            AdminPrincipal.LoginCurrentWindowsUser();
            try
            {
                GlobalSettings.ForceDatabaseInitialization();
            }
            catch (Exception ex)
            {
                success = false;
                LPRManager.Logger.Error("Failed to load datasource: " + ex.Message, ex);
            }

            // NullRfidFlushInterval is in minutes and serves as both the first delay and the
            // repeat period.
            var timeout = TimeSpan.FromMinutes(GeneralOptions.Default.NullRfidFlushInterval);
            _nullFlushtimer = new System.Threading.Timer(NullRfidFlushTimer, this, timeout, timeout);
            return success;
        }

        /// <summary>
        /// A LastHistoryNo of 0 means no history record exists yet for this sighting, so a new one
        /// is inserted instead.
        /// </summary>
        public void ReviseHistory(TagSeenInstance instance)
        {
            var rfidHistoryNo = instance.LastHistoryNo;
            if (rfidHistoryNo == 0)
            {
                UpdateHistory(instance);
                return;
            }
            LPRManager.Logger.InfoFormat("About to revise tag {0} on reader {1}", instance.TagNumber, string.IsNullOrEmpty(instance.ReaderName) ? instance.IpAddress : instance.ReaderName);

            var rh = RFIDLastSeenHistory.Get(rfidHistoryNo);
            ReviseHistory(instance, rh);
        }

        /// <summary>
        /// A missing record or a failed save is only logged, so the caller never sees an exception
        /// from this step.
        /// </summary>
        private void ReviseHistory(TagSeenInstance instance, RFIDLastSeenHistory rh)
        {
            if (rh != null)
            {
                rh.RFIDDateLastSeen = instance.LastSeen;
                try
                {
                    rh = rh.Save();
                }
                catch (Exception ex)
                {
                    LPRManager.Logger.Error(string.Format("Unable to revise LastSeenHistory record for tag {0}", instance.TagNumber), ex);
                }
            }
            else
            {
                //This is very bad!
                LPRManager.Logger.Error(string.Format("Unable to revise LastSeenHistory record for tag {0} because no record seems to exist!", instance.TagNumber));
            }
        }

        /// <summary>
        /// Inserts a new last-seen record only for tags that HandleTag resolved to an RFIDNo; a
        /// missing or null cache entry reads as 0 and is only logged.
        /// </summary>
        public void UpdateHistory(TagSeenInstance instance)
        {
            LPRManager.Logger.InfoFormat("About to update tag {0} on reader {1}", instance.TagNumber, string.IsNullOrEmpty(instance.ReaderName) ? instance.IpAddress : instance.ReaderName);
            var RFIDNo = 0;
            lock (_rfidNosSyncObject)
            {
                if (_rfidNos.ContainsKey(instance.TagNumber))
                {
                    RFIDNo = _rfidNos[instance.TagNumber] ?? 0;
                }
            }

            if (RFIDNo != 0)
            {
                var settings = LPRManager.Global.ReaderSettings[instance.ReaderName];
                var recordPerAntenna = settings.RecordPerAntenna;
                var RFIDReaderName = string.Empty;
                // The antenna name is appended to the reader name. For example, reader "Dock" on
                // antenna 2 with Antenna2Name "North" gives "Dock North". Antenna 5, or an empty
                // configured name, falls back to the number, giving "Dock 5".
                if (recordPerAntenna)
                {
                    string antennaName = instance.AntennaNumber.ToString();
                    switch (instance.AntennaNumber)
                    {
                        case 1:
                            antennaName = settings.Antenna1Name;
                            break;
                        case 2:
                            antennaName = settings.Antenna2Name;
                            break;
                        case 3:
                            antennaName = settings.Antenna3Name;
                            break;
                        case 4:
                            antennaName = settings.Antenna4Name;
                            break;
                    }
                    if (string.IsNullOrEmpty(antennaName))
                        antennaName = instance.AntennaNumber.ToString();
                    RFIDReaderName = string.Format("{0} {1}", instance.ReaderName, antennaName);
                }
                else
                {
                    RFIDReaderName = instance.ReaderName;
                }

                var currentTime = DateTimeHelper.CurrentTime;
                var recordingInterval = settings.RecordingInterval;
                var revisionInterval = settings.RevisionInterval;

                LPRManager.Logger.InfoFormat("We're going to insert a new LastSeenHistory record for tag {0}", instance.TagNumber);
                var rh = RFIDLastSeenHistory.Create();
                rh.RFIDNo = RFIDNo;
                rh.RFIDDateLastSeen = instance.LastSeen;
                rh.RFIDDateFirstSeen = instance.FirstSeen;
                rh.RFIDReaderName = RFIDReaderName;

                try
                {
                    rh = rh.Save();
                    // Stores the new record number on the instance so later sightings go through
                    // ReviseHistory and update this row instead of inserting another.
                    LPRManager.Global.SetLastHistoryNo(instance, rh.RFIDLastSeenHistoryNo);
                }
                catch (Exception ex)
                {
                    LPRManager.Logger.Error(string.Format("Unable to save LastSeenHistory record for tag {0}", instance.TagNumber), ex);
                }
            }
            else
            {
                LPRManager.Logger.Error(string.Format("ERROR!: We have lost our RFIDNo for tag {0}, for some reason", instance.TagNumber));
            }
        }

        /// <summary>
        /// Casts PropertyValue to the matching type; any type other than String or Boolean is
        /// treated as int, so a value of another type makes the cast throw.
        /// </summary>
        private static void SetSettingValue(SettingsPropertyValue setting, DeviceSettings dbSetting, Type settingType)
        {
            if (settingType == typeof(String))
                dbSetting.String = (string)(setting.PropertyValue);
            else if (settingType == typeof(Boolean))
            {
                if ((bool)setting.PropertyValue)
                    dbSetting.Int = 1;
                else
                    dbSetting.Int = 0;
            }
            else
            {
                var value = (int)setting.PropertyValue;
                dbSetting.Int = value;
            }
        }

        /// <summary>
        /// Creates any new routings first, then updates settings rows in memory: values equal to
        /// the default are deleted and others are created or changed. Every row is saved at the
        /// end.
        /// </summary>
        public void SetSettingsForIp(string readerId, SettingsPropertyValueCollection collection)
        {
            string hostId = readerId;
            var settings = DeviceSettings.GetEditableRootList("DEVICEID = {0}", String.Empty, hostId);
            // When reader IPs are part of the update, a routing row is first made for the host
            // itself as an application server, once only.
            if (collection.OfType<SettingsPropertyValue>().Any(sp => string.Equals(sp.Property.Name, "ReaderIps")))
            {
                if (DeviceRouting.Get(hostId) == null)
                {
                    var serverRouting = DeviceRouting.Create();
                    serverRouting.DeviceID = hostId;
                    serverRouting.HostID = hostId;
                    serverRouting.HostPortNumber = 0;
                    serverRouting.DeviceType = (byte)DeviceRouting.DeviceTypes.ApplicationServer;
                    serverRouting.Save();
                }
            }

            foreach (SettingsPropertyValue setting in collection)
            {
                if (string.Equals(setting.Property.Name, "ReaderIps"))
                {
                    var connectedIps = setting.PropertyValue as StringCollection;
                    var deviceRoutings = DeviceRouting.GetReadOnlyList(@"HOSTID = {0}", "", hostId);
                    // Only IPs with no routing under this host are added; routings missing from
                    // the new list are left in place.
                    var newReaderIps = connectedIps.OfType<string>().Where(i => !deviceRoutings.Any(d => d.DeviceID == i));
                    foreach (var i in newReaderIps)
                    {
                        var device = DeviceRouting.Create();
                        device.DeviceID = i;
                        device.HostID = hostId;
                        device.HostPortNumber = 0;
                        device.DeviceType = (byte)DeviceRouting.DeviceTypes.TcpIp;
                        device.Save();
                    }
                }
                else
                {
                    // Check to see if we have this setting
                    var keyName = ConstructSettingsDBKey(hostId, setting.Property.Name);
                    // SingleOrDefault throws if more than one row with this key exists for the
                    // device.
                    var dbSetting = settings.Where(a => a.KeyName.Equals(keyName)).SingleOrDefault();
                    var propType = setting.Property.PropertyType;
                    object defaultValue;
                    // Bool and int defaults are parsed from their string form so they compare by
                    // value against the typed PropertyValue.
                    if (propType == typeof(bool))
                        defaultValue = bool.Parse((string)setting.Property.DefaultValue);
                    else if (propType == typeof(int))
                        defaultValue = int.Parse((string)setting.Property.DefaultValue);
                    else
                        defaultValue = setting.Property.DefaultValue;

                    // Check to see if the new setting is the same as the default
                    if (ReaderSpecificSettingsProvider.ValuesAreEqual(setting.PropertyValue, defaultValue, propType))
                    {
                        // Then we don't really need it anymore
                        if (dbSetting != null)
                            dbSetting.Delete();
                    }
                    else
                    {
                        // A new row is added to the list so the save loop below persists it along
                        // with the changed rows.
                        if (dbSetting == null)
                        {
                            dbSetting = DeviceSettings.Create();
                            dbSetting.DeviceID = hostId;
                            dbSetting.KeyName = keyName;
                            settings.Add(dbSetting);
                        }

                        SetSettingValue(setting, dbSetting, setting.Property.PropertyType);
                    }
                }
            }

            // Saving item by item means one failing row is logged without stopping the rest, and
            // deletions marked above are persisted here too.
            for (int i = 0; i < settings.Count; i++)
            {
                try
                {
                    settings.SaveItem(i);
                }
                catch (Exception ex)
                {
                    LPRManager.Logger.Error(string.Format("Unable to save device settings for reader : {0}", settings[i].DeviceID), ex);
                }
            }
        }

        #endregion

        #region LPR

        /// <summary>
        /// Always true, so callers track each sighting's history number for ReviseHistory.
        /// </summary>
        public bool CareAboutLastHistoryNo { get { return true; } }

        /// <summary>
        /// Returns whether the tag should be recorded. A cached answer is reused; otherwise the
        /// database lookup result is cached under the lock, including a null for tags that are not
        /// recorded.
        /// </summary>
        public bool HandleTag(string readerId, string tag)
        {
            lock (_rfidNosSyncObject)
            {
                int? rfidNo = null;
                if (_rfidNos.ContainsKey(tag))
                {
                    rfidNo = _rfidNos[tag];
                }
                else
                {
                    // A reader with no loaded settings records neither employee tags nor all tag
                    // types.
                    var recordEmployees = LPRManager.Global.ReaderSettings.ContainsKey(readerId) ? LPRManager.Global.ReaderSettings[readerId].RecordEmployee : false;
                    var recordTags = LPRManager.Global.ReaderSettings.ContainsKey(readerId) ? LPRManager.Global.ReaderSettings[readerId].RecordAllTagTypes : false;

                    LPRManager.Logger.InfoFormat("NEW TAG!: {0}", tag);
                    RFID rfid = null;
                    try
                    {
                        // A failed lookup is logged and leaves rfid null, so the tag is cached as
                        // not recorded until the flush timer clears it.
                        rfid = RFID.GetFirst("RFID = {0}", "", tag);
                    }
                    catch (Exception ex)
                    {
                        LPRManager.Logger.Error("Unable to fetch RFID record!", ex);
                    }
                    // A tag with a SerialID is always recorded. One with no EmployeeID is recorded
                    // when RecordAllTagTypes is set, and an employee tag is recorded only when
                    // RecordEmployee is set. For example, EmployeeID "E1" with no SerialID and
                    // RecordEmployee off leaves rfidNo null.
                    if (rfid != null && ((recordTags && string.IsNullOrEmpty(rfid.EmployeeID)) || (!string.IsNullOrEmpty(rfid.SerialID) || (recordEmployees && !string.IsNullOrEmpty(rfid.EmployeeID)))))
                        rfidNo = rfid.RFIDNo;

                    _rfidNos[tag] = rfidNo;
                }
                return rfidNo.HasValue;
            }
        }
        #endregion

        public void HandleTagDirection(RFIDTagDirection tagDirection, int LastSeenHistoryNo)
        {
            // The direction message is preferred, and the location's text is used when the message
            // is empty.
            string notation = string.IsNullOrEmpty(tagDirection.DirectionMessage) ? tagDirection.Location.ToString() : tagDirection.DirectionMessage;
            MachineManager.OnLogEvent(this, "Direction event on reader '" + tagDirection.ReaderID + "' tag '" + tagDirection.EPC + "' in direction '" + notation + "'");

            // The notation is written onto the history record whose number the caller supplies; an
            // unknown number is only logged.
            var lastSeenHistory = RFIDLastSeenHistory.Get(LastSeenHistoryNo);
            if (lastSeenHistory != null)
            {
                lastSeenHistory.RFIDNotation = notation;
                lastSeenHistory = lastSeenHistory.Save();
            }
            else
            {
                MachineManager.OnLogEvent(this, string.Format("Unable to set direction for tag '{0}'! RfidHistoryNo '{1}' not found", tagDirection.EPC, LastSeenHistoryNo));
            }
        }
    }
}
