#define TRACE
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using HidSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Linq;

[assembly: AssemblyVersion("1.2.0.0")]
namespace RalriBex
{
    /// <summary>
    /// 	A rentention of log4net and custom class for secure P2PE building project usage.
    /// </summary>
    ///
    /// <remarks>
    ///     This .NET class is a wrapper for usage for building prototypes to submit secure
    ///     credit card transactions to an SDK-enabled gateway.
    /// </remarks>
    /// 
    /// <example>
    ///         sec_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    ///         landalix_test_p2pe = new P2PE(log, client_ID_, url_);
    /// </example>
    public class P2PE
    {
        ///<value>This is the instantiation of the log4net. </value>
        private ILog m_log;

        /// <value> A property that sets or returns the m_clientID field which is a GUID from the
        /// LandaLix repository. </value>
        private string m_clientID { get; set; }

        /// <value> A property that sets or returns the m_url field which is the endpoint for the 
        /// LandaLix API Middleware </value>
        private string m_url { get; set; }

        /// <value> A property that sets or returns the m_port field which is the optional port number for the 
        /// LandaLix API Middleware </value>
        private string m_port { get; set; }

        /// <value>
        /// A property that sets or returns the m_vendorID field which is the vendor ID.
        /// </value>
        private int m_vendorID { get; set; }

        /// <value>
        /// A property that sets or returns the m_productID field which contains
        /// a reference to the encrypting device product ID.
        /// </value>
        private int m_productID { get; set; }

        /// <value>HID device used for USB readers</value>
        static HidDevice m_device;

        /// <value>Loader used to find USB HID devices</value>
        static HidDeviceLoader m_loader;

        /// <value>Serial port used for RS-232 readers</value>
        private static SerialPort m_serialPort;

        /// <value>
        /// A property that sets or returns the error status of the class
        /// </value>
        public bool isInError { get; set; } = false;

        public event EventHandler progressEvent;
        ///<returns>OnProgress has a return value of void</returns>
        private void OnProgress()
        {
            if (progressEvent != null)
                progressEvent(this, EventArgs.Empty);
        }

        /// <summary>Enumeration of hardware supported by this class</summary>
        private enum PSReaders
        {
            UNKNOWN = 0,
            M100,
            AirMOIR,
            AirMOIRRS232
        };

        /// <summary>Enumeration of vendor ids supported by this class</summary>
        private enum PSVendors
        {
            UNKNOWN = 0,
            IDTech,
            Ingenico
        };

        ///<value>Enum stored in this variable</value>
        private PSVendors m_Vendor = PSVendors.UNKNOWN;

        ///<value>Enum stored in this variable</value>
        private PSReaders m_Readers = PSReaders.UNKNOWN;

