// Console host of the XR series reader stand-in: MotorolaXRStandIn.exe [port=80] [zone=XR1].
// Type "tag EPC ANTENNA RSSI" to put a tag in the field, "gone EPC" to take it out, "quit" to stop.
using System;

namespace StandIns.MotorolaXR
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 80;
            string zone = args.Length > 1 ? args[1] : "XR1";
            using (var reader = new XRReaderDevice(port, zone))
            {
                reader.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("XR reader stand-in on http://127.0.0.1:" + port + "/cgi-bin/, zone " + zone);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (w.Length == 4 && w[0] == "tag") reader.Place(w[1], int.Parse(w[2]), int.Parse(w[3]));
                    else if (w.Length == 2 && w[0] == "gone") reader.Remove(w[1]);
                }
            }
        }
    }
}
