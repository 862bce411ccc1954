// Console host of the MagLock One drawer controller stand-in:
//   MagLockOneStandIn.exe <pty> [station=1] [drawers=16]
// An open drawer is pushed shut 10 s after it was pulled open, or when "close" is typed; "quit" stops it.
using System;

namespace StandIns.MagLockOne
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: MagLockOneStandIn.exe <pty> [station] [drawers]");
                return;
            }
            int station = args.Length > 1 ? int.Parse(args[1]) : 1;
            int drawers = args.Length > 2 ? int.Parse(args[2]) : 16;
            using (var controller = new DrawerController(args[0], station, drawers) { CloseDelay = 10000 })
            {
                controller.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("MagLock One stand-in, station " + station + ", " + drawers + " drawers, on " + args[0]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    if (input == "close") controller.Close();
                }
            }
        }
    }
}
