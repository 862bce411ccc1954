/*
 * Models one tag-read message: an upper-cased EPC, a millisecond timestamp, an Rssi and the
 * reader's HWAddr.
 */
using System;
using System.Runtime.Serialization;

namespace PelvaBex
{
    [DataContract]
    public class TagReads
    {

        private string _epc;

        [DataMember(Name = "type")]
        public string MessageType { get; set; }
        [DataMember(Name = "epc")]
        public string EPC
        {
            get { return _epc; }
            // Normalises the EPC on deserialisation, so e3a1 is stored as E3A1 and null is stored
            // as an empty string.
            set { _epc = value != null ? value.ToUpper() : String.Empty; }
        }

        [DataMember(Name = "timestamp")]
        public long TimeStamp { get; set; }

        [DataMember(Name = "Rssi")]
        public int RSSI { get; set; }

        [DataMember()]
        public string HWAddr { get; set; }

        /// <summary>
        /// Treats TimeStamp as milliseconds after the Unix epoch, so 2500 gives 00:00:02.5 UTC on 1
        /// Jan 1970.
        /// </summary>
        public DateTime GetTimeStamp()
        {
            DateTime val = TagMap.DateMap._epoch;
            DateTime ret = val.AddMilliseconds(TimeStamp);
            return ret;
        }
    }
}
