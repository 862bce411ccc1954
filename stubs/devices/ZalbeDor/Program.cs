// Console host of the GenTop near-field reader stand-in: GenTopReaderStandIn.exe PORT [major=2] [minor=5].
// Type "tag HEX" to lay a tag on the reader, "quit" to stop.
using System;

namespace StandIns.ZalbeDor
{
    static class Program
    {
        static void Main(string[] args)
        {
            byte major = args.Length > 1 ? byte.Parse(args[1]) : (byte)2;
            byte minor = args.Length > 2 ? byte.Parse(args[2]) : (byte)5;
            using (var reader = new GenTopReader(args[0], major, minor))
            {
                reader.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("GenTop reader stand-in on " + args[0] + ", firmware " + major + "." + minor);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (w.Length == 2 && w[0] == "tag") reader.PresentTag(w[1]);
                }
            }
        }
    }
}