        /// <summary>
        /// Constructor for utilizing P2PE end points, from log and clientID, sets client URL, sets port for P2PE if needed.
        /// </summary>
        /// 
        /// <param name="_log">
        /// Log4net instance for handling of logging
        /// </param>
        /// 
        /// <param name="_clientID">
        /// A GUID obtained from landalix (Repository)
        /// </param>
        /// 
        /// <param name="_url">
        /// This is the endpoint for your P2PE service, 
        /// if one is not provided then sets to http://10.10.1.241.
        /// </param>
        /// 
        /// <param name="_port">
        /// This is the peer port to _url, 
        /// if one is not provided then set to empty.
        /// </param>
        /// 
        /// <param name="_vendorID">
        /// This is the vendor ID of the device, should be situated within .exe.config file.
        /// If unsure of vendorID, then utilize 0.
        /// </param>
        /// 
        /// <param name="_productID">
        /// This is the product ID of the device, should be situated within .exe.config file.
        /// If unsure of productID, then utilize 0.
        /// </param>
        public P2PE(ILog _log, string _clientID = "", string _url = "http://10.10.1.241",
            string _port = "", int _vendorID = 0x0ACD, int _productID = 0x2620, string _serialPort = "COM10")
        {
            m_log = _log;
            m_clientID = _clientID;
            m_url = _url;
            m_port = _port;
            m_vendorID = _vendorID;
            m_productID = _productID;

            isInError = true;
            StringBuilder sb = new StringBuilder();
            sb.Append("Constructing P2PE. Client ID [");
            sb.Append(_clientID);
            sb.Append("] Endpoint [");

            if (this.m_port.Length > 0)
                m_url = m_url + ":" + m_port;

            sb.Append(m_url);
            sb.Append("]");
            m_log.Debug(sb);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            if (_vendorID == 0 && 0 == _productID)
            {
                m_Readers = PSReaders.AirMOIRRS232;
            }
            else
            {
                if (0x0ACD == _vendorID)
                    m_Vendor = PSVendors.IDTech;
                if (0x2620 == _productID)
                    m_Readers = PSReaders.M100;
                else if (0x2510 == _productID)
                    m_Readers = PSReaders.AirMOIR;
            }

            Trace.WriteLine("Constructor called - creating object for client id: " + _clientID + " url: " + m_url
                + " vendor id: " + _vendorID + " product id: " + _productID);

            if (m_Readers == PSReaders.AirMOIRRS232)
            {
                m_log.Info("RS-232 Adapter will be utilized");
                m_serialPort = new SerialPort();
                m_serialPort.PortName = _serialPort;
                m_serialPort.BaudRate = 38400;
                m_serialPort.Parity = Parity.None;
                m_serialPort.DataBits = 8;
                m_serialPort.StopBits = StopBits.One;
                isInError = false;
            }
            else
            {
                m_log.Info("USB HID Adapter will be utilized");
                m_loader = new HidDeviceLoader();
                m_device = m_loader.GetDevices(m_vendorID, m_productID).FirstOrDefault();

                if (m_device == null)
                {
                    Trace.WriteLine("Failed to get device from USB handler...");
                    isInError = true;
                }
                else
                {
                    Trace.WriteLine("Device loaded.");
                    isInError = false;
                }
            }
        }





        /// <summary>Sets up the specified feature on the USB HID</summary>
        ///
        /// <param name="_stream">
        /// Stream device is writing to.
        /// </param>
        ///
        /// <param name="_message">
        /// Array of bytes m_message.
        /// </param>
        ///
        /// <param name="_sleep">
        /// Thread sleep time..
        /// </param>
        ///
        /// <returns></returns>
        public byte[] setFeature(ref HidStream _stream, byte[] _message, int _sleep = 125)
        {
            int report_length = 9;
            byte[] featureReport1 = new byte[report_length];
            byte[] featureReport2 = new byte[report_length];
            byte[] featureReport3 = new byte[report_length];
            Array.Clear(featureReport1, 0, report_length);
            Array.Clear(featureReport2, 0, report_length);
            Array.Clear(featureReport3, 0, report_length);

            if (9 == _message.Length)
                _stream.SetFeature(_message, 0, _message.Length);
            else
            {
                _stream.SetFeature(_message, 0, 9);
                Thread.Sleep(10);
                _stream.SetFeature(_message, 9, 9);
            }
            Thread.Sleep(_sleep);

            _stream.GetFeature(featureReport1);
            _stream.GetFeature(featureReport2);
            _stream.GetFeature(featureReport3);

            return featureReport1;
        }







        /// <summary>
        /// Calculates and adds the LRC to the end of the array
        /// </summary>
        ///
        /// <param name="_array"></param>
        public byte[] addLrc(ref byte[] _array)
        {
            int length = _array.Length;
            byte[] foo = new byte[length + 1];
            byte lrc_check = 0x00;
            for (int i = 0; i < length; i++)
            {
                lrc_check ^= _array[i];
                foo[i] = _array[i];
            }
            foo[foo.Length - 1] = lrc_check;
            return foo;
        }


