using System;
using System.Diagnostics;

namespace TopShelf
{
    /// <summary>
    /// A program that this process starts and that must not outlive it: started at construction,
    /// ended when this process exits.
    /// </summary>
    public class ChildProcess
    {
        private readonly Process process;

        public ChildProcess(string path)
        {
            process = Process.Start(new ProcessStartInfo(path) { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Kill();
        }

        public void Kill()
        {
            try
            {
                if (!process.HasExited)
                    process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
