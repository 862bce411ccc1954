using System.Configuration;

namespace CMGateService
{
    /// <summary>
    /// The gate service's settings, read from the appSettings of the program's .config file: the address
    /// and port the service listens on, the port its client listens on, the relay's open time and the
    /// reader's port reset interval (ms, 0 for none).
    /// </summary>
    public static class CMGateSettings
    {
        public static string NetworkAddress { get; set; } = Setting("NetworkAddress", "localhost");
        public static int ServicePort { get; set; } = int.Parse(Setting("ServicePort", "8850"));
        public static int ClientPort { get; set; } = int.Parse(Setting("ClientPort", "8851"));
        public static int GateOpenTime { get; set; } = int.Parse(Setting("GateOpenTime", "5000"));
        public static int ReaderResubscribeTime { get; set; } = int.Parse(Setting("ReaderResubscribeTime", "3600000"));

        static string Setting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }
    }
}
