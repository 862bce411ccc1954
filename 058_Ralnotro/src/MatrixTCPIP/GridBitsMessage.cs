/*
 * Appends a fixed 33-byte grid bitmap to the five-byte DataMessage payload, giving a 38-byte
 * payload.
 */
using System.IO;
using System.Text;

namespace Ralnotro.MatrixTCPIP
{
    public class GridBitsMessage : DataMessage
    {
        public const int GridBitsNumber = 33;

        /// <summary>
        /// Allocates the buffer here so that Deserialize can fill it in place.
        /// </summary>
        public GridBitsMessage()
        {
            m_gridBits = new byte[GridBitsNumber];
        }

        public GridBitsMessage(int drawerID, byte[] gridBits)
            : base(MessageID.OpenGridCompartments, drawerID, 0, 0) 
        {
            m_gridBits = new byte[GridBitsNumber];
            // Copies the caller's bytes into a fresh 33-byte array. Shorter input leaves the tail
            // zero; input longer than 33 bytes makes the indexing throw.
            for (int i = 0; i <= gridBits.Length - 1; i++)
            {
                m_gridBits[i] = gridBits[i];
            }
        }

        protected byte[] m_gridBits;

        /// <summary>
        /// Returns the internal array, not a copy, so changing it changes what Serialize writes.
        /// </summary>
        public byte[] GridBits
        {
            get { return m_gridBits; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(m_gridBits);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            reader.Read(m_gridBits, 0, m_gridBits.Length);
        }

        public override string PreparationCommString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i <= m_gridBits.Length - 1; i++)
                {
                    // Each byte becomes two uppercase hex digits with no separator, so 33 bytes
                    // give 66 characters.
                    sb.AppendFormat("{0:X2}", m_gridBits[i]);
                }
                return string.Format("{0} [{1}]", base.PreparationCommString, sb);
            }
        }
    }
}
