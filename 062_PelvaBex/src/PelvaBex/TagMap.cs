/*
 * Models a tag record whose first and last detection times arrive as seconds-plus-nanos pairs.
 * DateMap.GetDateTime turns a pair into a UTC DateTime. Its _epoch field is also shared by
 * TagReads and the reader for millisecond timestamps.
 */
using System;
using System.Runtime.Serialization;

namespace PelvaBex
{
    [DataContract]
    public class TagMap
    {
        [DataContract]
        public class DateMap
        {

            [IgnoreDataMember]
            internal static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            [DataMember(Name = "seconds")]
            public long Seconds { get; set; }

            [DataMember(Name = "nanos")]
            public long Nanos { get; set; }

            public DateTime GetDateTime()
            {
                DateTime val = _epoch;
                val = val.AddSeconds(Seconds);
                // The integer division drops sub-millisecond nanos. For example, Seconds 10 and
                // Nanos 250999999 give epoch plus 10.250 seconds.
                DateTime ret = val.AddMilliseconds(Nanos / 1000000);
                return ret;
            }

        }

        [DataMember(Name = "first_detected")]
        public DateMap FirstDetected { get; set; }
        [DataMember(Name = "last_detected")]
        public DateMap LastDetected { get; set; }
        [DataMember(Name = "num_detected")]
        public int NumDetected { get; set; }
        [DataMember(Name = "tag_id")]
        public string EPC { get; set; }

        [DataMember()]
        public string HWAddr { get; set; }

        [DataMember()]
        public int RSSI { get; set; }
    }
}
