using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO.Ports;
using System.Text;
using ValviVik.ATR.Hardware;
using Csla.WORMapper;
using ValviVik.ATR.Data;

namespace WeighStationMachine
{
    public class ScaleCommand
    {
        public enum WeightStatus { InMotion, OverCapacity, InvalidWeight, OK, UNKNOWN }
        public enum ErrorCodes : byte
        {
            NoLoadcellOrLoadcellDamaged = 1,
            CalibrateDataEmpty,
            InMotion,
            ScaleModelNotSet,
            ScaleChannelNumberError,
            CommandError,
            MemoryReadWriteError,
        }

        public const byte HEAD = 0xF2;
        public const byte END = 0xF3;

        public const int WEIGHTDATALENGTH = 10;

        readonly System.IO.Ports.SerialPort _port;

        object _lockObject;
        private static Dictionary<string, object> _comPortLockers = new Dictionary<string, object>();

        #region Private Methods and Functions

        public ScaleCommand(SerialPort port)
        {
            this._port = port;

            if (port != null)
            {
                if (!_comPortLockers.ContainsKey(port.PortName))
                {
                    _comPortLockers[port.PortName] = new object();
                }

                _lockObject = _comPortLockers[port.PortName];
            }
        }

        private ScaleResponse SendCommand(byte[] command)
        {
            return SendCommand(command, true);
        }
        private ScaleResponse SendCommand(byte[] command, bool throwErrors, int tries)
        {
            if (this._port == null)
            {
                MachineManager.OnLogEvent(this, "Null port, returning empty byte array");
                return new ScaleResponse(new byte[0]);
            }

            var receive = new List<byte>();

            lock (_lockObject)
            {
                MachineManager.OnLogEvent(this, "Checking for open port");
                if (!this._port.IsOpen)
                {
                    MachineManager.OnLogEvent(this, "Opening port");
                    this._port.Open();
                }
                MachineManager.OnLogEvent(this, "Sending: {0}", Encoding.ASCII.GetString(command));

                bool keepGoing = false;
                try
                {
                    if (PortHasWrongParameters(this._port))
                    {
                        MachineManager.OnLogEvent(this, "WARNING: SERIAL PORT APPEARS TO HAVE INCORRECT PARAMETERS");
                        MachineManager.OnLogEvent(this, GetPortInfo(_port));
                    }
                    this._port.DiscardInBuffer();
                    this._port.DiscardOutBuffer();
                    this._port.Write(command, 0, command.Length);
                    keepGoing = true;
                    MachineManager.OnLogEvent(this, "Command written, waiting for response");
                }
                catch (TimeoutException exc)
                {
                    if (throwErrors)
                        MachineManager.GlobalManager.OnMachineError(CommonResources.ATRMessage.Communication_with_the_scale_board_has_timed_out,
                            string.Format(CommonResources.ATRMessage.Communication_with_the_scale_board_has_timed_out_Check_specified_ComPort, exc.Message), exc);
                }
                catch (Exception exc)
                {
                    if (throwErrors)
                        MachineManager.GlobalManager.OnMachineError(CommonResources.ATRMessage.Error_communicating_with_the_scale_board, exc.Message, exc);
                }

                for (int fail = tries; keepGoing && fail > 0; )
                {
                    try
                    {
                        var r = (byte)(this._port.ReadByte());
                        receive.Add(r);
                        MachineManager.OnDebugLogEvent(this, string.Format("Byte read from buffer: {0}", r));
                        if (r == END)
                        {
                            MachineManager.OnDebugLogEvent(this, "END byte received");
                            keepGoing = false;
                        }
                    }
                    catch (TimeoutException exc)
                    {
                        fail--;
                        MachineManager.OnLogEvent(this, "Read timeout - fail = {0}", fail);
                        if (fail < 29 && ScaleResponse.IsPacketGoodEnough(receive))
                        {
                            keepGoing = false;
                        }
                        else if (fail <= 0)
                            if (throwErrors)
                            {
                                MachineManager.GlobalManager.OnMachineError(CommonResources.ATRMessage.Communication_with_the_scale_board_has_timed_out,
                                    string.Format(CommonResources.ATRMessage.Communication_with_the_scale_board_has_timed_out_Check_specified_ComPort, exc.Message), exc);
                            }
                    }
                    catch (Exception ex)
                    {
                        MachineManager.OnLogEvent(this, "Exception reading from port: {0} at {1}", ex.Message, ex.StackTrace);
                        fail--;
                        if (fail <= 0)
                            if (throwErrors)
                            {
                                MachineManager.GlobalManager.OnMachineError(CommonResources.ATRMessage.Error_communicating_with_the_scale_board, ex.Message, ex);
                            }
                    }
                }
                _port.Close();
            }
            if (receive.Count <= 0)
                return null;

            return new ScaleResponse(receive.ToArray());
        }
        private ScaleResponse SendCommand(byte[] command, bool throwErrors)
        {
            return SendCommand(command, throwErrors, 30);
        }

