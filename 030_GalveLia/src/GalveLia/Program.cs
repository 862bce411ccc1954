/*
 * Acts as the updater that runs between two launches of an application. If given a process name as
 * its first argument, it first waits for every process with that name to exit. It then applies the
 * staged files from the Update folder through ApplicationSync.UpdateApplicationSync, which also
 * runs pending patches. Finally it starts the executable whose name is this program's own name
 * with "-boot" removed. Progress and errors go to the console and are appended to UpdateLog.txt.
 */
using VelneTor;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace GalveLia
{
    class Program
    {
        /// <summary>
        /// The path is relative, so the log is written in the current working directory, not
        /// necessarily beside the executable.
        /// </summary>
        public static readonly string LogFile = string.Intern("UpdateLog.txt");
        static string FileName;
        
        /// <summary>
        /// args[0] is the name of the process to wait for; RestartApplication passes its own
        /// process name here when it launches this booter.
        /// </summary>
        static void Main(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                var BootProcessName = args[0];
                var processes = Process.GetProcessesByName(BootProcessName);
                controller_InfoMessage(String.Format(Properties.Resources.Please_wait_while_0_completes_the_upgrade_process, BootProcessName));
                // Polls every 250 ms until no process with that name remains, so staged files are
                // not copied over executables still in use.
                while (processes != null && processes.Length > 0)
                {
                    System.Threading.Thread.Sleep(250);
                    processes = Process.GetProcessesByName(BootProcessName);
                }
            }
            var updateLogFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),"BooterLog.txt");
            try
            {
              // Both handlers are attached before the update runs, so every copy result and
              // failure reported during the run is shown and logged.
              var controller = new ApplicationSync() ;
              controller.ErrorMessage += new System.Action<string>(controller_ErrorMessage);
              controller.InfoMessage += new Action<string>(controller_InfoMessage);              
              controller.UpdateApplicationSync();
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}\n{1}", ex.Message, ex.StackTrace);
                Console.WriteLine(Properties.Resources.Press_any_key_to_continue);
                Console.ReadLine();
            }
            FileName = Path.GetFileName(Application.ExecutablePath);
            // Derives the main executable from this one, e.g. "App-boot.exe" in the startup folder
            // becomes "App.exe".
            FileName = Path.Combine(Application.StartupPath, FileName.Replace("-boot", String.Empty));
            if (File.Exists(FileName))
            {
                Process.Start(FileName);
            }
            else
            {
                Console.WriteLine(Properties.Resources.Unable_to_locate_secondary_application_0, FileName);
                Console.WriteLine(Properties.Resources.Press_any_key_to_exit);
                Console.ReadLine();
            }
        }

        static void controller_InfoMessage(string obj)
        {
            Console.WriteLine(obj);
            File.AppendAllText(LogFile, string.Format("{1}\tINFO :{0}\r\n", obj, DateTime.Now));
        }

        static void controller_ErrorMessage(string obj)
        {
            Console.WriteLine(obj);
            File.AppendAllText(LogFile, string.Format("{1}\tERROR:{0}\r\n", obj, DateTime.Now));
        }
        static string ApplicationPath()
        {
            return Application.StartupPath;
        }
    }
}
