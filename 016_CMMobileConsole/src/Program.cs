/*
 * Registers or unregisters the mobile service with the Windows service manager, or runs it, either
 * under the service manager or as a console program. Main looks for -INSTALL or -REMOVE first and
 * hands off to InstallOrRemoveService, which returns without starting the listener. Otherwise
 * IsService decides whether ServiceBase.Run hosts the MobileService or the console keeps it
 * running until a key is pressed. A switch combination that is not accepted prints help text
 * through DisplayUsage.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.ServiceProcess;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Util;

namespace CMMobileConsole
{
    internal static class Program
    {
        /// <summary>
        ///     Mobile Service entry point
        /// </summary>
        /// <param name="args"></param>
        private static void Main(string[] args)
        {
            // Check if we have to install or remove the service. If no install/remove
            // switch is present we start the service normally.

            if (CommandLineManager.Global.HasSwitch("-INSTALL") ||
                CommandLineManager.Global.HasSwitch("-REMOVE"))
            {
                InstallOrRemoveService();
                // Returning here means an install or remove run never also starts the listener.
                return;
            }

            var service = new MobileService();

            // StartInteractive queues the listener on a thread pool thread and returns at once, so
            // Console.Read is what keeps the process alive. StopInteractive only clears the
            // manager's ContinueListening flag.
            if (!IsService())
            {
                try
                {
                    // run as console app to make debugging easier
                    service.StartInteractive(args);

                    Console.WriteLine("Service is running. Press any key to stop...");
                    Console.Read();
                    service.StopInteractive();
                }
                catch (Exception e)
                {
                    // Only exceptions thrown on this thread while starting or stopping arrive
                    // here. Failures on the listener thread are logged and retried inside
                    // MobileService.
                    Console.WriteLine(ExceptionHelper.GetInnermostMessage(e));
                }
            }
            else
            {
                ServiceBase.Run(new ServiceBase[] {service});
            }
        }

        /// <summary>
        ///     Determines whether this executable runs as a service
        /// </summary>
        /// <returns></returns>
        private static bool IsService()
        {
            // A session that is not interactive counts as a service. If the session is
            // interactive, the process still counts as a service when it runs under the system
            // account. If that identity check throws, the result stays false and the program runs
            // as a console app.
            var isService = !Environment.UserInteractive;
            if (!isService)
            {
                try
                {
                    using (var identity = WindowsIdentity.GetCurrent())
                    {
                        isService = identity.IsSystem;
                    }
                }
                catch (Exception)
                {
                }
            }

            return isService;
        }

        /// <summary>
        ///     If command line contains -install then this service is registered and started
        ///     When the switch is -remove the service is stopped (if running) and then uninstalled.
        /// </summary>
        private static void InstallOrRemoveService()
        {
            var installer = new ValviVik.CribMaster.Util.ServiceInstaller();

            // Without a -SERVICE switch, and as the fallback argument of GetSafeArgument, the name
            // is "CribMaster Mobile Service".
            var serviceName = CommandLineManager.Global.HasSwitch("-SERVICE")
                ? CommandLineManager.Global.GetSafeArgument("-SERVICE", 0, "CribMaster Mobile Service")
                : "CribMaster Mobile Service";

            if (CommandLineManager.Global.HasSwitch("-INSTALL"))
            {
                // If -INSTALL has arguments but no -SERVICE switch is given, usage is printed and
                // nothing is installed.
                if ((CommandLineManager.Global.GetArgumentCount("-INSTALL") > 0) &&
                    (!CommandLineManager.Global.HasSwitch("-SERVICE")))
                {
                    DisplayUsage();
                    return;
                }

                // The executable path is quoted so that a path with spaces stays one token in the
                // registered command. Any non-empty text that GetCommandLine returns for the
                // listed switches is appended after it.
                var path = "\"" + Process.GetCurrentProcess().MainModule.FileName + "\"";
                var commandLine = CommandLineParser.Global.GetCommandLine(new[] {"-INSTALL", "-SERVICE"});
                if (!string.IsNullOrEmpty(commandLine))
                    path += " " + commandLine;

                if (installer.InstallService(path, serviceName, serviceName))
                    Console.WriteLine("Service '{0}' successfully installed.", serviceName);
                else
                    Console.WriteLine("Service '{0}' was not installed.", serviceName);
            }
            else if (CommandLineManager.Global.HasSwitch("-REMOVE"))
            {
                // This is the same rule as for install: arguments after -REMOVE need a -SERVICE
                // switch, otherwise only usage is shown.
                if ((CommandLineManager.Global.GetArgumentCount("-REMOVE") > 0) &&
                    (!CommandLineManager.Global.HasSwitch("-SERVICE")))
                {
                    DisplayUsage();
                    return;
                }

                if (installer.UnInstallService(serviceName))
                    Console.WriteLine("Service '{0}' successfully removed.", serviceName);
                else
                    Console.WriteLine("Service '{0}' could not be removed.", serviceName);
            }
        }

        /// <summary>
        ///     Displays how to install or remove a windows service
        /// </summary>
        private static void DisplayUsage()
        {
            var s = new[]
            {
                "DESCRIPTION:",
                "    CribMaster Mobile Service is a service that supports ",
                "    the CribMaster application suite. It is normally run ",
                "    as a service but can also be run as a console application. ",
                "",
                "USAGE:",
                "    To install or remove service: ",
                "    CMMobileConsole {-install | -remove} [-service servicename]",
                "",
                "* The default servicename is 'CribMaster Mobile Service'   ",
                "",
                "    To run service as a console application:",
                "    CMMobileConsole",
                ""
            };

            // The array is printed in order, one console line per entry, and the empty entries
            // give blank lines.
            foreach (var line in s)
                    Console.WriteLine(line);
        }
    }
}
