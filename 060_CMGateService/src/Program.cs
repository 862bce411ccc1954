using System;
using System.ServiceProcess;

namespace CMGateService
{
    static class Program
    {
        /// <summary>
        /// Runs the gate service under the service control manager (or mono-service), or with
        /// /console in this console until Enter is pressed.
        /// </summary>
        static void Main(string[] args)
        {
            var service = new CMGateService { ServiceName = "CMGateService" };
            if (Array.Exists(args, a => a.Equals("/console", StringComparison.OrdinalIgnoreCase) || a.Equals("-console", StringComparison.OrdinalIgnoreCase)))
            {
                service.StartInteractive(args);
                Console.WriteLine("Press Enter to stop the CribMaster MGate service.");
                Console.ReadLine();
                service.StopInteractive();
            }
            else
            {
                ServiceBase.Run(service);
            }
        }
    }
}
