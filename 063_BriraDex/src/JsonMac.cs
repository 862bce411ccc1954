/*
 * Data contracts for a register command: JSonMacCommand sends address/value pairs to an HWAddr,
 * and str_command defaults to "get".
 */
using System.Runtime.Serialization;

namespace BriraDex
{
    public class JSonRegister
    {
        [DataMember]
        public int address;
        [DataMember]
        public int value;
    }

    [DataContract]
    public class JSonMacCommand
    {
        [DataMember]
        public string type;
        [DataMember]
        public long HWAddr;
        [DataMember]
        public string str_command = "get";
        [DataMember]
        public JSonRegister[] registers;
        [DataMember]
        public bool statusUpdates;
    }
}
