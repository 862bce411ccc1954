// Stand-in for a SerialPort behaviour that Mono 6.8 lacks: its SerialPort never raises DataReceived (the event can
// be subscribed, but nothing fires it). Pump(port) watches an open port and, while bytes wait in it, raises the
// port's DataReceived with SerialData.Chars through Mono's own OnDataReceived, as .NET Framework does from its
// event thread. Under .NET Framework it does nothing.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace StandIns.Identix
{
    public static class MonoSerialEvents
    {
        public static IDisposable Pump(SerialPort port)
        {
            var pump = new PortPump(port);
            if (Type.GetType("Mono.Runtime") != null)
                new Thread(pump.Run) { IsBackground = true }.Start();
            return pump;
        }

        sealed class PortPump : IDisposable
        {
            static readonly MethodInfo Raise = typeof(SerialPort).GetMethod("OnDataReceived",
                BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);

            readonly SerialPort port;
            volatile bool running = true;

            public PortPump(SerialPort port) { this.port = port; }

            public void Run()
            {
                var chars = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);
                while (running)
                {
                    try
                    {
                        if (port.IsOpen && port.BytesToRead > 0)
                            Raise.Invoke(port, new object[] { chars });
                    }
                    catch (Exception)
                    {
                        // A handler that throws is the driver's; .NET Framework's event thread carries on too.
                    }
                    Thread.Sleep(20);
                }
            }

            public void Dispose() { running = false; }
        }
    }
}
