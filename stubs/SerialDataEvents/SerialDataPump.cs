// Platform stand-in for a SerialPort behaviour that Mono 6.8 lacks: its SerialPort never raises DataReceived (the
// event can be subscribed, but nothing fires it). Start(port), called beside the subscription once the port is open,
// raises the port's DataReceived with SerialData.Chars through Mono's own OnDataReceived whenever bytes arrive, from
// one thread of its own, as .NET Framework's event thread does. The thread ends when the port closes or is disposed,
// or when its AppDomain unloads (Mono aborts a thread still polling a port then, and may crash doing so);
// a second Start on a port already served does nothing. Under .NET Framework, which raises the event itself, it
// does nothing.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace SerialDataEvents
{
    public static class SerialDataPump
    {
        static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;
        static readonly HashSet<SerialPort> Served = new HashSet<SerialPort>();
        static readonly List<Thread> Threads = new List<Thread>();
        static volatile bool unloading;
        static readonly MethodInfo Raise = typeof(SerialPort).GetMethod("OnDataReceived",
            BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);

        static SerialDataPump()
        {
            AppDomain.CurrentDomain.DomainUnload += (sender, args) =>
            {
                Thread[] running;
                lock (Served)
                {
                    unloading = true;
                    running = Threads.ToArray();
                }
                foreach (Thread thread in running)
                    thread.Join(1000);
            };
        }

        public static void Start(SerialPort port)
        {
            if (!OnMono || port == null || !port.IsOpen)
                return;
            var thread = new Thread(() => Run(port)) { IsBackground = true, Name = "SerialDataPump " + port.PortName };
            lock (Served)
            {
                if (!Served.Add(port))
                    return;
                Threads.Add(thread);
            }
            thread.Start();
        }

        static void Run(SerialPort port)
        {
            var chars = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);
            // The count of bytes that a handler left unread: raised again only when more arrive.
            int left = -1;
            while (true)
            {
                lock (Served)
                    if (unloading || !port.IsOpen)
                    {
                        Served.Remove(port);
                        Threads.Remove(Thread.CurrentThread);
                        return;
                    }
                try
                {
                    int waiting = port.BytesToRead;
                    if (waiting > 0 && waiting != left)
                    {
                        Raise.Invoke(port, new object[] { chars });
                        left = port.IsOpen && port.BytesToRead == waiting ? waiting : -1;
                    }
                    else if (waiting == 0)
                        left = -1;
                }
                catch (Exception)
                {
                    // A handler that throws is the driver's; the event thread carries on.
                }
                Thread.Sleep(20);
            }
        }
    }
}
