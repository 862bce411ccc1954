/*
 * Speaks a framed serial protocol to ModuLock controller boards. A bin id is decoded into a row, a
 * column, a mode and a locker number. Those values become a ten-byte frame with a two-byte
 * checksum, and the frame is written to the COM port with retries until an ACK arrives. After each
 * vend frame gets a reply, a reset frame goes to the same address block, and the port is closed
 * after every exchange. A COM port named DEBUG skips all serial traffic and makes vending report
 * success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using CommonResources;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;

namespace ModuLockHardware
{
    public class ModuLockMachineInterface : IMachineHardwareInterface, IDisposable, IShowCheckoutItems, IVendSelection, IResetController, IOpenable
    {
        #region private storage

        private int _crib;
        private string _comPort;
        /// <summary>
        /// Number of write attempts made by WriteToComPort.
        /// </summary>
        private int _writeTry;
        /// <summary>
        /// Number of polls for reply bytes within each attempt.
        /// </summary>
        private int _readTry;
        /// <summary>
        /// Milliseconds to wait after a vend reply before the reset is sent.
        /// </summary>
        private int _lockBurst;
        /// <summary>
        /// Block number added to the station address in the reset frame; WriteToComPort sets it
        /// just before calling ResetControllerBoard, and it is 0 until the first vend.
        /// </summary>
        private int _resetAddressBump;
        /// <summary>
        /// Null in debug mode or after Dispose; WriteToComPort opens it on demand and closes it
        /// after each exchange.
        /// </summary>
        private SerialPort _port;

        public ModuLockMachineInterface(int crib)
        {
            this._crib = crib;
        }

        #endregion

        #region public variables
        /// <summary>
        /// Lockers per address block: locker numbers 1 to 80 use block 0 and 81 to 160 use block 1,
        /// and ComputeRowCol wraps the number within its block.
        /// </summary>
        public const int MaxModulocks = 80;
        
        #endregion 


        #region IMachineHardwareInterface Members

        public event HardwareEventHandler ReportStatus;

        public void Initialize()
        {
            Properties.Settings s =
                (Properties.Settings)Properties.Settings.Default.GetCribSettings(
                _crib, typeof(ModuLockMachine));

            _comPort = s.ComPort;
            // A COM port named DEBUG in any letter case turns on debug mode; settings are keyed by
            // ModuLockMachine, the type this interface serves.
            this.DebugMode = this._comPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase);
            this._writeTry = s.WriteTry;
            this._readTry = s.ReadTry;
            this._lockBurst = s.LockBurst;

            if (!this.DebugMode)
            {

                //initialize the com port
                _port = new SerialPort(_comPort);
                //default port values 
                _port.BaudRate = 9600;
                _port.Parity = Parity.None;
                _port.DataBits = 8;
                _port.StopBits = StopBits.One;
                _port.WriteTimeout = _port.ReadTimeout = 500;
                //test the port
                try
                {
                    // The port is opened and closed at once only to check that it exists and is
                    // free. A failure is reported through OnMachineError and not rethrown, so
                    // Initialize still returns.
                    _port.Open();
                    _port.Close();
                }
                catch (Exception e)
                {
                               GlobalManager.
                OnMachineError("Unable to initialize machine\r\nPlease contact an administrator",
                    String.Format("Problem opening com port: {0}\r\nMake sure the hardware" +
                        " is connected properly\r\nand that no other applications are using {0}",
                        _comPort), e);
                }

            }
        }

        public HardwareStatus QueryStatus(string cribBin)
        {
            // Status is not read from the hardware; every bin reports as operational.
            return HardwareStatus.Operational;            
        }

        private bool DebugMode
        {
            get;
            set;
        }

        public void Dispose()
        {
            // In debug mode no port was created, so there is nothing to close.
            if (this._port != null && !this.DebugMode)
            {
                if (this._port.IsOpen)
                    this._port.Close();
                this._port.Dispose();
            }
            this._port = null;
        }

        #endregion

        #region IVendSelection Members


        /// <summary>
        /// Accepts either a bin id string, decoded by GetHardwareAddress, or an already decoded
        /// four-element address array.
        /// </summary>
        public object VendSelection(object hardwareAddress)
        {

            if (this.DebugMode) return true;

            object[] command = null;
            if (hardwareAddress is string)
                command = GetHardwareAddress((string)hardwareAddress) as object[];
            else
                command = hardwareAddress as object[];


            // Any other input, including null, returns false without touching the port.
            if (command != null && command.Length == 4)
            {
                int firstPart = (int)GlobalManager.StationNumberProvider(_crib);
                int row = (int)command[0];
                int col = (int)command[1];
                char mode = (char)command[2];

                // Example: locker 81 gives block 1, locker 80 gives block 0.
                int blockNum = ((int)command[3] - 1) / MaxModulocks;
  
                // Byte 3 adds the station number and block to 0x80, and byte 5 packs row and
                // column as 0x80 + row * 16 + col.
                byte[] buffer = new byte[]{	
			                0x02, //'<STX>'
			                0x30, //'0'
			                0x30, //'0'
			                (byte)(0x80 + firstPart + blockNum), //'X'
			                (byte)mode, //'X'
			                (byte)(0x80 + row * 16 + col), // '0'
			                0xFF, //'\xFF'
                            0x00,
                            0x00,
			                 0x03 //'<ETX>'
			                                         };

                // The checksum sums bytes 1 to 6. md1 sets the top four bits of its low byte and
                // md2 sets the bottom four, and the byte casts keep only the low eight bits.
                // Example: station 1, locker 3 (row 0, column 1, 'O') sums to 0x2B0, so bytes 7
                // and 8 become 0xF0 and 0xBF.
                int checksum = buffer[(int)1] + buffer[(int)2] + 
                    buffer[(int)3] + buffer[(int)4] + buffer[(int)5] + buffer[(int)6];

                int md1 = checksum | 0xf0;
                int md2 = checksum | 0x0f;

                buffer[7] = (byte)md1;
                buffer[8] = (byte)md2;
                buffer[9] = 0x03;

                // The vending flag makes WriteToComPort follow the reply with a reset to this same
                // block.
                return WriteToComPort(
                    buffer, true, blockNum); //send the ascii codes to the device
            }

            return false;
        }


        #endregion

        #region IShowCheckoutItems 

        public object GetHardwareAddressFromCribBin(string cribBin)
        {
            return GetHardwareAddress(cribBin);
        }

        public static object GetHardwareAddress(string cribBin)
        {
            int locker = 0;
            string[] cribBinSplit = cribBin.Split('-');
            // Fewer than two dash-separated parts cannot name a locker, so the id is rejected with
            // an exception.
            if (cribBinSplit.Length < 2)
                throw new Exception(
                    string.Format(
                        ATRMessage.Invalid_bin_identifier_0_Bin_id_should_be_in_the_format_CribLocker,
                        cribBin));

            string binValue = cribBinSplit[1].Trim();
            // Example: "100-B3" gives locker 1 * 8 + 3 = 11, while "100-11" gives 11 directly.
            if (char.IsLetter(binValue[0]))
            {
                //first char is a letter: each letter shifts the locker number by 8,
                //counting from 'A' = 0
                locker = (binValue[0] - 'A') * 8 +
                    Int32.Parse(binValue.Substring(1));
            }
            else
                locker = Int32.Parse(binValue);

            int row = -1;
            int col = -1;
            char mode = 'C';
            ComputeRowCol(locker, out row, out col, out mode);
            // VendSelection and ModuLockMachine rely on this order: row, column, mode, locker.
            return new object[] { row, col, mode, locker };
        }

        /// <summary>
        /// Locker 0 maps to row 0, column 0, mode 'O'. Other numbers wrap into 1..80, where each
        /// ten numbers form a row of five columns and each column holds an odd number ('O') and the
        /// following even one ('C'). Example: 13 gives row 1, column 1, 'O'; 80 gives row 7, column
        /// 4, 'C'.
        /// </summary>
        private static void ComputeRowCol(int ordinal,out int theRow, out int theCol, out char mode) 
		{
			if (ordinal == 0)
			{
				theCol = 0;
				theRow = 0;
				mode = 'O';
				return;
			}
            ordinal = ordinal % (MaxModulocks);
            // Multiples of 80 land on 80, not 0, so they stay in the last row instead of taking
            // the locker-0 case.
            if (ordinal == 0)
				ordinal = 80;
			
			mode = 'C';
			
			if (ordinal % 2 != 0)
				mode = 'O';

            theRow = (ordinal - 1) / 10 + 1;
            theCol = ((ordinal - 1) / 2) % 5 + 1;

            theRow = theRow - 1;
            theCol = theCol - 1;
		}

        #endregion

        /// <summary>
        /// Does ini a new connection with the controller board, sending the reset data
        /// in order to allow the hardware to know it should reset&idle itself.
        /// </summary>
        /// <returns></returns>
        public object ResetControllerBoard()
        {
            // The reset frame goes to the station address plus the block of the last vend, with
            // mode 'R' and 0xFF in byte 5, and its checksum is built as in VendSelection. It is
            // sent with vending false, so no further reset follows, and that nested write closes
            // the port.
            int firstPart = (int)this._resetAddressBump;
            int stationAddress = (int)GlobalManager.StationNumberProvider(_crib);
            byte[] buffer = new byte[]{	
			                0x02, //'<STX>'
			                0x30, //'0'
			                0x30, //'0'
			                (byte)(0x80 + stationAddress + firstPart), //'X'
			                (byte)'R', //'X'
			                0xFF, // '0'
			                0xFF, //'\xFF'
                            0x00,
                            0x00,
			                 0x03 //'<ETX>'
			                                         };

            int checksum = buffer[(int)1] + buffer[(int)2] + 
                buffer[(int)3] + buffer[(int)4] + buffer[(int)5] + buffer[(int)6];

                //MD1 value
			int md1 = checksum | 0xf0;
            //MD2 value 
			int md2 = checksum | 0x0f;

            buffer[7] = (byte)md1;
            buffer[8] = (byte)md2;
            buffer[9] = 0x03;


            return this.WriteToComPort(buffer, false, _resetAddressBump); //send the ascii codes to the device

        }

         #region private methods
        /// <summary>
        /// Writes data to the serial port.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="vending"></param>
        /// <param name="addressBump"></param>
        /// <returns></returns>
        private bool WriteToComPort(byte[] command, 
            bool vending, int addressBump)
        {
            // Debug mode reports success without touching the port.
            if (this.DebugMode) return true;

            bool ok = false;
            // Each attempt reopens the port if needed and clears both buffers, so stale bytes
            // cannot be read as this frame's reply.
            for (int i = 0; i < this._writeTry; i++)
            {
                try
                {
                    //test the port
                    if (!this._port.IsOpen)
                        this._port.Open();

                    this._port.DiscardOutBuffer();
                    this._port.DiscardInBuffer();


                    try
                    {
                        this._port.Write(command, 0, command.Length);
                    }
                    catch (TimeoutException timeout)
                    {
                        // A write timeout ends the call at once with false, with no further
                        // attempts.
                        GlobalManager.OnMachineError(ATRMessage.Error_communicating_with_ModuLock_Hardware_No_transaction_booked,ATRMessage.Serial_Port_Timeout_Error_Check_cableswires_for_connectivitiy, timeout);
                        return false;
                    }
                    // The 100 ms pause gives the board time to reply. Each poll that finds no
                    // bytes waits 1 ms, so the read phase lasts roughly _readTry milliseconds plus
                    // read time.
                    Thread.Sleep(100);
                    StringBuilder response = new StringBuilder();
                    for (int j = 0; j < this._readTry; j++)
                    {
                        if (this._port.BytesToRead > 0)
                        {
                            
                            try
                            {
                                response.Append(this._port.ReadExisting());

                            }
                            catch(TimeoutException timeout)
                            {
                                                           GlobalManager.OnMachineError(ATRMessage.Error_communicating_with_ModuLock_Hardware_No_transaction_booked_1,ATRMessage.Serial_Port_Timeout_Error_Check_cableswires_for_connectivitiy, timeout);
                    return false;
                            }


                            // Only the first character of everything read so far is checked, and
                            // 0x06 marks success.
                            string respString = response.ToString();

                            //the following code can just test for just the ACK response
                            if (!String.IsNullOrEmpty(respString))
                                if (respString[0] == (byte)0x06)
                                    ok = true;

                                // Runs on the first read that got data, ACK or not; the reset
                                // closes the port, so reading stops after it.
                                if (vending)
                                {
                                    //give the hardware time to declare the open lock
                                    Thread.Sleep(_lockBurst);
                                    // Set before ResetControllerBoard, which reads it to pick the
                                    // block.
                                    _resetAddressBump = addressBump;
                                    this.ResetControllerBoard();
                                    break;
                                }
                                if (ok)
                                    break;
                        }
                        else
                            Thread.Sleep(1);
                    }
                    //test if the response is ACK or NAK.
                    string strResponse = response.ToString();
                    // An ACK or a NAK (0x15) ends the attempts; a NAK leaves ok false, so the
                    // error is reported without a retry. An empty reply throws on indexing, which
                    // the catch below turns into another attempt.
                    if (strResponse[0] == 0x06 || strResponse[0] == 0x15)
                        break;
                }
                catch
                {
                    // Any other failure, such as the port not opening, counts as no reply and the
                    // next attempt runs.
                    ok = false;
                }
                //break from main try loop if we got a feed back response
                if (ok)
                    break;
            }

            //close the serial port.
            this._port.Close();
            // One error is reported only after every attempt ends without an ACK; a failing nested
            // reset write reports its own error as well.
            if (!ok)
                GlobalManager.
                OnMachineError(ATRMessage.Error_communicating_with_ModuLock_Hardware_No_transaction_booked_2,
                    ATRMessage.Error_communicating_with_ModuLock_Hardware_Check_cableswires_for_connectivity,
                    new Exception("Communication error"));

            return ok;
            

        }

        #endregion

        #region IOpenable Members

        /// <summary>
        /// Opens one bin's locker directly, with no quantity logic.
        /// </summary>
        public bool Open(string bin)
        {
            return (bool)this.VendSelection(bin);
        }

        public bool OpenAll()
        {
            // Every bin of the crib goes through GlobalManager.Issue with zero quantities, and
            // each result is ignored, so true is always returned.
            IEnumerable<string> bins = GlobalManager.CribBinProvider(_crib);

            foreach (string bin in bins)
            {
                 
                GlobalManager.Issue(bin, 0, 0);
            }
            return true;
        }

        public int NumberOfOpenables
        {
            // Counts the crib's bins, so a bin that covers several lockers counts once.
            get { return GlobalManager.CribBinProvider(this._crib).Count(); }
        }

        #endregion
    }
}
