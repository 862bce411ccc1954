/*
 * Describes one tag-read message as a data contract. It carries epc, timestamp, HWAddr, Rssi and
 * Antenna, the multiplexer fields, and a nested TagInternal block. type defaults to "tag_read".
 */
using System.Runtime.Serialization;

namespace BriraDex
{
    [DataContract]
    public class JSONTag
    {
        private string prefix = "";
        /// <summary>
        /// Prefix has no DataMember, so DataContract serialization leaves it out.
        /// </summary>
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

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

        [DataMember]
        public short Antenna;

        [DataContract]
        public class TagInternal
        {
            [DataMember]
            public long a;
            [DataMember]
            public short b;
            [DataMember]
            public int c;
            [DataMember]
            public short d;
            [DataMember]
            public short e;
            [DataMember]
            public short f;
            [DataMember]
            public short g;
            [DataMember]
            public short[] h;
            [DataMember]
            public short i;

        }

        /// <summary>
        /// Name makes the wire key "internal" while the C# member stays taginternal.
        /// </summary>
        [DataMember(Name="internal")]
        public TagInternal taginternal;

        [DataMember]
        public short multiplexer;

        [DataMember]
        public short multiplexer_index;

        /// <summary>
        /// Returns an empty string, so logging a tag through ToString prints nothing.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
