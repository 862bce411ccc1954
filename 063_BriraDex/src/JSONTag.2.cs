/*
 * Data contract for one tag read serialized to JSON. The type field defaults to tag_read so that
 * every serialized instance carries it, and the read's detailed values sit in a nested TagInternal
 * object.
 */
using System;
using System.Runtime.Serialization;

namespace BriraDex
{
    [DataContract]
    public class JSONTag
    {
        [DataMember]
        public string type = "tag_read";
        [DataMember]
        public long timestamp;
        [DataMember]
        public string epc;
        [DataMember]
        public long HWAddr;
        [DataMember]
        public short Rssi;
        /// <summary>
        /// The JSON key is internal, which cannot be a plain C# field name because it is a keyword,
        /// hence the Name override.
        /// </summary>
        [DataMember(Name = "internal")]
        public TagInternal taginternal;
        [DataMember]
        public short multiplexer;

        [DataContract]
        public class TagInternal
        {
            [DataMember]
            public long a;                      // Timestamp pkt_timestamp.
            [DataMember]
            public short b;                     // Range Midpoint.
            [DataMember]
            public int c;                       // Rssi phase.
            [DataMember]
            public short d;                     // Range quality.
            [DataMember]
            public short e;                     // Rssi slope.
            [DataMember]
            public short f;                     // Ant A Amp.
            [DataMember]
            public short g;                     // Ant B Amp.
            [DataMember]
            public short[] h;                   // Ant A phase [16].
            [DataMember]
            public short i;
        }
    }
}
