/*
 * Describes a reader_status message as a data contract, and ToString formats it into one log line.
 */
using System.Runtime.Serialization;

namespace BriraDex
{
    [DataContract]
    public class JSONStatus
    {
        private string prefix = "";
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        [DataMember]
        public long HWAddr;

        [DataMember]
        public long timestamp;

        [DataMember]
        public long status;

        [DataMember]
        public string inet_address;

        [DataMember]
        public string radio_version;

        [DataMember]
        public string reader_version;

        [DataMember]
        public string hardware_version;

        [DataMember]
        public bool upgrade_mode;

        [DataMember]
        public string url;

        [DataMember]
        public int tag_reads;

        [DataMember]
        public string daughterboard_version;

        [DataMember]
        public string type = "reader_status";

        /// <summary>
        /// Prefix comes first; with Prefix "", HWAddr 5, timestamp 100, status 0 and tag_reads 3
        /// the text starts "Reader ID:5 TS:100 Status:0 Reads:3 IP:". Null strings such as url
        /// concatenate as empty. upgrade_mode and daughterboard_version are never printed.
        /// </summary>
        public override string ToString()
        {
            return prefix + $"Reader ID:{HWAddr} " + $"TS:{timestamp} " + $"Status:{status} "
                + $"Reads:{tag_reads} "
                + "IP:" + inet_address + " URL:" + url
                + " Radio:" + radio_version + " reader:" + reader_version + " HW:" + hardware_version;
        }
    }
}