        private static bool PortHasWrongParameters(SerialPort port)
        {
            return port.BaudRate != 9600
                || port.Parity != Parity.None
                || port.StopBits != StopBits.One
                || port.DataBits != 8
                || port.ReadTimeout != 500
                || port.WriteTimeout != 500;
        }

        private static string GetPortInfo(SerialPort port)
        {
            return String.Format("NAME: {0} PARITY: {1} STOPBITS: {2} DATABITS: {3} READTIMEOUT: {4} WRITETIMEOUT: {5}",
                                    port.PortName, port.Parity, port.StopBits, port.DataBits, port.ReadTimeout, port.WriteTimeout);
        }
        private static byte[] CreateCommandBytes(string message)
        {
            var returnValue = new List<byte>();
            returnValue.Add(HEAD);
            byte[] messageBytes = Encoding.ASCII.GetBytes(message);
            byte length = (byte)(messageBytes.Length + 2);
            returnValue.Add(length);
            returnValue.AddRange(messageBytes);
            byte crc = GetCRC(returnValue);
            returnValue.Add(crc);
            returnValue.Add(END);

            return returnValue.ToArray();
        }
        /// <summary>
        /// Calculates the CRC of a list of bytes starting at the length byte (the head byte is skipped)
        /// </summary>
        /// <param name="commandBytes">The list of bytes</param>
        /// <returns>The CRC encoded in a byte</returns>
        internal static byte GetCRC(IList<byte> commandBytes)
        {
            byte crc = commandBytes[1];
            for (int i = 2; i < commandBytes.Count; i++)
            {
                crc ^= commandBytes[i];
            }
            return crc;
        }

