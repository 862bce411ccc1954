/*
 * Defines the data contracts for a command exchange. JSonCommand addresses a command number and
 * optional InventorySettings to an HWAddr. JSONCommandResponse answers with a response code, error
 * text and optional settings or status. JSONCmdEnd carries a status with optional port and reader
 * status. JSONDirectionTag carries an epc with a Location.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json;

namespace BriraDex
{
    [DataContract]
    public class JSONCmdEnd
    {
        private string prefix = "";
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        [DataMember] public long HWAddr;
        [DataMember] public long timestamp;
        [DataMember] public long MsCtr;
        [DataMember] public long status;
        /// <summary>
        /// EmitDefaultValue = false drops these members from the output when they are null. Because
        /// reader_status is a long?, a value of 0 is still written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)] public long[] port_status;
        [DataMember(EmitDefaultValue = false)] public long? reader_status;
        
        public override string ToString()
        {
            return string.Empty;
        }
    }

    [DataContract]
    public class JSonCommand
    {
        [DataMember] public string type;
        [DataMember] public long HWAddr;
        [DataMember] public int command;
        [DataMember] public InventorySettings InventorySettings;
        [DataMember] public bool statusUpdates;
    }


    [DataContract]
    public class JSONCommandResponse
    {
        [DataMember]
        public string type = "reader_command_ack";

        [DataMember]
        public long HWAddr;

        [DataMember]
        public long command;

        [DataMember]
        public int response;

        [DataMember]
        public string error;

        [DataMember]
        public InventorySettings inventory_response;


        [DataMember]
        public JSONStatus status_response;

    }

    /// <summary>
    /// Maps its properties to wire names: Timestamp to "timestamp", EPC to "epc", ReaderID to
    /// "HWAddr", and Location keeps its capital L.
    /// </summary>
    [DataContract]
    public class JSONDirectionTag
    {
        [DataMember(Name = "timestamp")]
        public long Timestamp
        {
            get; set;
        }

        [DataMember(Name = "epc")]
        public string EPC
        {
            get; set;
        }

        [DataMember(Name = "HWAddr")]
        public long ReaderID
        {
            get; set;
        }

        [DataMember(Name = "Location")]
        public int Location
        {
            get; set;
        }


        [DataMember(Name = "type")]
        public string Type { get; set; } = "tag_direction";

    }

}
