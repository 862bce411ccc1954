/*
 * Entry point that either registers or unregisters the agent as a Windows service, or runs it.
 * Install and remove switches go through InstallOrRemoveService, which picks the service name and
 * builds the start command line. Without those switches, one CmAgentClass instance is hosted
 * either in a console session or under the service control manager. DisplayUsage prints help when
 * the switch arguments are inconsistent.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.ServiceProcess;
using CmAgent;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Util;

namespace CmAgent
{
    static class Program
    {
        #region Methods...

        static void Main(string[] args)
        {
            // Install and remove requests never start the service. If both switches are given,
            // InstallOrRemoveService handles only -INSTALL.
            if (CommandLineManager.Global.HasSwitch("-INSTALL") ||
                CommandLineManager.Global.HasSwitch("-REMOVE"))
            {
                InstallOrRemoveService();
            }
            else
            {
                CmAgentClass service = new CmAgentClass();
                // A console session hosts the service directly. A process launched by the service
                // control manager takes the ServiceBase path below.
                if (Environment.UserInteractive)
                {
                    try
                    {
                        service.StartInteractive(args);
                        Console.WriteLine("Service is running. Press any key to stop...");
                        // Blocks until console input arrives, then stops the service that
                        // StartInteractive began.
                        Console.Read();
                        service.StopInteractive();
                    }
                    catch (Exception ex)
                    {
                        // Only the innermost exception message is printed. If StartInteractive or
                        // the read throws, StopInteractive is not reached.
                        Console.WriteLine(ExceptionHelper.GetInnermostMessage(ex));

                    }
                }
                else
                {
                    // The agent role is set only in service mode, before ServiceBase.Run blocks
                    // for the lifetime of the service.
                    ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.AgentService;
                    ServiceBase[] ServicesToRun;
                    ServicesToRun = new ServiceBase[] { service };
                    ServiceBase.Run(ServicesToRun);
                }
            }
        }

        /// <summary>
        /// Reads the global switches and calls the installer once. It writes the outcome or the
        /// usage text to the console.
        /// </summary>
        static void InstallOrRemoveService()
        {
            ValviVik.CribMaster.Util.ServiceInstaller installer = new ValviVik.CribMaster.Util.ServiceInstaller();
            string serviceName;
            // Determine the service name.
            if (!CommandLineManager.Global.HasSwitch("-SERVICE"))
            {
                serviceName = "CribMaster Agent";
            }
            else
            {
                // Takes the first argument after -SERVICE, passing the default name as the
                // fallback value.
                serviceName = CommandLineManager.Global.GetSafeArgument("-SERVICE", 0, "CribMaster Agent");
            }
            if (CommandLineManager.Global.HasSwitch("-INSTALL"))
            {
                // Extra arguments after -INSTALL are rejected unless -SERVICE is present. For
                // example, "cmagent -install foo" prints usage and installs nothing.
                if (CommandLineManager.Global.GetArgumentCount("-INSTALL") > 0 &&
                    !CommandLineManager.Global.HasSwitch("-SERVICE"))
                {
                    DisplayUsage();
                }
                else
                {
                    // Determine executable path.
                    string path = "\"" + Process.GetCurrentProcess().MainModule.FileName + "\"";
                    // Add any straggling arguments.
                    string parameters =
                        CommandLineParser.Global.GetCommandLine("-INSTALL",
                            "-SERVICE");
                    // The leftover switches become the service's start arguments, e.g.
                    // C:\a\cmagent.exe plus -x 1 gives "C:\a\cmagent.exe" -x 1.
                    if (!string.IsNullOrEmpty(parameters))
                        path += " " + parameters;
                    // The same name is passed as both the second and third installer arguments.
                    // Its boolean result only chooses the console message.
                    if (installer.InstallService(path, serviceName, serviceName))
                    {
                        Console.WriteLine("Service '{0}' successfully installed.", serviceName);
                    }
                    else
                    {
                        Console.WriteLine("Service '{0}' was not installed.", serviceName);
                    }
                }
            }
            else if (CommandLineManager.Global.HasSwitch("-REMOVE"))
            {
                // Same argument rule as for install. "cmagent -remove foo" without -SERVICE shows
                // usage instead of removing anything.
                if (CommandLineManager.Global.GetArgumentCount("-REMOVE") > 0 &&
                    !CommandLineManager.Global.HasSwitch("-SERVICE"))
                {
                    DisplayUsage();
                }
                else
                {
                    // Removal goes by serviceName alone, so it must match the name given at
                    // install time, or the default.
                    if (installer.UnInstallService(serviceName))
                    {
                        Console.WriteLine("Service '{0}' successfully removed.", serviceName);
                    }
                    else
                    {
                        Console.WriteLine("Service '{0}' could not be removed.", serviceName);
                    }
                }
            }
        }

        /// <summary>
        /// Prints fixed help text line by line. The empty entries produce blank separator lines.
        /// </summary>
        static void DisplayUsage()
        {
            string[] helpInfo = new string[]
            {
                "DESCRIPTION:", 
                "    CribMaster Agent is a service that supports ",
                "    the CribMaster application suite. It is normally run ",
                "    as a service but can also be run as a console application. ",
                string.Empty,
                "USAGE:",
                "    To install or remove service: ",
		        "    cmagent {-install | -remove} [-service servicename]",
                string.Empty,
                string.Format("* The default servicename is '{0}'   ", "CribMaster Agent"),
                string.Empty,
	            "    To run service as a console application:", 
                "    cmagent",
                string.Empty
            };
            foreach (string s in helpInfo)
                Console.WriteLine(s);
        }
        #endregion
    }
}
