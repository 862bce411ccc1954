/*
 * Contract for switching a numbered general-purpose output port on or off.
 */
namespace RFIDManagement.RFID
{
    public interface IWriteGPO
    {
        void WriteGPO(int gpoPort, bool onOrOff);
    }
}
