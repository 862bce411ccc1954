/*
 * Extends the five-byte DataMessage payload with a two-byte error ID, which BinaryWriter writes
 * little-endian, giving seven bytes.
 */
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public class ErrorMessage : DataMessage
    {
        public ErrorMessage()
            : base() { }

        public ErrorMessage(int drawerID, int columnID, int rowID, ErrorID errorID)
            : base(MessageID.Error, drawerID, columnID, rowID) { m_errorID = errorID; }

        private ErrorID m_errorID;

        public ErrorID GetErrorID
        {
            get { return m_errorID; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write((ushort)m_errorID);
        }

        /// <summary>
        /// Base fields come first and then the error ID, mirroring Serialize; a payload shorter
        /// than seven bytes makes ReadUInt16 throw, which DeserializeMessage reports as a wrong
        /// format.
        /// </summary>
        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            m_errorID = (ErrorID)reader.ReadUInt16();
        }

        public override string PreparationCommString
        {
            get { return string.Format("{0} [{1}]", base.PreparationCommString, m_errorID); }
        }
    }
}
