// Console host of the Matrix/FlipTop controller stand-in: MatrixControllerStandIn.exe [port=8001] [drawers=16].
// Type "close N" to shut drawer N (the controller then reports DrawerClosed), "leave N" so that nobody pulls
// drawer N when it is released (DrawerRemainedClosed), "quit" to stop.
using System;

namespace StandIns.Ralnotro
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8001;
            int drawers = args.Length > 1 ? int.Parse(args[1]) : 16;
            using (var controller = new MatrixController(port, drawers))
            {
                controller.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("Matrix controller stand-in on 127.0.0.1:" + controller.Port + ", " + drawers + " drawers");
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(' ');
                    if (w.Length == 2 && w[0] == "close") controller.CloseDrawer(int.Parse(w[1]));
                    if (w.Length == 2 && w[0] == "leave") controller.LeaveShut(int.Parse(w[1]));
                }
            }
        }
    }
}
