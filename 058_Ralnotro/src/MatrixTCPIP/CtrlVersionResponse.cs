/*
 * Carries a controller version reply: the command number and ID bytes, then four single-byte
 * version and status values where a plain DataMessage has drawer, column and row. MessageFactory
 * creates it empty for a matching received frame and fills it through Deserialize. The field
 * constructor builds an outgoing reply, which draws a fresh command number from the shared
 * counter.
 */
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public class CtrlVersionResponse : DataMessage
    {
        public CtrlVersionResponse()
            : base()
        {
        }

        /// <summary>
        /// Drawer, column and row are passed as zero because Serialize writes the four version
        /// bytes in their place, which gives a six-byte payload.
        /// </summary>
        public CtrlVersionResponse(byte systemVersion, byte cpuFirmwareVersion, byte distFirmwareVersion, byte distStatus)
            : base(MessageID.CtrlVersion, 0, 0, 0)
        {
            this.m_systemVersion = systemVersion;
            this.m_cpuFirmwareVersion = cpuFirmwareVersion;
            this.m_distFirmwareVersion = distFirmwareVersion;
            this.m_distStatus = distStatus;
        }

        private byte m_systemVersion;
        private byte m_cpuFirmwareVersion;
        private byte m_distFirmwareVersion;
        private byte m_distStatus;

        public byte SystemVersion
        {
            get { return m_systemVersion; }
        }

        public byte CpuFirmwareVersion
        {
            get { return m_cpuFirmwareVersion; }
        }

        public byte DistFirmwareVersion
        {
            get { return m_distFirmwareVersion; }
        }

        public byte DistStatus
        {
            get { return m_distStatus; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(m_commandNum);
            writer.Write((byte)this.m_CommandID);
            writer.Write(this.m_systemVersion);
            writer.Write(this.m_cpuFirmwareVersion);
            writer.Write(this.m_distFirmwareVersion);
            writer.Write(this.m_distStatus);
        }

        /// <summary>
        /// Reads in exactly the order Serialize writes, so the two must change together.
        /// </summary>
        public override void Deserialize(BinaryReader reader)
        {
            this.m_commandNum = reader.ReadByte();
            this.m_CommandID = (MessageID)reader.ReadByte();
            this.m_systemVersion = reader.ReadByte();
            this.m_cpuFirmwareVersion = reader.ReadByte();
            this.m_distFirmwareVersion = reader.ReadByte();
            this.m_distStatus = reader.ReadByte();
        }

        public override string PreparationCommString
        {
            get { return string.Format("{0} [{1}.{2}.{3}.{4}]", base.PreparationCommString, m_systemVersion, m_cpuFirmwareVersion, m_distFirmwareVersion, m_distStatus); }
        }

        public override string PreparationMsgInfo
        {
            get { return string.Format("{0}.{1}.{2}.{3}", m_systemVersion, m_cpuFirmwareVersion, m_distFirmwareVersion, m_distStatus); }
        }


    }
}
