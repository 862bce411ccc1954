// Console host of the MQTT broker stand-in: MqttBrokerStandIn.exe [port=1883] [key]
// Type "publish <topic> <text>" to send a message to the topic's subscribers, "quit" (or end the input) to stop.
using System;

namespace StandIns.MqttBroker
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1883;
            using (var broker = new MqttBroker(port, args.Length > 1 ? args[1] : null))
            {
                broker.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("MQTT broker stand-in on 127.0.0.1:" + port);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    var parts = input.Split(new[] { ' ' }, 3);
                    if (parts.Length == 3 && parts[0] == "publish")
                        broker.Publish(parts[1], parts[2]);
                }
            }
        }
    }
}