        /// <summary>
        /// Layout of the frame header returned by the reader, as parsed in readDeviceData
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct IDStruct_AIR
        {
            [FieldOffset(0)]
            public byte _header;          // ASCII `
            [FieldOffset(1)]
            public byte _lengthHigh;      // High of two bytes indicating length of frame
            [FieldOffset(2)]
            public byte _lengthLow;       // Low of two bytes indicating length of frame
            [FieldOffset(3)]
            public byte _cardEncodeType;  // 0x52 == P2PE card encryption
            [FieldOffset(4)]
            public byte _t1Length;        // Length of track 1 masked data
            [FieldOffset(5)]
            public byte _t2Length;        // Length of track 2 masked data
            [FieldOffset(6)]
            public byte _t3Length;        // Length of track 3
            [FieldOffset(7)]
            public byte _maskClearStatus; // Status for whether mask was cleared
            [FieldOffset(8)]
            public byte _encHashStatus;   // Status for whether hash was encrypted
        };

        /// <summary>
        /// Converts an array of bytes to the structure referenced in P2PE::readDeviceData
        /// </summary>
        ///
        /// <param name="bytes">
        /// Bytes to be parsed.
        /// </param>
        public IDStruct_AIR ByteArrayToIDStruct_AIR(byte[] bytes)
        {
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            IDStruct_AIR stuff = (IDStruct_AIR)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(IDStruct_AIR));
            handle.Free();
            return stuff;
        }

        /// <summary>Parses the card data from the buffer returned by the reader</summary>
        ///
        /// <param name="_byteBuffer">
        /// Buffer containing data to be scanned.
        /// </param>
        public SEIDTechReader ConvertData(byte[] _byteBuffer)
        {
            SEIDTechReader idTechReader = new SEIDTechReader();
            IDStruct_AIR airStruct = ByteArrayToIDStruct_AIR(_byteBuffer);
            int buffershifting = Marshal.SizeOf(airStruct);

            /*  the data from the AIR is not what we are expecting.  From here we will return an object marked in error.
            */
            if (96 != airStruct._header || ((0 == airStruct._lengthHigh) && (0 == airStruct._lengthLow)) || 
                (0 == airStruct._t1Length) || (0 == airStruct._t2Length))
            {
                idTechReader.inError = true;
                return idTechReader;
            }

            // well we made it this far.  Marked as false
            idTechReader.inError = false;
            // making calls to set objects to empty string
            idTechReader.RoutingNumber = "";
            idTechReader.LastFourDigits = "";

            string ss = Encoding.ASCII.GetString(_byteBuffer);

            // search for the routing number from the byte array
            for (int i = 11; i < 40; i++)
            {
                int x = i;
                if (_byteBuffer[x] == '*') continue;


                // we dont need the routingNumber to exceed 6 characters so 
                // add x as i.  Plus 6 is the total number of characters we need
                if (idTechReader.RoutingNumber.Length < 6)
                {
                    idTechReader.RoutingNumber = Encoding.ASCII.GetString(_byteBuffer, x, 6);
                    i = i + 6;
                }
                else
                {
                    // do the same with Last Four Digits but x is our offset
                    idTechReader.LastFourDigits = Encoding.ASCII.GetString(_byteBuffer, x, 4);

                    if (idTechReader.LastFourDigits.Length >= 4)
                    {
                        // false for operation within this class
                        idTechReader.inError = false;
                        break;
                    }
                }
            }
            // search for the cardholders name within the byte array 
            int first = ss.IndexOf('^', 0);
            int last = ss.IndexOf('^', first + 1);

            if (first > 0 && last > 0) 
                idTechReader.NameOnCard = ss.Substring(first + 1, last - first - 1);

            if (first > 0 && last > 0)
                idTechReader.ExpDate = ss.Substring(last + 1, 4);

            /*
            search for the end payload returned from the byte array
            */
            bool startFound = false;
            for (int i = 0; i < _byteBuffer.Length; i++)
            {
                int x = buffershifting + i;
                if ('?' == _byteBuffer[x] && false == startFound)
                {
                    startFound = true;
                }
                else if ('?' == _byteBuffer[x] && true == startFound)
                {
                    x = x + 2;
                    break;
                }
            }

            // return from fxn
            return idTechReader;
        }

