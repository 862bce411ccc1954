/*
 * Shape of the configuration reply. It holds a success flag and a results object with the topic
 * names and the reader list, each reader with its antenna entries. A DataMember without a Name
 * keeps the property name, which Json.NET matches to JSON keys without regard to case.
 */
using System.Runtime.Serialization;

namespace WeldeNex.Models
{

    [DataContract]
    public class GatewayConfigResponse
    {
        [DataMember]
        public Results results { get; set; }
        [DataMember]
        public bool success { get; set; }

        [DataContract]
        public class Results
        {
            [DataMember]
            public string Environment { get; set; }
            [DataMember]
            public string MQTTPubDataTopic { get; set; }
            [DataMember]
            public string MQTTPubMonitorTopic { get; set; }
            [DataMember]
            public ReaderSettings[] Devices { get; set; }

            [DataContract]
            public class ReaderSettings
            {
                [DataMember]
                public AntennaSettings[] Antennas { get; set; }
                [DataMember]
                public string Description { get; set; }
                [DataMember]
                public string FacilityId { get; set; }
                [DataMember]
                public string IpAddress { get; set; }
                [DataMember]
                public string Name { get; set; }
                [DataMember]
                public int ReaderMode { get; set; }
                [DataMember]
                public int SearchType { get; set; }
                [DataMember]
                public int Session { get; set; }
                /// <summary>
                /// The settings handler returns this for both RecordingInterval and
                /// RevisionInterval.
                /// </summary>
                [DataMember]
                public int ReportingInterval { get; set; }

                [DataContract]
                public class AntennaSettings
                {
                    /// <summary>
                    /// The settings handler looks up only ports 1 to 4; entries for other ports are
                    /// kept but not read by it.
                    /// </summary>
                    [DataMember]
                    public int AntennaPort { get; set; }
                    [DataMember]
                    public double AntennaPower { get; set; }
                    [DataMember]
                    public string Name { get; set; }
                }
            }
        }
    }
}
