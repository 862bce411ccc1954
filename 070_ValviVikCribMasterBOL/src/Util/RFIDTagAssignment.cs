using System;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// One captured tag: its EPC and, once the capture is saved, its RFID row.
    /// </summary>
    [Serializable]
    public class RFIDTagAssignment
    {
        internal RFIDTagAssignment(string rfid)
        {
            RFID = rfid;
        }

        public string RFID { get; private set; }

        public RFID RFIDObject { get; internal set; }
    }
}
