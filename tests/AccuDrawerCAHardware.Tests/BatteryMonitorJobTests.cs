using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using StandIns.AccuDrawer;
using ValviVik.ATR.Hardware.Hardware;
using Xunit;

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>The battery pushes "B:NN" at 115200; the monitor reports each new charge.</summary>
    [Collection("rig")]
    public class BatteryMonitorJobTests
    {
        readonly Rig rig;

        public BatteryMonitorJobTests(Rig rig) { this.rig = rig; }

        static SerialPort PortOf(ADBatteryMonitor monitor)
        {
            return (SerialPort)typeof(ADBatteryMonitor).GetField("_port", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(monitor);
        }

        /// <summary>Sends, then waits until the monitor has taken the bytes and handled them.</summary>
        static void Deliver(SerialPort port, Action send)
        {
            send();
            Thread.Sleep(50);
            Rig.WaitFor(() => port.BytesToRead == 0);
            Thread.Sleep(100);
        }

        [Fact]
        public void MonitorReportsEachNewChargeTheBatteryPushes()
        {
            string port = rig.Pair("battery");
            using (var battery = new Battery(port + "-dev", 85))
            {
                var monitor = new ADBatteryMonitor { ComPort = port };
                var changes = new List<BatteryChargeChangedEventArgs>();
                monitor.BatteryChargeChanged += (s, e) => { lock (changes) changes.Add(e); };
                try
                {
                    monitor.Initialize();
                    SerialPort serial = PortOf(monitor);
                    Assert.Equal(115200, serial.BaudRate);
                    Deliver(serial, battery.Push);
                    Assert.Equal(85.0, monitor.GetCurrentCharge());
                    // The same charge again, and a line without digits: no event, the charge stays.
                    Deliver(serial, battery.Push);
                    Deliver(serial, () => battery.Send("B:--"));
                    Assert.Equal(85.0, monitor.GetCurrentCharge());
                    battery.Charge = 42;
                    Deliver(serial, battery.Push);

                    lock (changes)
                    {
                        Assert.Equal(new[] { 85.0, 42.0 }, changes.Select(c => c.NewValue));
                        Assert.All(changes, c => Assert.Equal(port, c.BatteryId));
                    }
                    Assert.Equal(42.0, monitor.GetCurrentCharge());
                }
                finally
                {
                    monitor.Dispose();
                }
            }
        }

        [Fact]
        public void MonitorWithoutAPortOpensNothingAndHasNoCharge()
        {
            var monitor = new ADBatteryMonitor { ComPort = "" };
            monitor.Initialize();

            Assert.Null(PortOf(monitor));
            Assert.True(double.IsNaN(monitor.GetCurrentCharge()));
            monitor.Dispose();
        }
    }
}
