/*
 * Defines two serializable records: an internal monitor message carrying a level and text, and a
 * public RFID tag read carrying the tag number. Both name their source gateway and reader and are
 * timestamped when created.
 */
using System;
using System.Runtime.Serialization;

namespace WeldeNex.Models
{
    [DataContract]
    internal class MonitorMessage
    {
        public MonitorMessage()
        {
          // Records the UTC creation time to whole seconds, with literal T and Z. The setter lets
          // a caller replace it afterward.
          TimeStamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        [DataMember]
        public string SourceGateway { get; set; }
        [DataMember]
        public string SourceLPRID { get; set; }
        [DataMember]
        public string TimeStamp { get; set; }
        [DataMember]
        public string MonitorLevel { get; set; }
        [DataMember]
        public string Message { get; set; }
      }

    [DataContract]
    public class RFIDTagReadData
    {
        public RFIDTagReadData()
        {
            // Uses the same timestamp format as MonitorMessage, so the two records' times compare
            // directly.
            TimeStamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        }


        [DataMember]
        public string SourceGateway { get; set; }
        [DataMember]
        public string SourceLPRID { get; set; }
        [DataMember]
        public string TimeStamp { get; set; }
        [DataMember]
        public string RFIDTagNumber { get; set; }  
    }
}
