// Console host of the DorlaVia cloud stand-in:
// DorlaViaStandIn.exe httpPort mqttPort systemKey deviceName activeKey readerIp[=name] ...
// Type "drop" to close the MQTT connections, "quit" to stop.
using System;

namespace StandIns.DorlaVia
{
    /// <summary>
    /// Runs a DorlaViaCloud with one device per argument from the sixth on, and prints its
    /// timestamped log until input ends or "quit" is typed.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            using (var cloud = new DorlaViaCloud(int.Parse(args[0]), int.Parse(args[1]))
            {
                SystemKey = args[2], DeviceName = args[3], ActiveKey = args[4]
            })
            {
                for (int i = 5; i < args.Length; i++)
                {
                    var parts = args[i].Split('=');
                    cloud.Devices.Add(new DorlaViaCloud.Device
                    {
                        IpAddress = parts[0],
                        Name = parts.Length > 1 ? parts[1] : parts[0],
                        ReportingInterval = 300
                    });
                }
                cloud.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("DorlaVia stand-in: HTTP 127.0.0.1:" + args[0] + ", MQTT 127.0.0.1:" + args[1]);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                    if (input == "drop") cloud.DropClients();
            }
        }
    }
}
