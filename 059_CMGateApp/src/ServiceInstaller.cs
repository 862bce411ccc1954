/*
 * Picks one of two back ends once, from the platform. One is the service control manager. The
 * other is a record file plus a mono-service process, found through its lock file. InstallAndStart
 * writes the record or runs sc.exe create, then calls StartService. On Unix, status and start
 * decisions rest on ServiceIsInstalled and IsRunningUnderMonoService. StartService and StopService
 * block until the requested state is reached or the 30 second wait runs out.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace CMGateApp
{
    /// <summary>The state of a Windows service as the service control manager reports it; NotFound when it has none.</summary>
    public enum ServiceState
    {
        /// <summary>
        /// The values 1 to 7 equal those of ServiceControllerStatus, so GetServiceStatus casts one
        /// to the other directly. 0 has no counterpart there and stands for a missing service.
        /// </summary>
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
    /// (ServiceController, and sc.exe to create one). Where there is no service control manager
    /// (Mono on Linux) a service runs under mono-service: installing records its program in
    /// CommonApplicationData/CribMaster/&lt;name&gt;.service, and it runs while the process named in
    /// its lock file /tmp/&lt;name&gt;.lock lives.
    /// </summary>
    public static class ServiceInstaller
    {
        /// <summary>
        /// The longest time StartService and StopService wait for the state they asked for, on
        /// either back end.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Decided once, when the type is first used: any Unix platform is taken to have no service
        /// control manager.
        /// </summary>
        private static readonly bool NoServiceManager = Environment.OSVersion.Platform == PlatformID.Unix;

        private static string RecordFile(string serviceName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CribMaster", serviceName + ".service");
        }

        private static string LockFile(string serviceName)
        {
            return Path.Combine(Path.GetTempPath(), serviceName + ".lock");
        }

        private static bool IsRunningUnderMonoService(string serviceName)
        {
            int pid;
            // A missing lock file, or text that does not parse as an integer after trimming,
            // counts as not running.
            if (!File.Exists(LockFile(serviceName)) || !int.TryParse(File.ReadAllText(LockFile(serviceName)).Trim(), out pid))
                return false;
            try
            {
                // GetProcessById throws ArgumentException when no process has that id, which is
                // also read as not running. Any live process with the recorded id counts as the
                // service.
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private static void WaitUntil(Func<bool> done, string what)
        {
            DateTime until = DateTime.UtcNow + Wait;
            // The condition is checked before the deadline and then every 200 ms. One that holds
            // at the first check returns at once, and the longest wait is about 30 s plus one
            // poll.
            while (!done())
            {
                if (DateTime.UtcNow > until)
                    throw new System.TimeoutException(what);
                Thread.Sleep(200);
            }
        }

        public static ServiceState GetServiceStatus(string serviceName)
        {
            // Here installed means a record file exists, and running is judged only by the lock
            // file's process.
            if (NoServiceManager)
                return !ServiceIsInstalled(serviceName) ? ServiceState.NotFound : IsRunningUnderMonoService(serviceName) ? ServiceState.Running : ServiceState.Stopped;
            using (var service = new ServiceController(serviceName))
            {
                try
                {
                    // Status throws InvalidOperationException when no service has this name, and
                    // that is turned into NotFound.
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
            if (NoServiceManager)
                return File.Exists(RecordFile(serviceName));
            // Service names are compared ignoring case.
            return ServiceController.GetServices().Any(s => s.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase));
        }

        public static void InstallAndStart(string serviceName, string displayName, string fileName)
        {
            if (NoServiceManager)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(RecordFile(serviceName)));
                // The record holds only the program's path; StartService reads it back and trims
                // it.
                File.WriteAllText(RecordFile(serviceName), fileName);
                StartService(serviceName);
                return;
            }
            // sc.exe expects a space after each "option=", as in binPath= "..."; start= auto makes
            // the service start with the system.
            var create = new ProcessStartInfo("sc.exe", string.Format("create \"{0}\" binPath= \"{1}\" DisplayName= \"{2}\" start= auto", serviceName, fileName, displayName))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process sc = Process.Start(create))
            {
                sc.WaitForExit();
                // Any non-zero exit ends here with an exception, before a start is tried.
                if (sc.ExitCode != 0)
                    throw new InvalidOperationException(string.Format("sc.exe could not create the service {0} (exit code {1})", serviceName, sc.ExitCode));
            }
            StartService(serviceName);
        }

        public static void StartService(string serviceName)
        {
            if (NoServiceManager)
            {
                if (!ServiceIsInstalled(serviceName))
                    throw new InvalidOperationException(string.Format("Service {0} was not found", serviceName));
                string program = File.ReadAllText(RecordFile(serviceName)).Trim();
                // mono-service is told where to write its lock file (-l) and to run in the
                // program's directory (-d). The started process is not kept; the lock file is how
                // it is found later.
                Process.Start(new ProcessStartInfo("mono-service", string.Format("-l:\"{0}\" -d:\"{1}\" \"{2}\"", LockFile(serviceName), Path.GetDirectoryName(program), program)) { UseShellExecute = false });
                // Returns once the lock file names a live process, or throws
                // System.TimeoutException after 30 s.
                WaitUntil(() => IsRunningUnderMonoService(serviceName), string.Format("The service {0} did not start", serviceName));
                return;
            }
            using (var service = new ServiceController(serviceName))
            {
                service.Start();
                // WaitForStatus throws System.ServiceProcess.TimeoutException after 30 s, which is
                // a different type from the one WaitUntil throws.
                service.WaitForStatus(ServiceControllerStatus.Running, Wait);
            }
        }

        public static void StopService(string serviceName)
        {
            if (NoServiceManager)
            {
                if (IsRunningUnderMonoService(serviceName))
                    Process.Start("kill", File.ReadAllText(LockFile(serviceName)).Trim()).WaitForExit();
                WaitUntil(() => !IsRunningUnderMonoService(serviceName), string.Format("The service {0} did not stop", serviceName));
                return;
            }
            using (var service = new ServiceController(serviceName))
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, Wait);
            }
        }
    }
}
