// Entry point of the "Last Point Read Configuration Utility", written for this build: the first
// commit's Program is missing.
using System;
using System.Windows.Forms;

namespace LPRViewer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
