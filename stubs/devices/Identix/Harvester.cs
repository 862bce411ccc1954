// Stand-in for the Identix serial RFID harvester, on the device end of a socat pty (115200 8N1).
// It takes the lines "0" and "1" (ending in "\n"): "0" stops the inventory and answers "Inventory stopped\r\n";
// "1" starts it. While the inventory runs it sends, every Round ms, one line per tag in its field: the tag's EPC in
// lower-case hex and "\r\n". Tags enter and leave the field through Add and Remove.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace StandIns.Identix
{
    public class Harvester : IDisposable
    {
        readonly SerialPort port;
        readonly object sync = new object();
        readonly List<byte[]> field = new List<byte[]>();
        readonly Thread reader, sweeper;
        volatile bool running = true, inventory;

        public event Action<string> Log;

        public int Round { get; set; } = 200;

        public bool InventoryRunning { get { return inventory; } }

        public Harvester(string portName)
        {
            port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start();
            sweeper = new Thread(Sweep) { IsBackground = true };
            sweeper.Start();
        }

        /// <summary>A tag enters the field: its EPC as hex digits (an even number of them).</summary>
        public void Add(string epc)
        {
            byte[] bytes = Enumerable.Range(0, epc.Length / 2).Select(i => Convert.ToByte(epc.Substring(i * 2, 2), 16)).ToArray();
            lock (sync) field.Add(bytes);
        }

        public void Remove(string epc)
        {
            lock (sync) field.RemoveAll(t => Hex(t).Equals(epc, StringComparison.OrdinalIgnoreCase));
        }

        static string Hex(byte[] epc)
        {
            return string.Concat(epc.Select(b => b.ToString("x2")));
        }

        void ReadLoop()
        {
            var line = new StringBuilder();
            while (running)
            {
                int b;
                try { b = port.ReadByte(); }
                catch (TimeoutException) { continue; }
                catch (Exception) { return; }
                if (b != '\n')
                {
                    line.Append((char)b);
                    continue;
                }
                string command = line.ToString().TrimEnd('\r');
                line.Clear();
                Write("received " + command);
                if (command == "0")
                {
                    inventory = false;
                    Send("Inventory stopped");
                }
                else if (command == "1")
                    inventory = true;
            }
        }

        void Sweep()
        {
            while (running)
            {
                Thread.Sleep(Round);
                if (!inventory)
                    continue;
                List<string> epcs;
                lock (sync) epcs = field.Select(Hex).ToList();
                foreach (string epc in epcs)
                    Send(epc);
            }
        }

        void Send(string line)
        {
            lock (port)
            {
                Write("send " + line);
                port.Write(line + "\r\n");
            }
        }

        void Write(string line)
        {
            Action<string> log = Log;
            if (log != null) log(line);
        }

        public void Dispose()
        {
            running = false;
            reader.Join(1000);
            sweeper.Join(1000);
            port.Close();
        }
    }
}
