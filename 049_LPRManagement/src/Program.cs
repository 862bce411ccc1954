// Host of the LPR engine ("Last Point Read Service"). It runs LPRManager.Global as a Windows service
// (mono-service) or, given "/console", in a console until Enter is pressed.
using System;
using System.IO;
using System.ServiceProcess;

namespace LPRManagement
{
    public class LPRService : ServiceBase
    {
        public LPRService()
        {
            ServiceName = "Last Point Read Service";
        }

        public static void Main(string[] args)
        {
            // The engine looks for its provider dll in the current directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            if (args.Length > 0 && args[0].Equals("/console", StringComparison.OrdinalIgnoreCase))
            {
                LPRManager.Global.LPRStatusUpdate += Console.WriteLine;
                LPRManager.Global.TagCheckedIn += t => Console.WriteLine("Tag checked in: {0}", t);
                LPRManager.Global.Initialize();
                Console.WriteLine("Last Point Read Service running; press Enter to stop.");
                Console.ReadLine();
                LPRManager.Global.Dispose();
                return;
            }
            ServiceBase.Run(new LPRService());
        }

        protected override void OnStart(string[] args)
        {
            LPRManager.Global.Initialize();
        }

        protected override void OnStop()
        {
            LPRManager.Global.Dispose();
        }
    }
}
