/*
 * Acts as the stand-alone booter for an update. It optionally waits for a named process to exit,
 * polling every 250 ms. It then runs ApplicationSync.UpdateApplicationSync to copy the staged
 * Update folder over the executable's directory and run patches, and finally starts the companion
 * executable. Messages raised by ApplicationSync go through two handlers that print to the console
 * and append to a shared log file. Under Mono, the process lookup falls back to scanning /proc
 * command lines.
 */
using VelneTor;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GalveLia
{
    class Program
    {
        /// <summary>
        /// Relative path, so the log is written in the current working directory rather than next
        /// to the executable.
        /// </summary>
        public static readonly string LogFile = string.Intern("UpdateLog.txt");
        static string FileName;
        
        static void Main(string[] args)
        {
            // args[0] is a process name, which ApplicationSync.RestartApplication passes when it
            // launches this booter after asking the application to exit.
            if (args != null && args.Length > 0)
            {
                var BootProcessName = args[0];
                var processes = GetProcesses(BootProcessName);
                controller_InfoMessage(String.Format(Properties.Resources.Please_wait_while_0_completes_the_upgrade_process, BootProcessName));
                // There is no timeout: the booter keeps polling for as long as any matching
                // process exists.
                while (processes != null && processes.Length > 0)
                {
                    System.Threading.Thread.Sleep(250);
                    processes = GetProcesses(BootProcessName);
                }
            }
            var updateLogFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),"BooterLog.txt");
            try
            {
              var controller = new ApplicationSync() ;
              controller.ErrorMessage += new System.Action<string>(controller_ErrorMessage);
              controller.InfoMessage += new Action<string>(controller_InfoMessage);              
              // Runs on this thread and returns only after files are copied, the Update directory
              // is removed and patches have run.
              controller.UpdateApplicationSync();
            }
            catch (Exception ex)
            {
                // Any exception from the update is printed, and the console waits for Enter before
                // the companion program is started anyway.
                Console.WriteLine("{0}\n{1}", ex.Message, ex.StackTrace);
                Console.WriteLine(Properties.Resources.Press_any_key_to_continue);
                Console.ReadLine();
            }
            FileName = Path.GetFileName(Application.ExecutablePath);
            // Removes every "-boot" in the name, so "MyApp-boot.exe" in the startup directory
            // becomes "MyApp.exe" in the same directory.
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

        /// <summary>
        /// The running application. Under Mono its process is named mono, so there it is the
        /// process whose command line runs the application's exe (name + ".exe").
        /// </summary>
        static Process[] GetProcesses(string name)
        {
            var processes = Process.GetProcessesByName(name);
            // The /proc scan runs only when nothing matched by name and the Mono.Runtime type is
            // present, meaning the code is running under Mono.
            if (processes.Length > 0 || Type.GetType("Mono.Runtime") == null)
                return processes;
            return Process.GetProcesses().Where(p => RunsExe(p.Id, name + ".exe")).ToArray();
        }

        static bool RunsExe(int pid, string exe)
        {
            try
            {
                // /proc/<pid>/cmdline holds NUL-separated arguments; "mono\0/opt/x/MyApp.exe\0"
                // matches "MyApp.exe" because each argument's file name is compared
                // case-insensitively.
                return File.ReadAllText("/proc/" + pid + "/cmdline").Split('\0')
                    .Any(arg => string.Equals(Path.GetFileName(arg), exe, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A process that exits mid-scan, an unreadable entry or a missing /proc all
                // surface as IOException or UnauthorizedAccessException, so that process counts as
                // not running.
                return false;
            }
        }

        static void controller_InfoMessage(string obj)
        {
            Console.WriteLine(obj);
            // Each log line is the local timestamp, a tab, the level tag and the message, ended
            // with CRLF.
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
