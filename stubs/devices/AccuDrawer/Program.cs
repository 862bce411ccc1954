// Console host of the battery stand-in:
//   AccuDrawerStandIn.exe <pty> [charge] [periodMs]
// Pushes "B:NN" every periodMs (default 5000). A number typed sets the charge and pushes it; "quit" stops it.
using System;

namespace StandIns.AccuDrawer
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: AccuDrawerStandIn.exe <pty> [charge] [periodMs]");
                return;
            }
            int charge = args.Length > 1 ? int.Parse(args[1]) : 85;
            int period = args.Length > 2 ? int.Parse(args[2]) : 5000;
            using (var battery = new Battery(args[0], charge, period))
            {
                Console.WriteLine("Battery stand-in on " + args[0] + " at " + battery.Charge + "%");
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    int value;
                    if (int.TryParse(input, out value))
                    {
                        battery.Charge = value;
                        battery.Push();
                    }
                }
            }
        }
    }
}
