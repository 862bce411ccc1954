/*
 * Abstract base for framed messages. Subclasses supply the start and stop bytes, their display
 * names, ACK handling, the checksum flag and the byte layout through Serialize and Deserialize.
 * ToString, CalcLength and PreparationCommString all run Serialize into a memory stream, so they
 * cover only the payload and leave out the start, stop and checksum bytes. A static counter shared
 * by all instances hands out command numbers.
 */
using System.Text;
using System.IO;

namespace Ralnotro.MatrixTCPIP
{
    public abstract class Message
    {
        public byte CommandNumber
        {
            get { return m_commandNum; }
            set { m_commandNum = value;}
        }

        private const int MAX_COMMAND_NUMBER = 245;
        protected byte m_commandNum;
        /// <summary>
        /// Starts at the maximum so that the first NextCommandNumber call wraps to 0.
        /// </summary>
        private static byte gCommandNumber = (byte)MAX_COMMAND_NUMBER;

        public abstract byte Start { get; }
        public abstract byte Stop { get; }
        public abstract string StartString { get; }
        public abstract string StopString { get; }
        public abstract bool WaitForAck(int timeout);
        public abstract void Serialize(BinaryWriter writer);
        public abstract void Deserialize(BinaryReader reader);
        public abstract bool HasChecksum {get;}

        public virtual string PreparationCommString
        {
            // Gives, for example, "< STX > 12 07 01 02 03 < ETX >" for a five-byte payload.
            get { return (StartString + " " + ToString() + StopString); }
        }

        public virtual string PreparationMsgInfo
        {
            get { return "";}
        }

        public override string ToString()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                this.Serialize(writer);
                ms.Position = 0;
                StringBuilder sb = new StringBuilder();
                for (long i = 0; i <= (ms.Length - 1); i++)
                {
                    // Each byte is written in decimal, at least two digits wide, followed by a
                    // space.
                    sb.AppendFormat("{0:D2} ", ms.ReadByte());
                }
                return sb.ToString();
            }
        }

        public int CalcLength()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                this.Serialize(writer);
                return (int)ms.Length;
            }
        }

        public static void SetCommandNumber(byte newTransactionNumber)
        {
            gCommandNumber = newTransactionNumber;
        }
        /// <summary>
        /// Increments the application transaction number by one.
        /// </summary>
        /// <returns>The new transaction number</returns>

        public static byte NextCommandNumber()
        {
            // Numbers run from 0 to 245 and then wrap back to 0. Byte arithmetic also wraps, so
            // after SetCommandNumber(255) the next number is 0.
            gCommandNumber++;
            if (gCommandNumber > MAX_COMMAND_NUMBER)
                gCommandNumber = 0;
            return gCommandNumber;
        }
    }
}
