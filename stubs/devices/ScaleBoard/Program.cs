// Console host of the scale-board stand-in:
//   ScaleBoardStandIn.exe <pty> [id:channels[:model]] ...     (default: 0101:6:SC0025 0102:6:SC0025)
// Then, on standard input: "load <id> <channel> <lb>", "motion <id> <channel> on|off", "quit".
using System;
using System.Globalization;
using System.Linq;

namespace StandIns.ScaleBoard
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ScaleBoardStandIn.exe <pty> [id:channels[:model]] ...");
                return;
            }
            var specs = args.Length > 1 ? args.Skip(1).ToArray() : new[] { "0101:6:SC0025", "0102:6:SC0025" };
            var boards = specs.Select(s => s.Split(':'))
                .Select(p => new Board(p[0], int.Parse(p[1]), p.Length > 2 ? p[2] : "SC0025")).ToArray();
            using (var bus = new ScaleBus(args[0], boards))
            {
                bus.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("Scale board stand-in on " + args[0] + ": " + string.Join(" ", specs));
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    var w = input.Split(' ');
                    try
                    {
                        var channel = bus[w[1]].Channels[int.Parse(w[2])];
                        if (w[0] == "load")
                            channel.Load = double.Parse(w[3], CultureInfo.InvariantCulture);
                        else if (w[0] == "motion")
                            channel.InMotion = w[3] == "on";
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("load <id> <channel> <lb> | motion <id> <channel> on|off | quit");
                    }
                }
            }
        }
    }
}
