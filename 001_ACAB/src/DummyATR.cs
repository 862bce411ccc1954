/*
 * Implements the ATR communication interface with empty bodies, so every RFID event call,
 * including Initialize and Stop, returns at once and has no effect.
 */
using RFIDManagement.RFID;

namespace ACAB
{
    public class DummyATR : IATRCommunication
    {
        /// <summary>
        /// Each event method ignores its delayed flag, so callers get the same empty result
        /// whatever they pass, with nothing queued or sent.
        /// </summary>
        public void RFIDStart(bool delayed) { }
        public void RFIDMiddle(bool delayed) { }
        public void RFIDEnd(bool delayed) { }
        public void RFIDDoorClosed(bool delayed) { }
        public void RFIDEndReportDialog(bool delayed) { }
        public void RFIDStartOut(bool delayed) { }
        public void RFIDEndOut(bool delayed) { }
        public void RFIDStartIn(bool delayed) { }
        public void RFIDEndIn(bool delayed) { }
        public void RFIDNoTransaction(bool delayed) { }
        public void RFIDDoorOpened(bool delayed) { }
        public void RFIDHandShake(bool delayed) { }
        public void RFIDTakeInv(bool delayed) { }
        public void RFIDInit(bool delayed) { }
        public void RFIDRecall(bool delayed) { }
        public void RFIDDomestic(bool delayed) { }
        public void RFIDCabinetOpen(bool delayed) { }
        public void RFIDCabinetClosed(bool delayed) { }
        public void RFIDJump(bool delayed) { }

        public void Initialize() { }
        public void Stop() { }
    }
}
