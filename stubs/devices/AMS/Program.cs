// Console host of the AMS vending controller stand-in:
//   AMSStandIn.exe <pty>
// Commands on stdin: "stock <motor> <n>", "jam <motor>", "unlock", "lock", "dropsensor on|off",
// "noise" (the next request arrives garbled and is NAKed), "lose" (the next reply frame is lost), "quit".
using System;

namespace StandIns.AMS
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: AMSStandIn.exe <pty>");
                return;
            }
            using (var vmc = new VendingController(args[0]))
            {
                vmc.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("AMS controller stand-in on " + args[0]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(' ');
                    if (w[0] == "stock" && w.Length == 3) vmc.SetStock(int.Parse(w[1]), int.Parse(w[2]));
                    else if (w[0] == "jam" && w.Length == 2) vmc.Jam(int.Parse(w[1]));
                    else if (w[0] == "unlock") vmc.DoorLocked = false;
                    else if (w[0] == "lock") vmc.DoorLocked = true;
                    else if (w[0] == "dropsensor" && w.Length == 2) vmc.DropSensor = w[1] == "on";
                    else if (w[0] == "noise") vmc.LineNoiseOnNextRequest = true;
                    else if (w[0] == "lose") vmc.LoseNextReply = true;
                }
            }
        }
    }
}
