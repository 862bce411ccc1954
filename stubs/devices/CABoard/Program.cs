// Console host of the relay board stand-in:
//   CABoardStandIn.exe <pty> [proxr|2relay]
// proxr (default) answers CABoard8/CABoard16/CABoardMultiOpen, 2relay the two-relay CABoard. "quit" stops it.
using System;

namespace StandIns.CABoard
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: CABoardStandIn.exe <pty> [proxr|2relay]");
                return;
            }
            var model = args.Length > 1 && args[1] == "2relay" ? BoardModel.TwoRelay : BoardModel.ProXR;
            using (var board = new RelayBoard(args[0], model))
            {
                board.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("Relay board stand-in (" + model + ") on " + args[0]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit") { }
            }
        }
    }
}
