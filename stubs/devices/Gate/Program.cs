// Console host of the gate stand-ins:
//   GateStandIn.exe reader <pty>   each line typed is a badge passing the reader (e.g. /E20105)
//   GateStandIn.exe pencom <pty>   a Pencom relay board that logs what the gate sends
// (The NCD relay is CABoardStandIn.exe <pty> 2relay.) "quit" stops it.
using System;

namespace StandIns.Gate
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 2 || (args[0] != "reader" && args[0] != "pencom"))
            {
                Console.WriteLine("usage: GateStandIn.exe reader|pencom <pty>");
                return;
            }
            Action<string> log = line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
            string input;
            if (args[0] == "reader")
            {
                using (var reader = new BadgeReader(args[1]))
                {
                    reader.Log += log;
                    Console.WriteLine("Badge reader stand-in on " + args[1] + "; type a badge, or quit");
                    while ((input = Console.ReadLine()) != null && input != "quit")
                        reader.Scan(input);
                }
            }
            else
            {
                using (var relay = new PencomRelay(args[1]))
                {
                    relay.Log += log;
                    Console.WriteLine("Pencom relay stand-in on " + args[1]);
                    while ((input = Console.ReadLine()) != null && input != "quit") { }
                }
            }
        }
    }
}
