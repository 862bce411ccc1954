using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace ValviVik.CribMaster.Util.Communication
{
    /// <summary>
    /// The class provides access to the CM Cribmaster and KeyMaster reader
    /// API.
    /// </summary>
    public class SingleRFIDTagReader : IDisposable
    {
        /// <summary>
        /// Holds raw chunks read from the port until one ends in 0x10 0x02. FrameGenTopX then
        /// drains every chunk up to and including that one.
        /// </summary>
        private Queue<Fragment> FQ;

        /// <summary>
        /// The communication port on which a reader was last found.
        /// </summary>
        public static int RFIDSingleTagReaderPort;

        /// <summary>
        /// Gets a value indicating if there are tags in this object.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is tag available; otherwise, <c>false</c>.
        /// </value>
        public bool IsTagAvailable { get { return string.IsNullOrEmpty(this.TagDeposit) == false; } }

        //--------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets the tag value.
        /// </summary>
        /// <value>
        /// The tag value.
        /// </value>
        public string GetTagValue
        {
            get
            {
                // TagDeposit stays null until a tag frame is parsed, and string.Copy throws on
                // null, so check IsTagAvailable first. Reading hands the tag out once and clears
                // it, so a second read returns an empty string.
                string strTagInfo = string.Copy(this.TagDeposit);
                this.TagDeposit = string.Empty;
                
                return strTagInfo;
            }
        }

        //--------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets a value indicating whether a reader has been opened on any communication port.
        /// </summary>
        /// <value>
        /// <c>true</c> if reader exists; otherwise <c>false</c>.
        /// </value>
        public bool ReaderExists { get { return (this.GenTopSerial != null); } }

        //--------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets the communications port handle the reader is using to communicate
        /// with the PC.
        /// </summary>
        /// <value>
        /// The communications port handle.
        /// </value>
        public SerialPort GenTopSerial { get; private set; }

        //--------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        public string FirmWareVersion { get; private set; }

        /// <summary>
        /// Gets or sets the reader port override.
        /// </summary>
        /// <value>
        /// The reader port override.
        /// </value>
        private int ReaderPortOverride { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the paper sensor is enabled.
        /// </summary>
        /// <value>
        /// The sensor enabled.
        /// </value>
        private bool SensorEnabled { get; set; }

        /// <summary>
        /// Gets or sets the firm ware version X.
        /// </summary>
        /// <value>
        /// The firm ware version X.
        /// </value>
        private string FirmWareVersionX { get; set; }

        /// <summary>
        /// Gets or sets the tag deposit.
        /// </summary>
        /// <value>
        /// The tag deposit.
        /// </value>
        private string TagDeposit { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleRFIDTagReader"/> class
        /// </summary>
        public SingleRFIDTagReader() : this(0)
        {
        }

        private object _syncObject = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleRFIDTagReader"/> class
        /// using the specified reader port override.
        /// </summary>
        /// <param name="PortOverride">The port override.</param>
        public SingleRFIDTagReader(int PortOverride)
        {
            // Initialize constants and members.
            this.ReaderPortOverride = PortOverride;
            // A port found by an earlier scan is static and shared by all instances, and it
            // replaces the argument, even a negative one. After one successful scan, passing -1 no
            // longer keeps a new instance from opening the reader.
            if (RFIDSingleTagReaderPort > 0)
            {
                this.ReaderPortOverride = RFIDSingleTagReaderPort;
            }
            this.SensorEnabled  = false;
            this.GenTopSerial   = null;
            this.FQ             = new Queue<Fragment>();

            // Find the CommPort associated with the GenTop Reader
            OpenSingleRFIDTagReader();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleRFIDTagReader"/> class on the named
        /// port (a device path where the system knows no COMn names), probed once like an override.
        /// </summary>
        /// <param name="portName">The port name.</param>
        public SingleRFIDTagReader(string portName)
        {
            this.SensorEnabled  = false;
            this.GenTopSerial   = null;
            this.FQ             = new Queue<Fragment>();

            SerialPort hCom = this.OpenCommPort(portName);
            if (hCom != null)
            {
                if (this.GetGenTopVersion(hCom))
                    this.GenTopSerial = hCom;
                else
                    this.CloseCommPort(hCom);
            }
        }

        /// <summary>
        /// Open communications with the reader on the USB bus
        /// </summary>
        /// <returns></returns>
        private SerialPort OpenSingleRFIDTagReader()
        {
            // Only COM1 through COM9 are scanned. A reader on COM10 or higher is found only
            // through an explicit port override.
            int     wFirstUSBCommPort   =  9;
            bool    bContinue;
            SerialPort hCom = null;

            bContinue = false;

            // No Readers Exist
            if (this.ReaderPortOverride < 0)
            {
                // A negative override means no reader: nothing is opened and GenTopSerial stays
                // null.
                return null;
            }

            // Don't try to figure out the one COM port we should use. Just open the one we were told, no matter what it is.
            if (this.ReaderPortOverride > 0)
            {
                // An explicitly given port is probed once and is never written to
                // RFIDSingleTagReaderPort.
                hCom = this.OpenCommPort(this.ReaderPortOverride);
                if (hCom != null)
                {
                    // Check to see if the reader opened on this port is really a reader device
                    if (this.GetGenTopVersion(hCom))
                    {
                        bContinue = true;
                        this.GenTopSerial = hCom;
                    }
                    else
                        this.CloseCommPort(hCom);
                }
            }
            else
            {
                // Try COM ports 1 through 9. Use the first one we find.
                string[] portNames = System.IO.Ports.SerialPort.GetPortNames();

                // Stops at the first port whose reply parses as a firmware version. Ports that
                // open but give no such reply are closed again.
                for (int ii = 1; ii <= wFirstUSBCommPort && !bContinue; ii++)
                {
                    // Check for a valid port number
                    hCom = this.OpenCommPort(ii);
                    if (hCom != null)
                    {
                        // Check to see if the reader opened on this port is really a reader device
                        if (this.GetGenTopVersion(hCom))
                        {
                            bContinue = true;
                            this.GenTopSerial = hCom;

                            // Remembered for every later instance, which then opens this port
                            // instead of scanning.
                            RFIDSingleTagReaderPort = ii;
                        }
                        else
                            this.CloseCommPort(hCom);
                    }
                }
            }
            return hCom;
        }

        /// <summary>
        /// Check if Reader exists on a serial port
        /// </summary>
        /// <param name="hCom"></param>
        /// <returns></returns>
        private bool GetGenTopVersion(SerialPort hCom)
        {
            bool bGot = false;
            // Create the tag reader firmware version command sequence
            byte[] DataSend = this.BuildCommandPacket(GenTopCommand.GetFirmWareVersion);

            // Send the command sequence
            if (hCom != null)
            {
                // The reply must arrive within the 100 ms sleep below. A slower device on this
                // port is rejected as not a reader.
                this.WriteToPort(DataSend, hCom);

                // Wait for the reader to process the packet and return an answer
                System.Threading.Thread.Sleep(100);

                // Check to see if the reader has any characters to return. If not, then we know the reader was never opened.
                if (hCom.BytesToRead > 0)
                {
                    byte[] Rec = new byte[hCom.BytesToRead];

                    int dwLength = hCom.Read(Rec, 0, hCom.BytesToRead);
                    if (dwLength > 0)
                    {
                        // Sets FirmWareVersion only when the reply is a firmware message, and a
                        // port counts as a reader only then.
                        this.ParseGenTop(Rec, dwLength);

                        if (string.IsNullOrEmpty(this.FirmWareVersion) == false)
                        {
                            bGot = true;

                            // Sent on the probe port before it becomes GenTopSerial.
                            // FirmWareVersionX was already built while SensorEnabled was still
                            // false, so after the probe it ends in " (Sensor Disabled)".
                            EnableGenTopPaperSensor(hCom, true);
                        }
                    }
                }
            }

            return bGot;
        }

        private void EnableGenTopPaperSensor(SerialPort hCom, bool bEnable)
        {
            // Recorded before sending, so it reflects the request even if the write fails or the
            // reader ignores it.
            this.SensorEnabled = bEnable;

            // Create the set reader hardware information command sequence
            byte[] DataSend = BuildCommandPacket(GenTopCommand.SetReaderHardwareinfo, this.SensorEnabled);

            // Send the command sequence
            if (hCom != null)
            {
                this.WriteToPort(DataSend, hCom);

                // Wait for the reader to process the packet and return an answer
                System.Threading.Thread.Sleep(100);

                // Check to see if the reader has any characters to return. If not, then we know the reader was never opened.
                if (hCom.BytesToRead > 0)
                {
                    byte[] Rec = new byte[hCom.BytesToRead];

                    // The reply is read only to empty the input buffer, so it is not picked up
                    // later by ReadGenTop.
                    hCom.Read(Rec, 0, hCom.BytesToRead);
                }
            }
        }

        /// <summary>
        /// Parse the GenTop class reader data stream
        /// </summary>
        /// <param name="Rec"></param>
        /// <param name="dwLength"></param>
        private void ParseGenTop(byte[] Rec, int dwLength)
        {
            // Frames shorter than 10 bytes, or not bounded by 0x10 0x01 and 0x10 0x02 (the
            // delimiters BuildCommandPacket writes), are ignored.
            if (dwLength < 10)
            {
                return;
            }

            // Check for first delimiter
            if ((Rec[0] != 0x10) || (Rec[1] != 0x01))
            {
                return;
            }

            // Check for second delimiter
            if ((Rec[dwLength - 2] != 0x10) || (Rec[dwLength - 1] != 0x02))
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            // The command ID sits at offset 4. The IDs tested below are all under 0x80, so the
            // sbyte cast leaves them unchanged.
            sbyte cmdID = (sbyte)Rec[4];

            // Status Response Code Byte
            // Description     Byte Value     Type         Size, Bytes  Range
            // COMMAND_R_SUCCESS   0 (0x00)       8 Bit     1          0 ~ 255


            // Firmware Version Message
            if (cmdID == 0x00)
            {
                // Offsets 6, 7, 9 and 10 build the text, and unknown region or model bytes add
                // nothing. Example: bytes 1, 9, 2, 5 give "USA Single RFID Reader Version 2.5".
                if (Rec[6] == 1)
                    sb.Append("USA ");
                else if (Rec[6] == 2)
                    sb.Append("Japan ");
                else if (Rec[6] == 3)
                    sb.Append("European Union ");

                if (Rec[7] == 9)
                    sb.Append("Single RFID Reader ");

                string strSensor = " (Sensor Disabled)";

                if (this.SensorEnabled == true)
                {
                    strSensor = " (Sensor Enabled)";
                }

                string strVersion = string.Format("Version {0:d}.{1:d}", Rec[9], Rec[10]);
                sb.Append(strVersion);
                // FirmWareVersion leaves out the sensor suffix, while FirmWareVersionX below
                // includes it.
                this.FirmWareVersion = sb.ToString();

                sb.Append(strSensor);
                this.FirmWareVersionX = sb.ToString();
            }
            // Status Message
            else if (cmdID == 0x50)
            {
                if (Rec[5] == 0)
                {
                    // Six rising tones of 100 ms each. Console.Beep blocks, so the calling thread
                    // stalls for about 600 ms.
                    System.Console.Beep(500, 100);
                    System.Console.Beep(600, 100);
                    System.Console.Beep(700, 100);
                    System.Console.Beep(800, 100);
                    System.Console.Beep(900, 100);
                    System.Console.Beep(1000, 100);
                }
            }

            // Tag Inventory Message
            else if (cmdID == 0x13 && dwLength != 0x0A && dwLength != 0x0C && dwLength >= 25)
            {
                // Collapses escaped 0x10 0x10 pairs in Rec before the fixed offsets below are
                // used. dwLength becomes the unescaped length.
                dwLength = RemoveDouble10(Rec, dwLength);

                if (Rec[8] == 0x0E)
                {
                    // recv command, len(1) + Read_TAG_ID (0x02)(1) + FreqCount(4) + Tag Length(1) + Tag

                    string TagHex = this.GetTagHexString(Rec.SkipWhile((s, index) => index < (4 + 7)).ToArray(), dwLength - 15);

                    // Overwrites any tag not yet taken through GetTagValue, so only the latest one
                    // is kept.
                    this.TagDeposit = TagHex;   // lets us receive a TagPacket (with Tag Handle) so ReadTag can ask for the TagInfo
                }
            }
        }

        /// <summary>
        /// Converts the byte stream into a hex string - used by the UPAD and GenTop
        /// </summary>
        /// <param name="str"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private string GetTagHexString(byte[] str, int nLen)
        {
            StringBuilder sb = new StringBuilder();

            // Two uppercase hex digits per byte, so 0x0E, 0xA3 gives "0EA3". nLen must not exceed
            // str.Length.
            for (int i = 0; i < nLen; i++)
            {
                string strHexValue = string.Format("{0:X2}", (byte)str[i]);
                if (!string.IsNullOrEmpty(strHexValue))
                {
                    sb.Append(strHexValue);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Removes the double10 bytes - used by the GetTag's
        /// </summary>
        /// <param name="str">The STR.</param>
        /// <param name="nLen">Length of the n.</param>
        /// <returns></returns>
        private int RemoveDouble10(byte[] str, int nLen)
        {
            // Compacts str in place and returns the new length. Bytes of str past that length are
            // left as they were.
            byte[] cmp = new byte[nLen];
            int w = 0;
            for (int i = 0; i < nLen; i++)
            {
                // If 0x10 0x10, remove one
                if ((i > 0) && (str[i] == 0x10) && (str[i - 1] == 0x10))
                {
                    // Zeroing the dropped byte keeps it from pairing with the next one. So 0x10
                    // 0x10 0x10 0x10 becomes 0x10 0x10, and 0x13 0x10 0x10 0x0E becomes 0x13 0x10
                    // 0x0E.
                    str[i] = 0x00;
                }
                else
                {
                    cmp[w++] = str[i];
                }
            }
            for (int i = 0; i < w; i++)
            {
                str[i] = cmp[i];
            }
            return w;
        }

        /// <summary>
        /// Writes to the reader on GenTopSerial
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        private void WriteToPort(byte[] buffer)
        {
            WriteToPort(buffer, this.GenTopSerial);
        }

        /// <summary>
        /// Writes to port
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="serialPort">The serial port.</param>
        private void WriteToPort(byte[] buffer, SerialPort serialPort)
        {
            // Serialises writes made through this instance. An exception from Write is swallowed,
            // so it shows up only as a missing reply.
            lock (this._syncObject)
            {
                if (serialPort != null && serialPort.IsOpen == true)
                {
                    try
                    {
                        serialPort.Write(buffer, 0, buffer.Length);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Open a connection to the USB port
        /// </summary>
        /// <param name="SomePort">The port number.</param>
        /// <returns>SerialPort</returns>
        private SerialPort OpenCommPort(int SomePort)
        {
            SerialPort hCom = null;

            if (SomePort <= 0)
            {
                return hCom;
            }

            // "{0:#}" prints the number without padding, so 3 gives "COM3"; where ports are device
            // files (Linux) the same port is /dev/ttyS2.
            string Port = System.IO.Path.DirectorySeparatorChar == '\\' ? string.Format("COM{0:#}", SomePort) : "/dev/ttyS" + (SomePort - 1);

            // Only names the system currently lists are opened, matched case-insensitively. An
            // absent port returns null without an exception.
            Port = System.IO.Ports.SerialPort.GetPortNames().FirstOrDefault(sp => sp.Equals(Port, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(Port))
            {
                return hCom;
            }

            return this.OpenCommPort(Port);
        }

        /// <summary>
        /// Open a connection to the named port
        /// </summary>
        /// <param name="Port">The port name.</param>
        /// <returns>SerialPort</returns>
        private SerialPort OpenCommPort(string Port)
        {
            SerialPort hCom = null;

            try
            {
                hCom = new SerialPort(Port);
                // Port settings are fixed at 19200 baud, 8 data bits, no parity and one stop bit.
                hCom.BaudRate = 19200;
                hCom.Parity = Parity.None;
                hCom.DataBits = 8;
                hCom.StopBits = StopBits.One;
                hCom.Open();
            }
            catch (System.IO.IOException)
            {
                this.CloseCommPort(hCom);

                hCom = null;
            }
            catch (Exception)
            {
                hCom = null;
            }

            return hCom;
        }

        /// <summary>
        /// Close a connection to the CommPort
        /// </summary>
        /// <param name="TheHandle">The HANDLE.</param>
        private void CloseCommPort(SerialPort TheHandle)
        {
            if (TheHandle != null)
            {
                if (TheHandle.IsOpen)
                {
                    TheHandle.Close();
                }
                TheHandle = null;
            }
        }

        /// <summary>
        /// Build a reader firwmare version command sequence
        /// </summary>
        /// <returns></returns>
        private byte[] BuildGetFirmWareVersionCommand()
        {
            // This is the body only. BuildCommandPacket adds the delimiters and CRC, giving 10 01
            // 01 FF 00, then the CRC high and low bytes, then 10 02.
            return new List<byte>
            {
                0x01, 0xFF, 0x00
            }.ToArray();
        }

        /// <summary>
        /// Builds the sensor enable command.
        /// </summary>
        /// <param name="bEnable">if set to <c>true</c> [enable].</param>
        /// <returns></returns>
        private byte[] BuildSetReaderHardwareInfoCommand(bool bEnable)
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(0x01);    //FrameHead
            bytes.Add(0xFF);    //Reader Address
            bytes.Add(0x13);    // 19 length
            bytes.Add(0x17);    // cmdId 0x17     Set Reader Hardware Information Message

            if (bEnable == true)
                bytes.Add(0x01);    // 0x01      Paper Sensor Enable 
            else
                bytes.Add(0x00);    // 0x00      Paper Sensor Disable 

            return bytes.ToArray();
        }

        /// <summary>
        /// Builds the command packet.
        /// </summary>
        /// <param name="genTopCommand">The gen top command.</param>
        /// <returns></returns>
        private byte[] BuildCommandPacket(GenTopCommand genTopCommand)
        {
            // Build a transmission command packet that the tag reader understands.
            return BuildCommandPacket(genTopCommand, null);
        }

        /// <summary>
        /// Builds the command packet.
        /// </summary>
        /// <param name="genTopCommand">The gen top command.</param>
        /// <param name="bEnable">if set to <c>true</c> [enable].</param>
        /// <returns></returns>
        private byte[] BuildCommandPacket(GenTopCommand genTopCommand, bool? bEnable)
        {
            // Build a transmission command packet that the tag reader understands.
            List<byte> lPacket = new List<byte>();

            // Write the initial command sequence that notifies the reader that we are sending a
            // command to the reader.
            lPacket.Add(0x10);
            lPacket.Add(0x01);

            byte[] CommandBuffer;

            // Based on the command we are to execute, initialize the command portion of the
            // command data structure.
            switch (genTopCommand)
            {
                case GenTopCommand.GetFirmWareVersion:
                    {
                        CommandBuffer = this.BuildGetFirmWareVersionCommand();
                        break;
                    }
                case GenTopCommand.SetReaderHardwareinfo:
                    {
                        // A null flag is treated as false, which sends the sensor-disable byte.
                        CommandBuffer = this.BuildSetReaderHardwareInfoCommand(bEnable == true);
                        break;
                    }
                default:
                    {
                        // Any other command yields just 10 01 10 02 with no body or CRC, so a new
                        // GenTopCommand value needs its own case here.
                        CommandBuffer = null;
                        break;
                    }
            }

            // Write the command data into the command structure. Add a CRC to the
            // packet so that the reader can verify that the data was transmitted successfully.
            if (CommandBuffer != null)
            {
                // The CRC covers the body only, not the 0x10 0x01 head. Body bytes equal to 0x10
                // are not doubled.
                var nRET = GetCRC(CommandBuffer, CommandBuffer.Length);
                lPacket.AddRange(CommandBuffer);

                // write crc
                byte[] dataBary = BitConverter.GetBytes(nRET);

                // Writes the CRC high byte first, whatever the host byte order.
                if (BitConverter.IsLittleEndian)
                {
                    lPacket.Add(dataBary[1]);
                    lPacket.Add(dataBary[0]);
                }
                else
                {
                    lPacket.Add(dataBary[0]);
                    lPacket.Add(dataBary[1]);
                }
            }

            // End the command structure.
            lPacket.Add(0x10);
            lPacket.Add(0x02);

            return lPacket.ToArray();
        }

        /// <summary>
        /// Gets the CRC for the genTop
        /// </summary>
        /// <param name="buf">The buf.</param>
        /// <param name="wlen">The wlen.</param>
        /// <returns></returns>
        private ushort GetCRC(byte[] buf, int wlen)
        {
            ushort i;
            ushort CRC = 0xFFFF;

            // Loop through the byte array, read out all the command contents from the start 
            // of the CRC to the end of the packet.
            for (i = 0; i < wlen + 1; i++)
            {
                ushort b;
                // The extra pass at i == wlen feeds sixteen zero bits after the data.
                if (i == wlen)
                {
                    b = 0x00;
                }
                else
                {
                    b = buf[i];
                }

                // b is 16 bits wide but holds one byte. The first eight shifts feed zeros and the
                // last eight feed the byte, most significant bit first. The reader must check with
                // exactly this scheme.
                for (ushort j = 0; j < 16; j++)
                {
                    // Pull out the current bit.
                    ushort bit = (ushort)(b & 0x8000);

                    // Convert the bit to a numeric value.
                    ushort c15 = 0;
                    if (bit > 0)
                    {
                        c15 = 1;
                    }

                    // Set the outgoing CRC based upon the incoming bit.
                    if ((ushort)((CRC & 0x8000)) > 0)
                    {
                        CRC <<= 1;
                        CRC |= c15;
                        b <<= 1;
                        // 4129 is 0x1021, XORed in after the shift whenever bit 15 was set.
                        CRC ^= 4129;
                    }
                    else
                    {
                        CRC <<= 1;
                        CRC |= c15;
                        b <<= 1;
                    }
                }
            }
            return CRC;
        }

        /// <summary>
        /// The genTop
        /// </summary>
        /// <param name="hCom"></param>
        /// <returns></returns>
        public int ReadGenTop(SerialPort hCom)
        {
            int iTags = 0;

            if (hCom != null)
            {
                // Reads at most 999 bytes per call, and anything more waits for the next call.
                // hCom is only null-checked; the bytes come from GenTopSerial.
                int nLenRead = Math.Min(999, this.GenTopSerial.BytesToRead);

                if (nLenRead > 0)
                {
                    byte[] Rec = new byte[nLenRead];

                    int dwLength = this.GenTopSerial.Read(Rec, 0, nLenRead);
                    if (dwLength > 0)
                    {
                        Fragment xfrag = new Fragment();

                        xfrag.p = new byte[dwLength];
                        xfrag.Len = dwLength;
                        System.Array.Copy(Rec, xfrag.p, dwLength);
                        this.FQ.Enqueue(xfrag);

                        this.FrameGenTopX();
                        // A result of 1 means bytes arrived, not that a tag was decoded;
                        // IsTagAvailable tells that.
                        iTags = 1;
                    }
                }
            }
            return iTags;
        }


        private void FrameGenTopX()
        {
            int wTotalCnt, wLastPack, wFragCnt;
            int nFragTag = -1;

            wLastPack = 0;
            wTotalCnt = 0;
            wFragCnt = 0;
            
            foreach( var item in this.FQ)
            {
                if( item != null)
                {
                    wTotalCnt += item.Len;
                    // Remembers the last chunk ending in 0x10 0x02 and the byte total up to it.
                    // Example: with chunks of 6, 9 and 4 bytes, where only the 9-byte one ends
                    // that way, the buffer holds 15 bytes and the 4-byte chunk stays queued.
                    if( item.Len >= 2 && item.p[item.Len-1] == 0x02 && item.p[item.Len-2] == 0x10 )
                    {
                        nFragTag = wFragCnt;
                        wLastPack = wTotalCnt;
                    }
                    wFragCnt++;
                }
            }

            if( nFragTag != -1 )
            {
                byte[] totalPack = new byte[ wLastPack];
                int totPos = 0;

                while (nFragTag >= 0)
                {
                    var fragx = this.FQ.Dequeue();
                    System.Array.Copy(fragx.p, 0, totalPack, totPos, fragx.Len);
                    totPos += fragx.Len;
                    nFragTag--;
                }
                // The buffer always ends in 0x10 0x02; FrameGenTop decides whether that pair
                // really ends a frame.
                FrameGenTop(totalPack, wLastPack);
            }
        }
        private void FrameGenTop(byte[] Rec, int dwLength)
        {
            // 0x10 0x01 0x12 0x01 - mes_head
            // 0x00 0x04 0xff 0x0c 0x20 - command NOTIFY tag read
            // 0x13 0x10 0x10 0x0e 0x10 0x30 0x23 0xc4 0x1c 0xd3 0x03 0x2e 0x3c 0x05 0x3b 0x5a 0x00 0x00 0xbb 0xe1 
            // 0x10 0x02

            int nAfterEscape = 0;

            // nAfterEscape counts the current run of 0x10 bytes. A 0x10 0x02 ends a frame only
            // when that 0x10 is odd-numbered in its run, so in 0x10 0x10 0x02 the pair is escaped
            // data.
            for (int j = 0; j < (dwLength - 1); j++)
            {
                if (Rec[j] == 0x10)
                {
                    nAfterEscape++;
                }
                else
                {
                    nAfterEscape = 0;
                }

                int nc = nAfterEscape % 2;

                if (Rec[j] == 0x10 && Rec[j + 1] == 0x02)
                {
                    if (nc > 0)
                    {
                        if (j == (dwLength - 2))
                        {
                            ParseGenTop(Rec, dwLength);
                            return;
                        }
                        else
                        {
                            // Parses the first frame, then recurses on the rest, one level per
                            // frame in the buffer.
                            ParseGenTop(Rec, j + 2);
                            byte[] Rec1 = new byte[Rec.Length - (j + 2)];
                            System.Array.Copy(Rec, j + 2, Rec1, 0, Rec.Length - (j + 2));
                            FrameGenTop(Rec1, dwLength - (j + 2));
                            return;
                        }
                    }
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Destructor 

        private bool _disposed;

        ~SingleRFIDTagReader()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Only an explicit Dispose closes and releases the port; the finalizer path touches no
        /// managed objects. Repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    if (this.GenTopSerial != null)
                    {
                        if (this.GenTopSerial.IsOpen == true)
                            this.GenTopSerial.Close();
                        this.GenTopSerial.Dispose();
                        this.GenTopSerial = null;
                    }
                }
            }
            this._disposed = true;
        }

        #endregion
    }

    //--------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Contains commands that can be written to the reader.
    /// </summary>
    internal enum GenTopCommand
    {
        /// <summary>
        /// Used only to choose a body in BuildCommandPacket. The value itself is never sent.
        /// </summary>
        GetFirmWareVersion = 0,
        SetReaderHardwareinfo
    }

    //--------------------------------------------------------------------------------------------------------------

    public class Fragment
    {
        /// <summary>
        /// Number of valid bytes in p. Framing reads Len, not p.Length.
        /// </summary>
        public int Len { get; set; }
        public byte[] p = null;
    }
}
