// Console host of the Identix harvester stand-in:
//   IdentixStandIn.exe <pty>
// Type "add <EPC hex>" / "remove <EPC hex>" to move tags into and out of the field, "quit" to stop.
// For the driver's discovery the pty must be listed by SerialPort.GetPortNames(): on Linux link it as /dev/ttyUSB...
using System;

namespace StandIns.Identix
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: IdentixStandIn.exe <pty>");
                return;
            }
            using (var harvester = new Harvester(args[0]))
            {
                harvester.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("Identix harvester stand-in on " + args[0]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(' ');
                    if (w.Length == 2 && w[0] == "add") harvester.Add(w[1]);
                    else if (w.Length == 2 && w[0] == "remove") harvester.Remove(w[1]);
                }
            }
        }
    }
}
