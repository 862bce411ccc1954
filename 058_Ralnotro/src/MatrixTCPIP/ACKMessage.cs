/*
 * Models the acknowledgement frame. It opens with the ACK byte 6, closes with the shared ETX byte,
 * and carries three payload bytes with no checksum. MessageFactory builds it when a received frame
 * starts with 6.
 */
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public class ACKMessage : Message
    {
        public ACKMessage()
            : base()
        { m_commandNum = 0; }

        /// <summary>
        /// Only the low byte of commandNum is kept, so 262 becomes 6.
        /// </summary>
        public ACKMessage(int commandNum)
            : base()
        { m_commandNum = (byte)(commandNum); }

        public const byte ACK = 6;

        public override byte Start
        {
            get { return ACK; }
        }

        public override byte Stop
        {
            get { return DataMessage.ETX; }
        }

        public override string StartString
        {
            get { return "< ACK >"; }
        }

        public override string StopString
        {
            get { return "< ETX >"; }
        }

        /// <summary>
        /// Returns false at once without waiting, so a caller never blocks on an acknowledgement
        /// frame.
        /// </summary>
        public override bool WaitForAck(int timeout)
        {
            return false;
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(m_commandNum);
            writer.Write((byte)0); // ID should always be zero for ACK messages
            writer.Write((byte)0);
        }

        public override void Deserialize(BinaryReader reader)
        {
            // The two trailing bytes are read only to consume them, because the ACK payload is
            // three bytes.
            this.m_commandNum = reader.ReadByte();
            byte b1 = reader.ReadByte(); // ID byte
            byte b2 = reader.ReadByte(); // Zero byte
        }

        public override bool HasChecksum
        {
            get { return false; }
        }
    }
}
