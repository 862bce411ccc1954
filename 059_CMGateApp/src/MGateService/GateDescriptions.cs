using System.Collections.Generic;

namespace ValviVik.CribMaster.MGateService
{
    /// <summary>A port of the gate service: its name and the COM port it stands for.</summary>
    public class RelayDescription
    {
        public string RelayName { get; set; }
        public string Port { get; set; }
    }

    /// <summary>
    /// A device on a port of the gate service. Protocol "MGate" marks a port entry (keyed by RelayName);
    /// any other protocol is a gate's badge reader (keyed by DeviceName) whose RelayName names the port
    /// entry it reads on, and whose Protocol is the protocol of the gate's relay.
    /// </summary>
    public class ReaderDescription : RelayDescription
    {
        public string DeviceName { get; set; }
        public string Protocol { get; set; }
    }

    /// <summary>A gate: its name, its crib, its reader (a DeviceName) and the port entry of its relay.</summary>
    public class GateDescription
    {
        public string Name { get; set; }
        public string Crib { get; set; }
        public string ReaderName { get; set; }
        public string RelayName { get; set; }
    }

    /// <summary>The devices and gates that the gate service runs.</summary>
    public interface IMGateSettings
    {
        IEnumerable<ReaderDescription> ReaderDescriptions { get; }
        IEnumerable<GateDescription> GateDescriptions { get; }
    }
}
