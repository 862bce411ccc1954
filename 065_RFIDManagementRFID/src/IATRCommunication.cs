/*
 * Declares the contract for receiving RFID machine-cycle notifications, such as start, middle,
 * end, door, cabinet, inventory, recall and handshake steps, each taking a delayed flag.
 * Initialize and Stop bracket the implementer's lifetime.
 */
namespace RFIDManagement.RFID
{
    public interface IATRCommunication
    {
        void RFIDStart(bool delayed);
        void RFIDMiddle(bool delayed);
        void RFIDEnd(bool delayed);
        void RFIDDoorClosed(bool delayed);
        void RFIDEndReportDialog(bool delayed);
        void RFIDStartOut(bool delayed);
        void RFIDEndOut(bool delayed);
        void RFIDStartIn(bool delayed);
        void RFIDEndIn(bool delayed);
        void RFIDNoTransaction(bool delayed);
        void RFIDDoorOpened(bool delayed);
        void RFIDHandShake(bool delayed);

        void RFIDTakeInv(bool delayed);
        void RFIDInit(bool delayed);
        void RFIDRecall(bool delayed);
        void RFIDDomestic(bool delayed);

        void RFIDCabinetOpen(bool delayed);
        void RFIDCabinetClosed(bool delayed);

        void RFIDJump(bool delayed);

        void Initialize();
        void Stop();
    }
}
