/*
 * Base for STX-framed, checksummed messages whose five-byte payload is command number, command ID,
 * drawer, column and row. An outgoing message built with the field constructor takes the next
 * global command number and owns an AutoResetEvent. When the matching acknowledgement arrives, Ack
 * signals that event and releases a sender blocked in WaitForAck. Subclasses either append bytes
 * after base.Serialize or write their own bytes in place of drawer, column and row.
 */
using System.Threading;
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public class DataMessage : Message
    {
        /// <summary>
        /// Created only by the field constructor, and Ack and WaitForAck need it, so those two
        /// calls belong to outgoing messages.
        /// </summary>
        private AutoResetEvent m_ackEvent;

        public DataMessage()
            : base()
        { 
            m_CommandID = MessageID.None; 
            // 0xFF marks a message that has not been numbered yet; Deserialize overwrites it.
            m_commandNum = (byte)0xFF;
        }

        public DataMessage(MessageID commandID, int drawerID, int colID, int rowID)
            : base()
        {
            m_commandNum = NextCommandNumber();
            m_CommandID = commandID; 
            m_DrawerID = (byte)drawerID; 
            m_ColID = (byte)colID; 
            m_RowID = (byte)rowID;
            m_ackEvent = new AutoResetEvent(false);
        }

        public const byte STX = 2;
        public const byte ETX = 3;
        public const int MaxLength = 256;

        protected MessageID m_CommandID;
        protected byte m_DrawerID;
        protected byte m_ColID;
        protected byte m_RowID;

        public override byte Start
        {
            get { return STX; }
        }

        public override byte Stop
        {
            get { return ETX; }
        }

        public override string StartString
        {
            get { return "< STX >"; }
        }

        public override string StopString
        {
            get { return "< ETX >"; }
        }

        /// <summary>
        /// An AutoResetEvent keeps its signal until one wait consumes it, so an Ack that arrives
        /// before WaitForAck is not lost.
        /// </summary>
        public void Ack()
        {
            m_ackEvent.Set();
        }

        public override bool WaitForAck(int timeout)
        {
            // True if Ack was called within timeout milliseconds; a successful wait resets the
            // event, so a second wait needs a second Ack.
            return m_ackEvent.WaitOne(timeout, false);
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(m_commandNum);
            writer.Write((byte)m_CommandID);
            writer.Write(this.m_DrawerID);
            writer.Write(this.m_ColID);
            writer.Write(this.m_RowID);
        }

        public override void Deserialize(BinaryReader reader)
        {
            this.m_commandNum = reader.ReadByte();
            this.m_CommandID = (MessageID)reader.ReadByte();
            this.m_DrawerID = reader.ReadByte();
            this.m_ColID = reader.ReadByte();
            this.m_RowID = reader.ReadByte();
        }

        public MessageID CommandID
        {
            get { return this.m_CommandID; }
        }

        public byte DrawerID
        {
            get { return this.m_DrawerID; }
        }

        public byte ColID
        {
            get { return this.m_ColID; }
        }

        public byte RowID
        {
            get { return m_RowID; }
        }

        public override string PreparationCommString
        {
            get { return base.PreparationCommString + " [" + m_CommandID.ToString() + "]"; }
        }

        public override bool HasChecksum
        {
            get { return true; }
        }
    }
}
