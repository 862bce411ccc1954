using System.Drawing;
using System.Reflection;

namespace CMGateApp.Properties
{
    /// <summary>
    /// The program's icons, embedded from src/Resources: the gate (window), the gate locked (service
    /// running) and the gate crossed out (service not installed or not running).
    /// </summary>
    internal static class Resources
    {
        internal static Icon Gate_Icon { get { return Load("Gate_Icon"); } }
        internal static Icon GateLocked { get { return Load("GateLocked"); } }
        internal static Icon GateBad { get { return Load("GateBad"); } }

        static Icon Load(string name)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CMGateApp.Resources." + name + ".ico"))
                return new Icon(stream);
        }
    }
}
