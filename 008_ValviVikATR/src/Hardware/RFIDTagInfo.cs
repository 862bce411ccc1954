using System;

namespace ValviVik.ATR.Hardware
{
    /// <summary>
    /// One tag a reader sees: its number, when it was first and last seen, on which antenna, and
    /// what the machine has made of it since the door closed.
    /// </summary>
    public class RFIDTagInfo
    {
        public RFIDTagInfo(string tagNumber)
        {
            TagNumber = tagNumber;
            FirstSeen = DateTime.Now;
            LastSeen = FirstSeen;
        }

        public string TagNumber { get; set; }

        public DateTime FirstSeen { get; set; }

        public DateTime LastSeen { get; set; }

        /// <summary>
        /// Number of reads of the tag.
        /// </summary>
        public int Reply { get; set; }

        /// <summary>
        /// Signal strength (RSSI) last read on each antenna; null when that antenna has not seen
        /// the tag.
        /// </summary>
        public double? Antenna1 { get; set; }

        public double? Antenna2 { get; set; }

        public double? Antenna3 { get; set; }

        public double? Antenna4 { get; set; }

        public double? Antenna1Phase { get; set; }

        public double? Antenna2Phase { get; set; }

        public double? Antenna3Phase { get; set; }

        public double? Antenna4Phase { get; set; }

        public int LastAntenna { get; set; }

        /// <summary>
        /// Text read from the tag's user memory.
        /// </summary>
        public string UserData { get; set; }

        /// <summary>
        /// True while the tag is not on the machine's domestic list.
        /// </summary>
        public bool Foreign { get; set; }

        public bool SeenSinceDoorClosed { get; set; }

        public bool AddedSinceDoorClosed { get; set; }

        /// <summary>
        /// True when the tag was not seen within the threshold before now.
        /// </summary>
        public bool IsInactive(TimeSpan threshold, DateTime now)
        {
            return now - LastSeen > threshold;
        }
    }

    /// <summary>
    /// Which way a tag passed a reader pair.
    /// </summary>
    public class RFIDTagDirection
    {
        public string EPC { get; set; }

        /// <summary>
        /// Name of the reader that saw the pass.
        /// </summary>
        public string ReaderID { get; set; }

        public int LastAntenna { get; set; }

        /// <summary>
        /// The direction (1 or 2) the tag went.
        /// </summary>
        public int Location { get; set; }

        /// <summary>
        /// The configured name of that direction, when there is one.
        /// </summary>
        public string DirectionMessage { get; set; }
    }

    /// <summary>
    /// A reader that works out which way tags pass it.
    /// </summary>
    public interface IReportTagDirection
    {
        event Action<RFIDTagDirection> TagDirectionEvent;

        bool CalculateTagDirection { get; set; }

        string TagDirectionString { get; set; }

        string Direction1Name { get; set; }

        string Direction2Name { get; set; }

        int TagDirectionThreshold { get; set; }
    }
}
