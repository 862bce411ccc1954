/*
 * Maps a reader status JSON message onto properties through DataContract names such as type,
 * timestamp, status, inet_address and url. HWAddr has no explicit Name, so its JSON key is the
 * property name itself.
 */
using System.Runtime.Serialization;

namespace PelvaBex
{
    [DataContract]
    public class ReaderStatus
    {
        [DataMember(Name = "type")]
        public string MessageType { get; set; }
        [DataMember()]
        public string HWAddr { get; set; }

        [DataMember(Name = "timestamp")]
        public long TimeStamp { get; set; }

        [DataMember(Name = "status")]
        public int Status { get; set; }

        [DataMember(Name = "inet_address")]
        public string IpAddress { get; set; }

        [DataMember(Name = "radio_version")]
        public string RadioVersion { get; set; }

        [DataMember(Name = "reader_version")]
        public string ReaderVersion { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }



    }
}
