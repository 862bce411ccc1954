/*
 * Holds a drawer count and two bitmask bytes, one bit per drawer, where a plain DataMessage has
 * drawer, column and row, so the payload stays at five bytes. FormatStatusMask turns the masks
 * into text for both the log string and the event info. Bits for drawers 0 to 7 come from the
 * first mask and later drawers from the second, lowest bit first.
 */
using System;
using System.Text;
using System.IO;
using Microsoft.VisualBasic;

namespace Ralnotro.MatrixTCPIP
{
    public class DrawersStatusMessage : DataMessage
    {
        public DrawersStatusMessage()
            : base()
        {
        }

        /// <summary>
        /// Outgoing form: the base constructor draws a fresh command number and sets the location
        /// bytes to zero, which Serialize then replaces with count and masks.
        /// </summary>
        public DrawersStatusMessage(byte numOfDrawers, byte drawersStatusMask_1, byte drawersStatusMask_2)
            : base(MessageID.DrawersStatusMessage, 0, 0, 0)
        {
            this.m_numOfDrawers = numOfDrawers;
            this.m_drawersStatusMask_1 = drawersStatusMask_1;
            this.m_drawersStatusMask_2 = drawersStatusMask_2;
        }

        private byte m_numOfDrawers;
        private byte m_drawersStatusMask_1;
        private byte m_drawersStatusMask_2;

        public byte NumOfDrawers
        {
            get { return m_numOfDrawers; }
        }

        public byte DrawersStatusMask_1
        {
            get { return m_drawersStatusMask_1; }
        }

        public ushort DrawersStatusMask_2
        {
            get { return m_drawersStatusMask_2; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(m_commandNum);
            writer.Write((byte)this.m_CommandID);
            writer.Write(this.m_numOfDrawers);
            writer.Write(this.m_drawersStatusMask_1);
            writer.Write(this.m_drawersStatusMask_2);
        }

        public override void Deserialize(BinaryReader reader)
        {
            this.m_commandNum = reader.ReadByte();
            this.m_CommandID = (MessageID)reader.ReadByte();
            this.m_numOfDrawers = reader.ReadByte();
            this.m_drawersStatusMask_1 = reader.ReadByte();
            this.m_drawersStatusMask_2 = reader.ReadByte();
        }

        public override string PreparationCommString
        {
            get { return string.Format("{0} [{1}] [{2}]", base.PreparationCommString, m_numOfDrawers, FormatStatusMask(this.m_numOfDrawers, this.m_drawersStatusMask_1, this.m_drawersStatusMask_2, "full")); }
        }

        public override string PreparationMsgInfo
        {
            get { return string.Format("{0}", FormatStatusMask(this.m_numOfDrawers, this.m_drawersStatusMask_1, this.m_drawersStatusMask_2, "short")); }
        }

        /// <summary>
        /// A drawer count of zero returns the text "Invalid parameters" instead of a bit string.
        /// </summary>
        private string FormatStatusMask(byte numOfDrawers, byte drawersStatusMask_1, byte drawersStatusMask_2, string showType)
        {
            int numberOfBits;
            byte mask = 0;
            numberOfBits = numOfDrawers;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (numberOfBits < 1)
                return "Invalid parameters";

            // Writes one character per drawer, from drawer 0 up to numOfDrawers - 1.
            for (int i = 0; i <= numberOfBits - 1; i++)
            {
                // The comma separator and the "index:" prefix are written only in "full" mode,
                // compared case-insensitively; any other showType gives bare digits.
                if ((i > 0) & (showType.ToLower() == "full"))
                    stringBuilder.Append(", ");
                mask = 0;

                if (showType.ToLower() == "full")
                {
                    stringBuilder.Append(i.ToString());
                    stringBuilder.Append(":");
                }
                // Example: three drawers with first mask 5 (binary 101) give "0:1, 1:0, 2:1" in
                // full mode and "101" in short mode.
                if (i < 8)
                {
                    mask = (byte)((1) << i);
                    stringBuilder.Append(Interaction.IIf((mask & drawersStatusMask_1) != 0, "1", "0"));
                }
                else
                {
                    // Drawer 8 tests bit 0 of the second mask, drawer 9 tests bit 1, and so on.
                    mask = (byte)((1) << (i-8));
                    stringBuilder.Append(Interaction.IIf((mask & drawersStatusMask_2) != 0, "1", "0"));
                }
            }
            return stringBuilder.ToString();
            
        }
    }
}
