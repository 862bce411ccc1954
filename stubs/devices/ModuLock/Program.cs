// Console host of the ModuLock locker-wall stand-in:
//   ModuLockStandIn.exe <pty> [station] [lockers]
// The wall answers on stations station .. station + (lockers-1)/80 (one controller block per 80 lockers).
// "quit" stops it.
using System;

namespace StandIns.ModuLock
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ModuLockStandIn.exe <pty> [station] [lockers]");
                return;
            }
            int station = args.Length > 1 ? int.Parse(args[1]) : 1;
            int lockers = args.Length > 2 ? int.Parse(args[2]) : 80;
            using (var wall = new LockerWall(args[0], station, lockers))
            {
                wall.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("ModuLock stand-in, station " + station + ", " + lockers + " lockers, on " + args[0]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit") { }
            }
        }
    }
}
