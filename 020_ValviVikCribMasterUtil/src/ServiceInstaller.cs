using System;
using System.Runtime.InteropServices;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Registers and removes a Windows service with the service control manager (advapi32). Where
    /// there is no service control manager (Linux/Mono) both calls report failure.
    /// </summary>
    public class ServiceInstaller
    {
        private const int SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const int SERVICE_ALL_ACCESS = 0xF01FF;
        private const int SERVICE_WIN32_OWN_PROCESS = 0x10;
        private const int SERVICE_AUTO_START = 2;
        private const int SERVICE_ERROR_NORMAL = 1;
        private const int SERVICE_CONTROL_STOP = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct SERVICE_STATUS
        {
            public int dwServiceType;
            public int dwCurrentState;
            public int dwControlsAccepted;
            public int dwWin32ExitCode;
            public int dwServiceSpecificExitCode;
            public int dwCheckPoint;
            public int dwWaitHint;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machine, string database, int access);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateService(IntPtr scm, string name, string displayName, int access,
            int serviceType, int startType, int errorControl, string binaryPath, string loadOrderGroup,
            IntPtr tagId, string dependencies, string user, string password);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr scm, string name, int access);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DeleteService(IntPtr service);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool ControlService(IntPtr service, int control, ref SERVICE_STATUS status);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        /// <summary>
        /// Creates an automatically started service running the given command line.
        /// </summary>
        public bool InstallService(string svcPath, string svcName, string svcDispName)
        {
            try
            {
                IntPtr scm = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
                if (scm == IntPtr.Zero)
                    return false;
                try
                {
                    IntPtr svc = CreateService(scm, svcName, svcDispName, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,
                        SERVICE_AUTO_START, SERVICE_ERROR_NORMAL, svcPath, null, IntPtr.Zero, null, null, null);
                    if (svc == IntPtr.Zero)
                        return false;
                    CloseServiceHandle(svc);
                    return true;
                }
                finally
                {
                    CloseServiceHandle(scm);
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                StaticLogger<ServiceInstaller>.LogErrorException("No service control manager", e);
                return false;
            }
        }

        /// <summary>
        /// Stops the service if it runs, then deletes it.
        /// </summary>
        public bool UnInstallService(string svcName)
        {
            try
            {
                IntPtr scm = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
                if (scm == IntPtr.Zero)
                    return false;
                try
                {
                    IntPtr svc = OpenService(scm, svcName, SERVICE_ALL_ACCESS);
                    if (svc == IntPtr.Zero)
                        return false;
                    try
                    {
                        SERVICE_STATUS status = new SERVICE_STATUS();
                        ControlService(svc, SERVICE_CONTROL_STOP, ref status);
                        return DeleteService(svc);
                    }
                    finally
                    {
                        CloseServiceHandle(svc);
                    }
                }
                finally
                {
                    CloseServiceHandle(scm);
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                StaticLogger<ServiceInstaller>.LogErrorException("No service control manager", e);
                return false;
            }
        }
    }
}