        /// <summary>
        /// Gets the device serial number
        /// </summary>
        public string getDeviceSN()
        {
            m_log.Debug("Get Device SN called");
            byte[] message;

            if (m_Readers == PSReaders.AirMOIRRS232)
                message = new byte[] { 0x60, 0x00, 0x02, 0x52, 0x4E, 0x7E, 0x03, 0x00 };
            else
                message = new byte[] { 0x00, 0x60, 0x00, 0x02, 0x52, 0x4E, 0x7E, 0x03, 0x00 };

            m_log.Debug("Sending message for S/N retreival");
            string SN = "";

            if (m_Readers == PSReaders.AirMOIRRS232)
            {
                if (m_serialPort.IsOpen)
                {
                    m_log.Debug("Serial Port is already open.  Closing");
                    m_serialPort.Close();
                }
                m_log.Debug("Opening Serial Port");
                m_serialPort.Open();
                m_serialPort.ReadTimeout = 5000;

                byte[] bytes_buffer = new byte[24];
                m_serialPort.WriteLine(Encoding.ASCII.GetString(message, 0, 8));
                Thread.Sleep(250);

                m_serialPort.Read(bytes_buffer, 0, 6);
                int length;
                if (bytes_buffer[5] == 0x0A)
                    length = 0x0A;
                else
                    length = 0x08;

                m_log.Debug("Serial number length is " + length);

                m_serialPort.Read(bytes_buffer, 6, length);

                SN = Encoding.ASCII.GetString(bytes_buffer, 6, length);

                if (m_serialPort.IsOpen)
                {
                    m_log.Debug("Closing Serial Port");
                    m_serialPort.Close();
                }
            }
            else
            {
                m_log.Debug("Opening HID Device");
                using (HidStream hidStream = m_device.Open())
                {
                    hidStream.ReadTimeout = 5000;
                    byte[] featureReport1 = new byte[9];
                    byte[] featureReport2 = new byte[9];
                    byte[] featureReport3 = new byte[9];

                    try
                    {
                        hidStream.SetFeature(message);                        // Send message

                        Thread.Sleep(40);                           // Sleep for 40 ms

                        hidStream.GetFeature(featureReport1);       // Read device until all data is received...
                        hidStream.GetFeature(featureReport2);       // ...if more data needs to be read (signaled by action code) call...
                        hidStream.GetFeature(featureReport3);       // ...subsequent GetFeatures - note: this is at least GetFeature 3x

                        int len = featureReport1[6];                // Extract the length of the returned value. The data is in hex.
                        SN = Encoding.ASCII.GetString(featureReport1, 7, 2);            // Convert the 2 bytes after ACK and length
                        SN += Encoding.ASCII.GetString(featureReport2, 1, 8);           // Convert the next 8 byte starting after the remaining data returned
                        SN += Encoding.ASCII.GetString(featureReport3, 1, 8);           // Convert the last 8 bytes (if SN is 20 bytes long)
                        SN = SN.Substring(0, len);                  // Use substr to grab just the valid data
                    }
                    catch (IOException except)
                    {
                        Console.WriteLine(except.Data);
                    }

                    m_log.Debug("Closing HID Device");
                    hidStream.Close();
                }
            }
            return SN;
        }

