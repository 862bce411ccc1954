/*
 * Carries a two-byte count of buffered commands after the five-byte DataMessage payload.
 */
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public class StatusMessage : DataMessage
    {
        public StatusMessage()
            : base() { }

        public StatusMessage(ushort bufferCommands)
            : base(MessageID.Status, bufferCommands, 0, 0) { m_bufferCommands = bufferCommands; }

        private ushort m_bufferCommands;

        public ushort BufferCommands
        {
            get { return m_bufferCommands; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(m_bufferCommands);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            m_bufferCommands = reader.ReadUInt16();
            // Keeps DrawerID consistent with the constructor: after reading, it holds the low byte
            // of the count.
            this.m_DrawerID = (byte)this.m_bufferCommands;
        }

        public override string PreparationCommString
        {
            get { return string.Format("{0} [{1} commands in buffer]", base.PreparationCommString, m_bufferCommands); }
        }

        public override string PreparationMsgInfo
        {
            get { return string.Format("{0}", m_bufferCommands); }
        }
    }
}
