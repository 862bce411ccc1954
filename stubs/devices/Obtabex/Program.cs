// Runs the carousel bus stand-in by hand: ObtabexStandIn.exe <device end of the pty> [zone ...]
// (default one carousel at zone 128); prints what the modules do.
using System;
using System.Linq;
using System.Threading;

namespace StandIns.Obtabex
{
    static class Program
    {
        static void Main(string[] args)
        {
            var zones = args.Skip(1).Select(int.Parse).DefaultIfEmpty(128);
            using (var bus = new CarouselBus(args[0], 1000, zones.Select(z => new CarouselBus.Module { Zone = z }).ToArray()))
            {
                int seen = 0;
                while (true)
                {
                    var history = bus.History();
                    for (; seen < history.Length; seen++)
                        Console.WriteLine(history[seen]);
                    Thread.Sleep(200);
                }
            }
        }
    }
}