        public string SetModelNumber(string id, string modelNumber)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            if (modelNumber.Length != 6)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Model_Number_0_Model_Number_must_contain_exactly_six_characters);
            byte[] cmdBytes = CreateCommandBytes("M" + id + modelNumber);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'm')
            {
                return response.Data;
            }
            return string.Empty;
        }
        public string SetModelNumber(string id, int channel, string modelNumber)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            if (modelNumber.Length != 6)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Model_Number_0_Model_Number_must_contain_exactly_six_characters);
            byte[] cmdBytes = CreateCommandBytes("G" + id + channel + modelNumber);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'g')
            {
                return response.Data;
            }
            return string.Empty;
        }

        public Dictionary<int, string> RequestAllModelNumbersForBoard(string id, IEnumerable<int> channels)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_1);

            var returnValue = new Dictionary<int, string>();
            foreach (int channel in channels)
            {
                byte[] cmdBytes = CreateCommandBytes(string.Format("H{0}{1}", id, channel));
                var response = SendCommand(cmdBytes, false, 1);
                if (response == null)
                    break;

                returnValue.Add(channel, response.Data);
            }

            return returnValue;
        }

        public string RequestModelNumber(string id)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_1);

            byte[] cmdBytes = CreateCommandBytes("Q" + id);

            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'q')
            {
                return response.Data;
            }
            return string.Empty;
        }

        public string RequestModelNumber(string id, int channel)
        {
            Dictionary<int, string> allModelNumbers = RequestAllModelNumbersForBoard(id, new[] { channel });
            if (allModelNumbers.ContainsKey(channel))
                return allModelNumbers[channel];
            return string.Empty;

        }

        public void SendDoorsOpen(string id)
        {
            ;
        }
        public void SendDoorsClosed(string id)
        {
            ;
        }
        public double SetCalibrationWT(string id, double weightInPounds)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_2);

            // P is for Production cal weight
            // B is for "Build calibration cal weight"
            var sweight = string.Format("{0:00000}", weightInPounds);

            byte[] cmdBytes = CreateCommandBytes("B" + id + sweight);
            var response = SendCommand(cmdBytes);
            double returnValue = -1.0;
            if (response != null)
                double.TryParse(response.Data, out returnValue);
            return returnValue;
        }

        public double SetCalibrationWT(string id, int channel, double weightInPounds)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_2);

            // P is for Production cal weight
            // B is for "Build calibration cal weight"
            var sweight = string.Format("{0:00000}", weightInPounds);

            byte[] cmdBytes = CreateCommandBytes("P" + id + channel + sweight);
            var response = SendCommand(cmdBytes);
            double returnValue = -1.0;
            if (response != null)
                double.TryParse(response.Data, out returnValue);
            return returnValue;
        }

        public double RequestCalibrationWT(string id)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("O" + id);
            var response = SendCommand(cmdBytes);

            double returnValue = -1.0;
            if (response != null)
                double.TryParse(response.Data, out returnValue);
            return returnValue;
        }

        public double RequestCalibrationWT(string id, int channel)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("U" + id + channel);
            var response = SendCommand(cmdBytes);

            double returnValue = -1.0;
            if (response != null)
                double.TryParse(response.Data, out returnValue);
            return returnValue;
        }

        public string RetrieveScaleId()
        {
            byte[] cmdBytes = CreateCommandBytes("A");
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'a')
            {
                return response.Data;
            }
            return string.Empty;
        }
        public string SetScaleId(string id, out bool errorMessage)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("S" + id);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 's')
            {
                var result = response.Data;
                string msg;
                if (result[0] == 'E')
                {
                    errorMessage = true;
                    byte errorNumber = (byte)result[1];
                    msg = GetErrorCodeText(errorNumber);
                    return msg;
                }
                errorMessage = false;
                msg = result;
                return msg;
            }
            errorMessage = true;
            return CommonResources.ATRMessage.Unable_to_set_Scale_ID;
        }
        public string ChangeScaleId(string oldId, string newId, out bool errorMessage)
        {
            if (oldId.Length != 4 || newId.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("I" + oldId + newId);
            var response = SendCommand(cmdBytes);
            if (response != null)
            {
                if (response.ResponseChar == 'I' || response.ResponseChar == 'i')
                {
                    var result = response.Data;
                    string msg;
                    if (result[0] == 'E')
                    {
                        errorMessage = true;
                        byte errorNumber = (byte)result[1];
                        msg = GetErrorCodeText(errorNumber);
                        return msg;
                    }
                    msg = result;
                    errorMessage = false;
                    return msg;
                }
            }
            errorMessage = true;
            return CommonResources.ATRMessage.Unable_to_change_Scale_ID;
        }

        public double RequestWeight(string id, int channelNumber, ref WeightStatus status, int inMotionTries, int retryLimit, 
            ScaleSize scaleSize, int crib, bool calcOffset, Func<string, int, double> getUnderweight)
        {
            double returnValue = 0;

            double previousWeight = returnValue = RequestWeightEx(id, channelNumber, out status, calcOffset, crib, getUnderweight);
            int inMotion = inMotionTries - 1;
            int tries = 0;

            while (inMotion > 0 && ++tries <= retryLimit && status == WeightStatus.InMotion)
            {
                System.Threading.Thread.Sleep(500);

                returnValue = RequestWeightEx(id, channelNumber, out status, calcOffset, crib, getUnderweight);
                if (CompareWeights(returnValue, previousWeight, scaleSize))
                {
                    if (--inMotion <= 0)
                        break;
                }
                else
                    inMotion = inMotionTries;

                previousWeight = returnValue;
            }

            if(tries > retryLimit && status == WeightStatus.InMotion)
            {
                status = WeightStatus.InvalidWeight;
                var scaleChannel = string.Format("{0}-{1}", id, channelNumber + 1);
                MachineManager.GlobalManager.WriteToEventLog("Unstable Scale - {0} - on Crib {1}. No transaction recorded", "SCALE ERROR", crib.ToString(), scaleChannel, crib);
            }
            return returnValue;
        }

        private bool CompareWeights(double newWeight, double previousWeight, ScaleSize scaleSize)
        {
            double weightDelta = Math.Abs(newWeight - previousWeight);

            double allowedWeightDelta = scaleSize == ScaleSize.Small
                ? WeighStation.smallDelta
                : ((scaleSize == ScaleSize.XtraLarge ? WeighStation.xtraLargeDelta :
                    (scaleSize == ScaleSize.Large ? WeighStation.largeDelta : WeighStation.mediumDelta)) / 2);

            return weightDelta < allowedWeightDelta;
        }

        private double RequestWeightEx(string id, int channelNumber, out WeightStatus status, bool calcOffsets, int crib, Func<string, int, double> getUnderweight)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("W" + id + channelNumber);
            var response = SendCommand(cmdBytes);
            double resultWeight = Double.NaN;
            status = WeightStatus.InvalidWeight;
            if (response != null && response.ResponseChar == 'w')
            {
                string result = response.Data;
                if (result.Length != WEIGHTDATALENGTH)
                {
                    status = WeightStatus.InvalidWeight;
                    return Double.NaN;
                }
                char test = result[9];
                switch (test)
                {
                    case 'M':
                        status = WeightStatus.InMotion;
                        break;
                    case 'C':
                        status = WeightStatus.OverCapacity;
                        break;
                    case 'I':
                        status = WeightStatus.InvalidWeight;
                        break;
                    case ' ':
                        status = WeightStatus.OK;
                        break;
                }
                if (status == WeightStatus.OK || status == WeightStatus.OverCapacity ||
                    status == WeightStatus.InMotion)
                {
                    string testString = result.Substring(0, 9);
                    Double.TryParse(testString, NumberStyles.Float, CultureInfo.InvariantCulture, out resultWeight);

                    var rawWeight = resultWeight;

                    resultWeight = ConvertWeight(id, channelNumber, calcOffsets, crib, resultWeight);

                    if (!calcOffsets)
                    {
                        if ((status == WeightStatus.OverCapacity || rawWeight < getUnderweight(id, channelNumber)) && OverCapacity != null)
                            OverCapacity(id, channelNumber, rawWeight);
                    }
                }
            }
            return resultWeight;
        }

        internal static object _lastWeightLocker = new object();
        internal static Dictionary<string, double> _lastReportedWeight = new Dictionary<string, double>();
        internal static object _scaleOffsetLocker = new object();
        internal static Dictionary<string, double> _scaleOffsets = new Dictionary<string, double>();

        internal static double ConvertWeight(string id, int channelNumber, bool calcOffsets, int crib, double weight)
        {
            var cribBin = WeighStation.GetCribBin(id, channelNumber, crib);

            lock (_lastWeightLocker)
            {
                if (!_lastReportedWeight.ContainsKey(cribBin))
                    _lastReportedWeight.Add(cribBin, weight);
            }
            lock (_scaleOffsetLocker)
            {
                if (!_scaleOffsets.ContainsKey(cribBin))
                {
                    var offset = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetField<double?>("ScaleOffset", cribBin).GetValueOrDefault(0);
                    _scaleOffsets.Add(cribBin, offset);
                }
            }

            // Update our offset and save it to the database
            if (calcOffsets && !WeighStationMachineInterface.CancelMonitoring)
            {
                var newOffset = _scaleOffsets[cribBin] + (weight - _lastReportedWeight[cribBin]);
                _scaleOffsets[cribBin] = newOffset;

                var station = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cribBin);
                if (station != null && !WeighStationMachineInterface.CancelMonitoring)
                {
                    station.ScaleOffset = (decimal)newOffset;
                    try
                    {
                        station.Save();
                    }
                    catch (Exception exc)
                    {
                        MachineManager.OnDebugLogEvent(cribBin, string.Format("Unable to persist offset to database on scale {0} : {1}\r\n{2}", cribBin, exc.Message, exc));
                    }
                }
            }

            lock (_lastWeightLocker)
                _lastReportedWeight[cribBin] = weight;

            return weight - _scaleOffsets[cribBin];
        }

        internal static void ResetOffset(string bin, double newWeight)
        {
            lock (_lastWeightLocker)
            {
                if (!_lastReportedWeight.ContainsKey(bin))
                    _lastReportedWeight.Add(bin, newWeight);
            }
            lock (_scaleOffsetLocker)
            {
                if (!_scaleOffsets.ContainsKey(bin))
                {
                    _scaleOffsets.Add(bin, 0);
                }
            }

            lock (_lastWeightLocker)
                _lastReportedWeight[bin] = newWeight;
            _scaleOffsets[bin] = 0;
        }

        internal static void ClearOffset(string cribBin)
        {
            //Clear our offset
            var station = WORMapperBusinessBase<STATION>.Get(cribBin);

            if (station != null)
            {
                station.ScaleOffset = 0.0M;
                try
                {
                    station.Save();
                    lock (_scaleOffsetLocker)
                    {
                        if (_scaleOffsets.ContainsKey(cribBin))
                        {
                            _scaleOffsets[cribBin] = 0;
                        }
                    }
                }
                catch (Exception exc)
                {
                    MachineManager.OnDebugLogEvent(cribBin, string.Format("Unable to persist offset to database on scale {0} : {1}\r\n{2}", cribBin, exc.Message, exc));
                }
            }
        }

        public Dictionary<int, double> RequestAllWeight(string id, Func<string, int, bool> isScaleBin, 
            int inMotionRetries, int retryLimit, Func<string, int, ScaleSize> scaleSizeGetter, int crib, bool calcOffsets, Func<string, int, double> getUnderweight)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("T" + id);
            var response = SendCommand(cmdBytes);
            Dictionary<int, double> result = new Dictionary<int, double>();
            if (response != null && response.ResponseChar == 't')
            {
                var data = response.Data.Substring(1);
                int c = data.Length / WEIGHTDATALENGTH;
                for (int i = 0; i < c; i++)
                {
                    var weightString = data.Substring(i * WEIGHTDATALENGTH, WEIGHTDATALENGTH);
                    MachineManager.OnLogEvent(this, "Weight string: {0}", weightString);
                    bool error = weightString[0] == 'E';
                    char test = weightString[9];
                    var status = WeightStatus.InvalidWeight;
                    double weight = Double.NaN;
                    switch (test)
                    {
                        case 'M':
                            status = WeightStatus.InMotion;
                            break;
                        case 'C':
                            status = WeightStatus.OverCapacity;
                            break;
                        case 'I':
                            status = WeightStatus.InvalidWeight;
                            break;
                        case ' ':
                            status = WeightStatus.OK;
                            break;
                    }
                    MachineManager.OnDebugLogEvent(this, string.Format("Scale Status = {0}", status));
                    error = error || (status != WeightStatus.OK && status != WeightStatus.OverCapacity);

                    var handledElsewhere = false;
                    if (!error)
                    {
                        var testString = weightString.Substring(0, 9);
                        Double.TryParse(testString, NumberStyles.Float, CultureInfo.InvariantCulture, out weight);
                    }
                    else
                    {
                        if (isScaleBin(id, i))
                        {
                            string errorMsg = string.Empty;
                            if (status != WeightStatus.OK)
                                errorMsg = status.ToString();
                            else
                            {
                                var errorString = weightString.Substring(1, 8);
                                int errorNumber = 6; // Illegal command
                                Int32.TryParse(errorString, out errorNumber);
                                errorMsg = GetErrorCodeText((byte)errorNumber);
                            }
                            errorMsg = string.Format(CommonResources.ATRMessage.Scale_0_1_error_2__RETRYING, id, i, errorMsg);
                            MachineManager.OnLogEvent(this, errorMsg);

                            weight = RequestWeight(id, i, ref status, inMotionRetries, retryLimit, scaleSizeGetter(id, i), 
                                crib, calcOffsets, getUnderweight);

                            handledElsewhere = true;

                            if (status == WeightStatus.OK)
                                MachineManager.OnLogEvent(this, "RETRY SUCCESSFUL!");
                            else
                                MachineManager.OnLogEvent(this, "RETRY UNSUCCESSFUL!");
                        }
                    }

                    var unadjustedWeight = weight;

                    if (status == WeightStatus.OK || status == WeightStatus.OverCapacity ||
                        status == WeightStatus.InMotion)
                    {
                        if (!handledElsewhere)
                            weight = ConvertWeight(id, i, calcOffsets && !WeighStationMachineInterface.CancelMonitoring, crib, weight);
                        result.Add(i, weight);
                    }

                    if (!calcOffsets)
                    {
                        if ((status == WeightStatus.OverCapacity || unadjustedWeight < getUnderweight(id, i)) && OverCapacity != null)
                            OverCapacity(id, i, unadjustedWeight);
                    }
                }
            }
            else
            {
                MachineManager.OnLogEvent(this, "Unexpected response received from scale board");
            }
            return result;
        }
        public double RequestDiagnosticWeight(string id, int channelNumber, out WeightStatus status, out string eCode)
        {
            try
            {
                if (id.Length != 4)
                    throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
                byte[] cmdBytes = CreateCommandBytes("W" + id + channelNumber);
                var response = SendCommand(cmdBytes);
                double resultWeight = Double.NaN;
                status = WeightStatus.InvalidWeight;
                eCode = String.Empty;
                if (response != null && response.ResponseChar == 'w')
                {
                    string result = response.Data;
                    if (result.Length != WEIGHTDATALENGTH)
                    {
                        if (result.Length == 2 && result.StartsWith("E"))
                        {
                            short errorCode;
                            if (Int16.TryParse(result[1].ToString(), out errorCode))
                            {
                                if (errorCode < 8)
                                    eCode = GetErrorCodeText((byte)errorCode);
                            }
                        }
                        status = WeightStatus.InvalidWeight;
                        return Double.NaN;
                    }
                    char test = result[9];
                    switch (test)
                    {
                        case 'M':
                            status = WeightStatus.InMotion;
                            break;
                        case 'C':
                            status = WeightStatus.OverCapacity;
                            break;
                        case 'I':
                            status = WeightStatus.InvalidWeight;
                            break;
                        case ' ':
                            status = WeightStatus.OK;
                            break;
                    }
                    if (status == WeightStatus.OK || status == WeightStatus.OverCapacity ||
                        status == WeightStatus.InMotion)
                    {
                        string testString = result.Substring(0, 9);
                        Double.TryParse(testString, NumberStyles.Float, CultureInfo.InvariantCulture, out resultWeight);
                        if (status == WeightStatus.OverCapacity && OverCapacity != null)
                            OverCapacity(id, channelNumber, resultWeight);
                    }
                }
                return resultWeight;
            }
            catch (Exception ex)
            {
                status = WeightStatus.InvalidWeight;
                eCode = ex.Message;
                _port.Close();
                return double.NaN;
            }
        }

        public event Action<string, int, double> OverCapacity;

        public string RequestRevision(string id)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("V" + id);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'v')
            {
                return response.Data;
            }
            return string.Empty;
        }
        public string ResetScale(string id)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("R" + id);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'r')
            {
                return response.Data;
            }
            return string.Empty;
        }
        public bool ZeroScale(string cribBin)
        {
            string id;
            int channelNumber;

            WeighStationMachineInterface.ParseCribBin(cribBin, out id, out channelNumber);

#if  DEBUG
            MachineManager.OnLogEvent(id, string.Format("ZERO ID = '{0}'", id));
#endif
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);

