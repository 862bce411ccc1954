/*
 * Sends short byte commands over a serial port to switch board relays, keeping one board object
 * per port name. GetBoard creates a board on first request and caches it. The lightBar flag
 * chooses CABoard8 at 38400 baud or the base class at 9600. Dispose removes the board from the
 * cache through the Disposed event. Every command buffer starts with 254 from GetBuffer and goes
 * through WriteToPort, which opens the port, writes and closes it again under a per-object lock. A
 * port name of "DEBUG", compared ignoring case, sets debug mode, in which no port is created and
 * nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;
using ValviVik.ATR.Hardware;

namespace CABoardInterface
{
    public class CABoard : IDisposable
    {
        public enum Relay
        {
            One = 0,
            Two
        }

        public enum RelayStatus
        {
            On = 0,
            Off,
        }

        #region Singleton

        /// <summary>
        /// Keyed by the port name exactly as passed, with the default case-sensitive comparer, so
        /// "com1" and "COM1" get separate boards.
        /// </summary>
        private static Dictionary<string, CABoard> _boards = null;
        private static object _boardLock = new object();


        static CABoard()
        {
            _boards = new Dictionary<string, CABoard>();
        }

        /// <summary>
        /// Retrieve the cacard object by com port
        /// </summary>
        public static CABoard GetBoard(string comPort, bool lightBar)
        {
            // Holding the lock across the check and the add means concurrent callers for the same
            // port receive the same instance.
            lock (_boardLock)
            {
                if (!_boards.ContainsKey(comPort))
                {
                    CABoard tmp;
                    if (lightBar)
                    {
                        tmp = new CABoard8(comPort, 38400);
                    }
                    else
                    {
                        tmp = new CABoard(comPort, 9600);
                    }
                    // Lets Dispose drop the board from the cache, so the next GetBoard for that
                    // port builds a new one.
                    tmp.Disposed += new Action<CABoard>(b_Disposed);
                    _boards.Add(comPort, tmp);
                }
                return _boards[comPort];
            }
        }

        private static void b_Disposed(CABoard obj)
        {
            _boards.Remove(obj._comPort);
        }

        #endregion

        /// <summary>
        /// Serializes writes on one board so the open, write and close of one command never
        /// interleave with another's; subclasses share it.
        /// </summary>
        protected object _syncObject = new object();
        /// <summary>
        /// Primary constructor taking serial port connection information to communicate with external board
        /// </summary>
        public CABoard(string comPort, int baudRate)
        {
            _comPort = comPort;

            _debugMode = _comPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase);

            if (!_debugMode)
            {
                _serial = new SerialPort(_comPort);
                _serial.BaudRate = baudRate;
                // SerialPort.Write throws TimeoutException if a write takes longer than 500 ms.
                _serial.WriteTimeout = 500;
            }
        }

        protected bool _debugMode = false;
        private string _comPort;
        protected SerialPort _serial;

        /// <summary>
        /// Fires when this object is disposed
        /// </summary>
        private event Action<CABoard> Disposed;

        /// <summary>
        /// Wraps a serial write with application logic
        /// </summary>
        protected virtual void WriteToPort(byte[] buffer)
        {
            if (!_debugMode)
            {
                lock (_syncObject)
                {
                    // The port stays open only for a single write; the finally block closes it
                    // even when Write throws, and the exception still reaches the caller.
                    OpenSerialPort();
                    try
                    {
                        // The bytes are logged as bracketed decimals, for example [254][1].
                        MachineManager.OnDebugLogEvent(this, string.Format("Writing to {0} : {1}", _comPort, buffer.BufferToString()));
                        Thread.Sleep(65);
                        _serial.Write(buffer, 0, buffer.Length);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        CloseSerialPort();
                    }
                }
            }
        }

        protected void OpenSerialPort()
        {
            if (!_debugMode && _serial != null && !_serial.IsOpen)
            {
                _serial.Open();
            }
        }

        protected void CloseSerialPort()
        {
            if (!_debugMode) { _serial.Close(); }
        }

        public event Action<string> Log;
        protected void OnLog(string msg)
        {
            if (Log != null)
            {
                Log(msg);
            }
        }

        /// <summary>
        /// Turns on a relay board relay for the given duration, then turns it off
        /// </summary>
        public virtual void OpenRelay(int relay, int duration)
        {
            // Blocks the caller for duration milliseconds between the two commands; virtual
            // dispatch makes subclasses send their own byte codes here.
            OpenRelay(relay);
            Thread.Sleep(duration);
            CloseRelay(relay);
        }

        public virtual void OpenRelay(int relay)
        {
            // Any relay number other than 0 switches relay two; for example, 5 acts on relay two.
            if (relay == 0)
            {
                SetRelayOneStatus(RelayStatus.On);
            }
            else
            {
                SetRelayTwoStatus(RelayStatus.On);
            }
        }

        public virtual void CloseRelay(int relay)
        {
            if (relay == 0)
            {
                SetRelayOneStatus(RelayStatus.Off);
            }
            else
            {
                SetRelayTwoStatus(RelayStatus.Off);
            }
        }

        /// <summary>
        /// Sets the status of relay one
        /// </summary>
        private void SetRelayOneStatus(RelayStatus status)
        {
            byte[] buffer = GetBuffer(2);
            // Relay one uses 1 for on and 0 for off, so CloseRelay(0) sends [254][0].
            buffer[1] = status == RelayStatus.Off ? (byte)0 : (byte)1;

            WriteToPort(buffer);
        }

        private void SetRelayTwoStatus(RelayStatus status)
        {
            byte[] buffer = GetBuffer(2);
            // Relay two uses 3 for on and 2 for off.
            buffer[1] = status == RelayStatus.Off ? (byte)2 : (byte)3;

            WriteToPort(buffer);
        }

        public void SetBothRelays(RelayStatus one, RelayStatus two)
        {
            byte[] buffer = GetBuffer(3);
            // Command 6 takes a mask: bit 0 is relay one on and bit 1 is relay two on. For
            // example, one Off and two On sends [254][6][2]; both On falls to the else branch and
            // gives 3.
            buffer[1] = 6;
            if (one == RelayStatus.Off && two == RelayStatus.Off)
            {
                buffer[2] = 0;
            }else if (one == RelayStatus.On && two == RelayStatus.Off)
            {
                buffer[2] = 1;
            }else if (one == RelayStatus.Off && two == RelayStatus.On)
            {
                buffer[2] = 2;
            }else
            {
                buffer[2] = 3;
            }

            WriteToPort(buffer);
        }

        /// <summary>
        /// Convenience method to get the starting byte of a serial sequence
        /// </summary>
        protected byte[] GetBuffer(int size)
        {
            // Size must be at least 1, or setting buffer[0] throws IndexOutOfRangeException.
            byte[] buffer = new byte[size];
            buffer[0] = 254;
            return buffer;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // In debug mode no SerialPort was created, so the port is skipped.
            if (!_debugMode)
            {
                if (_serial.IsOpen)
                {
                    _serial.Close();
                }
                _serial.Dispose();
            }


            // For boards obtained from GetBoard this removes the cache entry.
            if (Disposed != null)
            {
                Disposed(this);
            }
        }

        #endregion
    }

    public static class Extensions
    {
        /// <summary>
        /// Writes each byte in decimal inside brackets; an empty array gives an empty string.
        /// </summary>
        public static string BufferToString(this byte[] buffer)
        {
            StringBuilder data = new StringBuilder();
            foreach (byte b in buffer)
            {
                data.AppendFormat("[{0}]", b);
            }
            return data.ToString();
        }
    }
}
