// Console host of the LLRP reader stand-in: LLRPReaderStandIn.exe [port=5084] [EPC[=user memory text]]...
// With no tags given, two tags are in its field. Type "add EPC [antenna]" to put a tag in its field (on antenna 1 by
// default; a tag already there stays on its other antennas), "remove EPC" to take it out, "quit" to stop.
using System;
using System.Linq;

namespace StandIns.LLRP
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5084;
            var tags = args.Skip(1).ToList();
            if (tags.Count == 0) tags.AddRange(new[] { "E20034120000000000000001=SN1001|PN-A", "E20034120000000000000002" });
            using (var reader = new LLRPReader("127.0.0.1", port))
            {
                reader.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                foreach (var t in tags)
                {
                    var parts = t.Split(new[] { '=' }, 2);
                    reader.AddTag(parts[0], parts.Length > 1 ? LLRPReader.TextToWords(parts[1]) : new ushort[0]);
                }
                Console.WriteLine("LLRP reader stand-in on 127.0.0.1:" + port + ", " + tags.Count + " tags in its field");
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    var words = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length >= 2 && words[0] == "add")
                        reader.AddTag(words[1], new ushort[0], words.Length > 2 ? ushort.Parse(words[2]) : (ushort)1);
                    else if (words.Length == 2 && words[0] == "remove")
                        reader.RemoveTag(words[1]);
                }
            }
        }
    }
}
