/*
 * Plain data objects that the ZeroMQ client fills from the reader server's JSON messages and
 * raises as events. ReaderID identifies the reader in each, and the ToString overrides give
 * one-line log text.
 */
namespace PelvaBex.TopShelf.Protocol
{
    /// <summary>
    /// The reader server's messages as the TopShelf service hands them on.
    /// </summary>
    public class ReaderStatus
    {
        public long ReaderID { get; set; }
        public string IP { get; set; }
    }

    public class Tag
    {
        public long ReaderID { get; set; }
        public string EPC { get; set; }
        public int RSSI { get; set; }
        public long Timestamp { get; set; }
    }

    public class DirectionTag
    {
        public long ReaderID { get; set; }
        public string EPC { get; set; }
        public int Location { get; set; }
        public long Timestamp { get; set; }

        public override string ToString()
        {
            return string.Format("Reader:{0} EPC:{1} Location:{2} TS:{3}", ReaderID, EPC, Location, Timestamp);
        }
    }

    public class CommandEnd
    {
        public long ReaderID { get; set; }
        /// <summary>
        /// Copied unchanged from the command_end message's status value.
        /// </summary>
        public long Status { get; set; }

        public override string ToString()
        {
            return string.Format("Reader:{0} Status:{1}", ReaderID, Status);
        }
    }
}
