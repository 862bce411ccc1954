/*
 * Extends the DataMessage payload with a two-byte little-endian reject ID. The outgoing form sets
 * only the drawer location and leaves column and row at zero.
 */
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public class RejectMessage : DataMessage
    {
        public RejectMessage()
            : base() { }

        public RejectMessage(int drawerID, RejectID rejectID)
            : base(MessageID.Reject, drawerID, 0, 0) { m_RejectID = rejectID; }

        private RejectID m_RejectID;

        public RejectID GetRejectID
        {
            get { return m_RejectID; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write((ushort)m_RejectID);
        }

        /// <summary>
        /// Reads the base fields and then the reject ID, in the same order Serialize writes them.
        /// </summary>
        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            m_RejectID = (RejectID)reader.ReadUInt16();
        }

        public override string PreparationCommString
        {
            get { return string.Format("{0} [{1}]", base.PreparationCommString, m_RejectID); }
        }

    }
}
