// Console host of the RalriBex stand-ins:
//   RalriBexStandIn.exe gateway [port=8080]           the tokenizing gateway on http://127.0.0.1:port/
//   RalriBexStandIn.exe reader <pty> [serial=...]     the card reader on the device end of a socat pty
// The reader takes "swipe <PAN> <SURNAME/GIVEN> <YYMM>" lines on standard input; "quit" stops either.
using System;

namespace StandIns.RalriBex
{
    static class Program
    {
        static void Main(string[] args)
        {
            Action<string> log = line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
            IDisposable standIn;
            CardReader reader = null;
            if (args.Length > 0 && args[0] == "gateway")
            {
                var gateway = new Gateway(args.Length > 1 ? int.Parse(args[1]) : 8080);
                gateway.Log += log;
                Console.WriteLine("P2PE gateway stand-in on http://127.0.0.1:" + gateway.Port + "/");
                standIn = gateway;
            }
            else if (args.Length > 1 && args[0] == "reader")
            {
                reader = new CardReader(args[1], args.Length > 2 ? args[2] : "STANDIN001");
                reader.Log += log;
                Console.WriteLine("Card reader stand-in on " + args[1]);
                standIn = reader;
            }
            else
            {
                Console.WriteLine("usage: RalriBexStandIn.exe gateway [port] | reader <pty> [serial]");
                return;
            }
            using (standIn)
            {
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(' ');
                    if (reader != null && w.Length == 4 && w[0] == "swipe") reader.Swipe(w[1], w[2], w[3]);
                }
            }
        }
    }
}
