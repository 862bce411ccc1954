using GenericLLRPTagReader;
using ValviVik.ATR.MachineManagement;

namespace ImpinjRFIDReader
{
    /// <summary>
    /// The four-antenna LLRP reader that the cabinet, portal and kiosk settings name by default and
    /// that the cloud LPR provider assigns to its readers. Everything its callers use (connect,
    /// configure, harvest, LPR mode, GPO, tag writes, power table) is the LLRP base's.
    /// </summary>
    [FriendlyName("Impinj Revolution")]
    public class Revolution44 : AbstractLLRPTagReader
    {
    }
}
