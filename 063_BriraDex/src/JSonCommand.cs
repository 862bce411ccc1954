/*
 * Data contracts for a command request, which carries type, HWAddr and a numeric command, and for
 * its acknowledgement, which has HWAddr and command plus a response code, error text and an
 * optional InventorySettings as response_data.
 */
using System.Runtime.Serialization;

namespace BriraDex
{
    [DataContract]
    public class JSonCommand
    {
        [DataMember]
        public string type;
        [DataMember]
        public long HWAddr;
        [DataMember]
        public int command;

        public JSonCommand()
        {
        }
    }

    [DataContract]
    class JSONCommandResponse
    {
        [DataMember]
        public string type = "reader_commend_ack";
        [DataMember]
        public long HWAddr;
        [DataMember]
        public long command;
        [DataMember]
        public int response;
        [DataMember]
        public string error;
        [DataMember]
        public InventorySettings response_data;
    }
}
