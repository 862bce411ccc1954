/*
 * Extends the tag reader contract with transmit-power control: a power table keyed by index, a
 * selected index, per-antenna power and a reader mode.
 */
using System.Collections.Generic;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace RFIDManagement.RFID
{
    public interface IChooseTransmitPowers : IRFIDTagReader
    {
        Dictionary<int,double> GetTransmitPowers();
        int TransmitPowerIndex { get; set; }
        void SetAntennaPower(int antennaNo, int powerIndex);
        void SetReaderMode(int readerMode);
    }
}
