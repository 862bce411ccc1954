using System.Runtime.Serialization;

namespace BriraDex
{
    /// <summary>
    /// Reader status message. The type string "reader_status" lets consumers tell it apart from
    /// tag_read messages on the same channel.
    /// </summary>
    [DataContract]
    public class JSONStatus
    {
        /// <summary>
        /// The type.
        /// </summary>
        [DataMember]
        public string type = "reader_status";
        /// <summary>
        /// The HW addr.
        /// </summary>
        [DataMember]
        public long HWAddr;
        /// <summary>
        /// The timestamp.
        /// </summary>
        [DataMember]
        public long timestamp;
        /// <summary>
        /// Current state of the reader.
        /// </summary>
        [DataMember]
        public long status;
        /// <summary>
        /// IP Address of the reader.  
        /// </summary>
        [DataMember]
        public string inet_address;
        /// <summary>
        /// Current version of the radio module firmware.
        /// </summary>
        [DataMember]
        public string radio_version;
        /// <summary>
        /// Current version of the reader application firmware.
        /// </summary>
        [DataMember]
        public string reader_version;
        /// <summary>
        /// Not documented here. It is sent as part of the status message like the other members.
        /// </summary>
        [DataMember]
        public string url;
        /// <summary>
        /// Number of tag reads done the by reader.
        /// </summary>
        [DataMember]
        public int tag_reads;
    }
}
