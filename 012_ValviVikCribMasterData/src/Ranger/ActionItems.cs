using System;
using System.Collections.Generic;
using System.IO;

namespace ValviVik.CribMaster.Data.Ranger
{
    /// <summary>
    /// This object encapsulates a list of ActionItems each of which describes
    /// the action to be performed specified.
    /// </summary>
    [Serializable]
    public class ActionItems : List<ActionItem>
    {
        /// <summary>
        /// Represents record 1 of 8 of the internal list in each ObjectList
        /// that is used by BBS
        /// </summary>
        ushort[] _fixedHeaderInfo;

        /// <summary>
        /// Default constructor for the ActionItems object
        /// Fills a local ushort array with a known file header
        /// </summary>
        public ActionItems()
            : base()
        {
            // Fixed eight-word header written after the record count; ReadStream reads these words
            // but does not check them.
            _fixedHeaderInfo = new ushort[8];
            _fixedHeaderInfo[0] = 65535;
            _fixedHeaderInfo[1] = 1;
            _fixedHeaderInfo[2] = 10;
            _fixedHeaderInfo[3] = 25409;
            _fixedHeaderInfo[4] = 26996;
            _fixedHeaderInfo[5] = 28271;
            _fixedHeaderInfo[6] = 29769;
            _fixedHeaderInfo[7] = 28005;
        }

        /// <summary>
        /// Reads a stream of action items up to the record count set at the start of the stream
        /// and fills this list with them
        /// </summary>
        /// <param name="stream">Stream containing the list of action items serialized</param>
        public void ReadStream(Stream stream)
        {
            Clear();
            short[] headerInfo = new short[8];

            BinaryReader r = new BinaryReader(stream);
            try
            {
                // The count is a signed 16 bit value, so a list is limited to 32767 records.
                short cnt = r.ReadInt16();               // # records in the ObjectList of ActionItems
                // Only seven header words are read here; the eighth position is reused for the
                // word read before each record.
                for (int fillindex = 0; fillindex < 7; fillindex++)  // Fill the rest of the fixed 8 size task
                    headerInfo[fillindex] = r.ReadInt16();

                for (int index = 0; index < cnt; index++)
                {
                    // Two bytes are read before every record, including the first, while
                    // WriteStream writes a separator only between records; in files it writes, the
                    // first read lands on the last header word.
                    headerInfo[7] = r.ReadInt16();              // header word before each record; just read from stream
                    ActionItem item = new ActionItem();
                    item.ReadStream(stream);
                    Add(item);
                }
            }
            // The EndOfStreamException is thrown by the BinaryReader->Read method when 
            // EOF is encountered after all the actionitem data has been read.
            catch (EndOfStreamException)
            {
            }

        }

        /// <summary>
        /// Strings the ActionItems to the stream specified
        /// Inserts at the start of the list the total count
        /// Inserts the external fixed 16 byte header array at the top of the list as the
        /// first eight 2 byte integers.
        /// Then writes a separator integer before every record after the first.
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        public void WriteStream(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);
            try
            {
                // Count is truncated to a short, so more than 32767 items would write a wrong
                // count.
                w.Write((short)Count);
                for (int i = 0; i < 8; i++)
                    w.Write(_fixedHeaderInfo[i]);

                bool first = true;
                foreach (ActionItem item in this)
                {
                    if (first)
                        first = false;
                    else
                        w.Write((UInt16)32769);
                    item.WriteStream(stream);
                }
            }
            catch (EndOfStreamException)
            {

            }


        }
    }
}
