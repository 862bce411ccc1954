/*
 * Plain data holder for one main-form grid row, built while loading gates and bound to the layout
 * grid through its public properties.
 */
namespace CMGateApp
{
    public class MainFormGateObject
    {
        public string GateName { get; set; }
        public string GateCrib { get; set; }
        public string ReaderCOM { get; set; }
        public string LockCOM { get; set; }
        public string RelayProtocol { get; set; }

        public MainFormGateObject(string name, string crib, string rCOM, string lCOM, string relayProtocol)
        {
            this.GateName = name;
            this.GateCrib = crib;
            this.ReaderCOM = rCOM;
            this.LockCOM = lCOM;
            this.RelayProtocol = relayProtocol;
        }
    }
}
