namespace BriraDex
{
    /// <summary>
    /// One step of a reader's antenna multiplexer cycle: the switch state to select, how long to
    /// inventory there (ms) and the step's extra arguments.
    /// </summary>
    public class MultiPlexerState
    {
        public int inventory_period { get; set; }
        public int switch_state { get; set; }
        public int[] args { get; set; }
    }

    /// <summary>
    /// An entry of a reader's tag map, as passed to TagMapWorker.sendMapEvent.
    /// </summary>
    public class TagMapItem
    {
    }

    /// <summary>
    /// The last ping's values, kept by ZMQWorker so that status updates between pings carry them.
    /// </summary>
    public class Reader_Status_Parameters
    {
        public long HWAddr { get; set; }
        public long Status { get; set; }
        public long TimeStamp { get; set; }
        public string InetAddress { get; set; }
        public string ReaderVersion { get; set; }
        public string RadioVersion { get; set; }
        public string HardwareVersion { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Counts the tag reads published to clients and keeps the newest read's timestamp.
    /// </summary>
    public static class TagStats
    {
        private static long published;
        private static long last_timestamp;

        public static void PublishedTag(long timestamp)
        {
            System.Threading.Interlocked.Increment(ref published);
            System.Threading.Interlocked.Exchange(ref last_timestamp, timestamp);
        }
    }
}
