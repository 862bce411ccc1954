using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

namespace CMGateApp
{
    /// <summary>The state of a Windows service as the service control manager reports it; NotFound when it has none.</summary>
    public enum ServiceState
    {
        NotFound = 0,
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    /// <summary>
    /// Installs, queries, starts and stops a Windows service through the service control manager
    /// (ServiceController, and sc.exe to create one). Windows only: elsewhere these calls throw.
    /// </summary>
    public static class ServiceInstaller
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        public static ServiceState GetServiceStatus(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                try
                {
                    return (ServiceState)service.Status;
                }
                catch (InvalidOperationException)
                {
                    return ServiceState.NotFound;
                }
            }
        }

        public static bool ServiceIsInstalled(string serviceName)
        {
            return ServiceController.GetServices().Any(s => s.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase));
        }

        public static void InstallAndStart(string serviceName, string displayName, string fileName)
        {
            var create = new ProcessStartInfo("sc.exe", string.Format("create \"{0}\" binPath= \"{1}\" DisplayName= \"{2}\" start= auto", serviceName, fileName, displayName))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process sc = Process.Start(create))
            {
                sc.WaitForExit();
                if (sc.ExitCode != 0)
                    throw new InvalidOperationException(string.Format("sc.exe could not create the service {0} (exit code {1})", serviceName, sc.ExitCode));
            }
            StartService(serviceName);
        }

        public static void StartService(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, Wait);
            }
        }

        public static void StopService(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, Wait);
            }
        }
    }
}