        /// <summary>Reads data from device and returns what we read from the HID.</summary>
        public SEIDTechReader readDeviceData(uint _timeout = 5000)
        {
            m_log.Debug("Device timeout set to " + _timeout);
            m_log.Debug("Reading data from device ");

            SEIDTechReader data = new SEIDTechReader();
            data.inError = true;
            data.Payload = "";

            if (m_Readers == PSReaders.AirMOIRRS232)
            {
                if (m_serialPort.IsOpen)
                {
                    m_log.Debug("Serial Port is already open.  Closing");
                    m_serialPort.Close();
                }
                m_log.Debug("Opening Serial Port");
                m_serialPort.Open();
                m_serialPort.ReadTimeout = (int)_timeout;
                byte[] bytes_read = new byte[1024];
                int index = 0;
                int ctotal = 0;
                int bytes_buffer = 0;

                m_serialPort.WriteLine(" ");
                System.Threading.Thread.Sleep(250);
                ctotal = 0;

                while (ctotal < 11)
                {
                    bytes_buffer = m_serialPort.Read(bytes_read, ctotal, 1);
                    ctotal += bytes_buffer;
                }

                byte[] len_array = new byte[2];
                len_array[1] = bytes_read[index + 1];
                len_array[0] = bytes_read[index + 2];
                int databytes = BitConverter.ToInt16(len_array, 0);
                databytes += 5;
                m_log.Debug("Length of payload is " + databytes + " bytes");

                if (databytes < 0 || databytes > bytes_read.Length)
                {
                    m_log.Warn("Invalid payload length " + databytes + " received from device - returning");
                    if (m_serialPort.IsOpen)
                    {
                        m_log.Debug("Closing Serial Port");
                        m_serialPort.Close();
                    }
                    return data;
                }

                while (ctotal < databytes)
                {
                    bytes_buffer = m_serialPort.Read(bytes_read, ctotal, databytes - ctotal);
                    ctotal += bytes_buffer;
                }

                data = ConvertData(bytes_read);
                data.Payload = BitConverter.ToString(bytes_read, index, databytes).Replace("-", "");

                if (m_serialPort.IsOpen)
                {
                    m_log.Debug("Closing Serial Port");
                    m_serialPort.Close();
                }
                return data;
            }
            else
            {
                m_log.Debug("Opening HID Device");
                byte[] buffer = new byte[m_device.MaxInputReportLength];
                HidStream hidStream = m_device.Open();
                try
                {
                    hidStream.ReadTimeout = (int)_timeout;
                    for (int i = 1; i <= 4; i++)
                    {
                        hidStream.ReadTimeout = Convert.ToInt32(_timeout);
                        int bytesRead;

                        try
                        {
                            bytesRead = hidStream.Read(buffer, 0, buffer.Length);
                        }
                        catch (TimeoutException)
                        {
                            m_log.Warn("Timed out during read from HID - returning");
                            return data;
                        }

                        if (0x03 == buffer[16] && 0x00 == buffer[17])
                        {
                            continue;
                        }
                        else if (bytesRead > 0)
                        {
                            byte[] dest = new byte[buffer.Length];

                            // discover where the report is trying to hide

                            int j = 0;
                            int jump = 0;
                            if (0x00 == buffer[0]) jump = 1;

                            for (int x = jump; x < buffer.Length; x++)
                                dest[j++] = buffer[x];


                            for (j = dest.Length - 1; j > 21; j--)
                            {
                                if (0x03 == dest[j])
                                {
                                    break;
                                }
                            }

                            data = ConvertData(dest);
                            data.Payload += BitConverter.ToString(dest, 0, j + 1).Replace("-", "");
                            return data;
                        }
                    }
                }
                finally
                {
                    if (hidStream != null) hidStream.Dispose();
                }

                m_log.Warn("Data not returned. Aborting");
                return new SEIDTechReader(); // Failure
            }
        }

        /// <summary>Tests the network connection to the destination</summary>
        ///
        /// <param name="_timeout">
        /// Timeout value.
        /// </param>
        public bool testConnection(int _timeout = 5000)
        {
            bool retValue = false;
            m_log.Debug("Testing Connection to " + m_url + " with a time out of " + _timeout);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(m_url);
            httpWebRequest.KeepAlive = true;
            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.ContentType = "text/json";

            try
            {
                using (Stream stream = httpWebRequest.GetRequestStream())
                    m_log.Debug("Connected to " + m_url);
                retValue = true;
            }
            catch (Exception ex)
            {
                m_log.Error("Could not connect to " + m_url + " Exception thrown: " + ex.Message);
                retValue = false;
            }
            return retValue;
        }


