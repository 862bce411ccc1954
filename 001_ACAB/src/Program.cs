using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AccuDrawerCAHardware;
using log4net;
using ValviVik.ATR.Hardware;

namespace ACAB
{
    /// <summary>
    /// ACAB.NET: bridges the RFID cabinet's machines to the ATR Classic host. Settings come from
    /// ACAB.ini beside the program; without that file the setup wizard runs first.
    /// </summary>
    public static class Program
    {
        public static readonly ILog Logger = LogManager.GetLogger(typeof(Program));

        [STAThread]
        public static void Main(string[] args)
        {
            log4net.Config.BasicConfigurator.Configure();
            MachineManager.LogEvent += (sender, message) => Logger.Info(message);

            if (!File.Exists(INISettingsProvider.SettingsFilename()))
            {
                Application.Run(new ACABSetupWizard());
                if (!File.Exists(INISettingsProvider.SettingsFilename()))
                    return;
            }

            ATRSocket atrSocket = Start();

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();

            atrSocket.Dispose();
            atrSocket.CloseATRSocket();
            MachineManager.GlobalManager.Dispose();
        }

        /// <summary>
        /// Creates the cabinet's machine, initializes the machines and connects to the ATR Classic host.
        /// </summary>
        public static ATRSocket Start()
        {
            Properties.Settings settings = Properties.Settings.Default;
            Logger.Info(string.Format("ATR Classic host {0}:{1}", settings.ATRIPAddress, settings.ATRPortTalking));

            // The cabinet: its machine reads its settings from the RFIDManagement ones (mirrored into
            // ACAB.ini), as the kiosk gives a machine's settings its own provider before creating it.
            AccuDrawerCAHardware.Properties.Settings cabinetSettings = AccuDrawerCAHardware.Properties.Settings.Default;
            RFIDMgmtSettingsProvider provider = new RFIDMgmtSettingsProvider();
            cabinetSettings.Providers.Add(provider);
            foreach (SettingsProperty property in cabinetSettings.Properties)
                property.Provider = provider;
            cabinetSettings.Reload();
            MachineManager.GlobalManager.AddMachine(new AccuDrawerMachine(), 1);
            MachineManager.GlobalManager.Initialize();
            ATRSocket atrSocket = new ATRSocket();
            atrSocket.Initialize();
            return atrSocket;
        }
    }
}
