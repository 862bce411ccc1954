// Console host of the ATR Classic stand-in: ATRClassicStandIn.exe [port=5000].
// It answers the cabinet's init with INVENTORYFIRST (to learn what the cabinet holds) and prints
// every report. Type a command to send it as is (e.g. INVENTORY, UNLOCK[010], FLUSH), "quit" to stop.
using System;

namespace StandIns.ATRClassic
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5000;
            using (var host = new ATRClassicHost(port))
            {
                host.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                host.ReportReceived += report =>
                {
                    Console.WriteLine("report: " + report);
                    if (report.Type == "ACABInit")
                        host.Send("INVENTORYFIRST");
                    else if (report.Type == "ACABInventory")
                        Console.WriteLine("cabinet holds " + report["trans-tag-count"] + " tag(s)");
                };
                Console.WriteLine("ATR Classic stand-in on 127.0.0.1:" + host.Port);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    if (input.Length == 0)
                        continue;
                    try
                    {
                        host.Send(input);
                    }
                    catch (InvalidOperationException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }
}