        /// <summary>Submits the payload (hash) from the encryption device</summary>
        ///
        /// <param name="_sn">
        /// Serial number from the device.  Needed to validate the client.
        /// </param>
        ///
        /// <param name="_payload">
        /// Hash from the device for the encrypted data.
        /// </param>
        ///
        /// <returns>GUID used as "claim ticket"</returns>
        public string submitP2PE(string _sn, string _payload)
        {
            SEResponse ret = new SEResponse();
            string guid = "";
            m_log.Debug("Sending payload for s/n " + _sn + " to " + m_url);
            try
            {
                // Build the string                       
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                using (JsonWriter jsonWriter = new JsonTextWriter(sw))
                {
                    jsonWriter.Formatting = Formatting.Indented;
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("clientID");
                    jsonWriter.WriteValue(m_clientID);
                    jsonWriter.WritePropertyName("deviceID");
                    jsonWriter.WriteValue(_sn);
                    jsonWriter.WritePropertyName("hash");
                    jsonWriter.WriteValue(_payload);
                    jsonWriter.WriteEndObject();
                }

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(m_url);
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "text/json";

                // Send it.
                byte[] bytes_ = Encoding.ASCII.GetBytes(sb.ToString());
                using (Stream stream = httpWebRequest.GetRequestStream())
                    stream.Write(bytes_, 0, bytes_.Length);

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string result = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                httpResponse.Close();

                // Parse the returned JSON to get the GUID.
                m_log.Debug("Received : " + result);
                JObject resultJSON = JObject.Parse(result);
                guid = (string)resultJSON["GUID"];
            }
            catch (Exception ex)
            {
                m_log.Error(ex.Message);
            }
            return guid;
        }

        /// <summary>Gets the response from the endpoint.</summary>
        ///
        /// <param name="_guid">
        /// GUID from submitP2PE.
        /// </param>
        ///
        /// <returns>Token from the endpoint or an error.</returns>
        public SEResponse getResponse(string _guid)
        {
            m_log.Debug("Retreiving response for GUID " + _guid);
            SEResponse ret = new SEResponse();

            try
            {
                // Build the JSON to send to the endpoint.
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                using (JsonWriter jsonWriter = new JsonTextWriter(sw))
                {
                    jsonWriter.Formatting = Formatting.Indented;
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("clientID");
                    jsonWriter.WriteValue(m_clientID);
                    jsonWriter.WritePropertyName("GUID");
                    jsonWriter.WriteValue(_guid);
                    jsonWriter.WriteEndObject();
                }

                Thread.Sleep(125);

                while (true)
                {
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(m_url + "/rendezvous");
                    httpWebRequest.KeepAlive = true;
                    httpWebRequest.Method = "POST";
                    httpWebRequest.Method = "POST";
                    httpWebRequest.Accept = "application/json";
                    httpWebRequest.ContentType = "text/json";

                    byte[] bytes_ = Encoding.ASCII.GetBytes(sb.ToString());

                    using (Stream stream = httpWebRequest.GetRequestStream())
                        stream.Write(bytes_, 0, bytes_.Length);

                    // We now have the GUID from the P2P Service; loop until we receiver response
                    HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    string result = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();

                    // Parse the response for the token; keep polling while it contains "Data Not found"
                    JObject resultJSON = JObject.Parse(result);

                    string tmp = (string)resultJSON["Status"];

                    if (tmp.Contains("Data Not found"))
                    {
                        httpResponse.Close();
                    }
                    else
                    {
                        ret.Token = (string)resultJSON["Token"];
                        ret.ExpDate = (string)resultJSON["ExpDate"];
                        ret.CVN = (string)resultJSON["CVN"];
                        ret.LastFour = (string)resultJSON["Last Four"];
                        ret.CardType = (string)resultJSON["CardType"];
                        ret.Status = (string)resultJSON["Status"];
                        ret.eTime = (string)resultJSON["eTime"];

                        if ("OK" == (string)resultJSON["State"])
                            ret.inError = false;
                        else
                            ret.inError = true;

                        httpResponse.Close();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_log.Error(ex.Message);
                ret.Status = ex.Message;
                ret.inError = true;
            }
            return ret;
        }
    }
}
