// Console host of the ToolCube controller stand-in:
//   ToolCubeStandIn.exe <pty> [station]
// Commands on stdin: "speedfault" (the next vend trips the speed sensor), "nohome" (the home switch stops
// answering), "noise" (the next frame arrives garbled and is NAKed), "ok" (clears these), "quit".
using System;

namespace StandIns.ToolCube
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ToolCubeStandIn.exe <pty> [station]");
                return;
            }
            int station = args.Length > 1 ? int.Parse(args[1]) : 1;
            using (var cube = new CubeController(args[0], station))
            {
                cube.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("ToolCube stand-in, station " + station + ", on " + args[0]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    if (input == "speedfault") cube.SpeedFaultOnNextVend = true;
                    else if (input == "nohome") cube.HomeSwitchFailed = true;
                    else if (input == "noise") cube.LineNoiseOnNextFrame = true;
                    else if (input == "ok") { cube.SpeedFaultOnNextVend = false; cube.HomeSwitchFailed = false; }
                }
            }
        }
    }
}