#if DEBUG
            MachineManager.OnLogEvent(id, string.Format("ZERO: Creating byte array..."));
#endif
            byte[] cmdBytes = CreateCommandBytes("Z" + id + channelNumber);
            var response = SendCommand(cmdBytes);
#if DEBUG
            MachineManager.OnLogEvent(id, string.Format("ZERO: Byte array sent..."));
#endif
            if (response != null && response.ResponseChar == 'z' && response.Data[0] == 'Z')
            {
                ResetOffset(cribBin, 0);
#if DEBUG
                MachineManager.OnLogEvent(id, string.Format("ZERO: We got a Zero response code..."));
#endif
                return true;
            }
            if (response != null && response.Data[0] == 'E')
            {
                byte errorNumber = (byte)response.Data[1];
                var msg = GetErrorCodeText(errorNumber);
#if DEBUG
                MachineManager.OnLogEvent(id, string.Format("ZERO: ERROR | " + msg));
#endif
                msg = string.Format(CommonResources.ATRMessage.Scale_0_1_error_2, id, channelNumber, msg);
                MachineManager.GlobalManager.OnMachineError(msg, new Exception("Error code 'E' returned from scale"));

                return false;
            }

            return false;
        }
        
        /// <summary>
        /// Request the raw AD counts for the selected scale
        /// </summary>
        public double RequestCounts(string id, int channel)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);

            byte[] cmdBytes = CreateCommandBytes("Y" + id + channel);
            var response = SendCommand(cmdBytes);
            var resultCounts = Double.NaN;
            if (response != null && response.ResponseChar == 'y')
            {
                string result = response.Data;
                var c = result[WEIGHTDATALENGTH];
                var str = result.Substring(1, WEIGHTDATALENGTH);
                Double.TryParse(str, out resultCounts);
            }
            
            return resultCounts;
        }

        /// <summary>
        /// Request the calibration counts for the scale ID
        /// </summary>
        public double RequestInitialCalCount(string id, int channel)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);

            byte[] cmdBytes = CreateCommandBytes("L" + id + channel);
            var response = SendCommand(cmdBytes);
            var resultCounts = Double.NaN;
            if (response != null && response.ResponseChar == 'l')
            {
                string result = response.Data;
                var c = result[WEIGHTDATALENGTH];
                var str = result.Substring(1, WEIGHTDATALENGTH);
                Double.TryParse(str, out resultCounts);
            }

            return resultCounts;
        }
        /// <summary>
        /// Pass an initiate scale calibration command
        /// </summary>
        public bool StartCalibration(string id, int channel)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("C" + id + channel);
            var response = SendCommand(cmdBytes);
				
            if (response != null && response.ResponseChar == 'c' && response.Data[0] == 'U')
                return true;
            if (response != null && response.Data[0] == 'E')
            {
                byte errorNumber = (byte)response.Data[1];
                var msg = GetErrorCodeText(errorNumber);
                msg = string.Format(CommonResources.ATRMessage.Scale_0_1_error_2, id, channel, msg);
                MachineManager.GlobalManager.OnMachineError(msg, new Exception("Response code 'E' returned from scale"));
                return false;
            }
            return false;
        }
        public bool SampleDeadload(string id, int channel)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("E" + id + channel);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'e' && response.Data[0] == 'F')
                return true;
            if (response != null && response.Data[0] == 'E')
            {
                byte errorNumber = (byte)response.Data[1];
                var msg = GetErrorCodeText(errorNumber);
                msg = string.Format(CommonResources.ATRMessage.Scale_0_1_error_2, id, channel, msg);
                MachineManager.GlobalManager.OnMachineError(msg, new Exception("Response code 'E' returned from scale"));
                return false;
            }

            return false;
        }
        public bool SampleLoad(string id, int channel)
        {
            if (id.Length != 4)
                throw new Exception(CommonResources.ATRMessage.Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters);
            byte[] cmdBytes = CreateCommandBytes("F" + id + channel);
            var response = SendCommand(cmdBytes);
            if (response != null && response.ResponseChar == 'f' && response.Data[0] == 'C')
                return true;
            if (response != null && response.Data[0] == 'E')
            {
                byte errorNumber = (byte)response.Data[1];
                var msg = GetErrorCodeText(errorNumber);
                msg = string.Format(CommonResources.ATRMessage.Scale_0_1_error_2, id, channel, msg);
                MachineManager.GlobalManager.OnMachineError(msg, new Exception("Response code 'E' returned from scale"));                
                return false;
            }

            return false;
        }
        #endregion


        private string GetErrorCodeText(byte errorNumber)
        {
            var ec = (ErrorCodes)errorNumber;
            var str = ec.ToString();
            List<char> chars = new List<char>();
            chars.Add(str[0]);
            for (int i = 1; i < str.Length; ++i)
            {
                if (char.IsUpper(str[i]))
                    chars.Add(' ');
                chars.Add(str[i]);
            }
            return new string(chars.ToArray());
        }
    }
}
