using System.Collections.Generic;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// The status lines a system status panel shows.
    /// </summary>
    public class SystemStatusObjectList : List<SystemStatusObject>
    {
        /// <summary>
        /// The RFID device status of a crib: the RFID devices that report their status, and those
        /// of them whose last status is not OK (0). The device status rows carry no crib, so every
        /// crib shows the same lines.
        /// </summary>
        public static SystemStatusObjectList GetRFIDDeviceStatusList(int crib)
        {
            var list = new SystemStatusObjectList();
            list.Add(new SystemStatusObject("RFID Devices", typeof(DeviceStatus), "DeviceType LIKE '%RFID%'"));
            list.Add(new SystemStatusObject("RFID Devices Not OK", typeof(DeviceStatus), "DeviceType LIKE '%RFID%' AND Status <> 0"));
            return list;
        }
    }
}
