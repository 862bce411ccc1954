using CommonResources;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Utilities = ValviVik.ATR.MachineManagement.Utilities;

namespace ToolCubeMachine
{
    public class ToolCubeInterface : IMachineHardwareInterface, IDisposable, IShowCheckoutItems, IVendSelection, ISpeedBump, IResetController
    {
        /// <summary>
        /// Bit flags from the board's status byte. PossibleJam equals NoFlags (0), so it can never
        /// be tested as a set bit.
        /// </summary>
        [Flags]
        private enum CubeFlags : byte
        {
            NoFlags        = 0x00,
            HomePosition   = 0x01,
            HomeNotDetected= 0x02,
            VendComplete   = 0x04,
            VendInProgress = 0x08,
            SpeedFault     = 0x10,
            PossibleJam    = 0x00,
            Active         = 0x80, // this is a flag only set id the board is active, otherwise 00
        }


        /// <summary>
        /// Public status codes; the status handling here returns HardwareStatus and does not use
        /// them.
        /// </summary>
        public enum CubeStatus : byte
        {
            SpeedFault     = 0,
            VendComplete   = 1,
            VendInProcess  = 2,
            PossibleJam    = 3,
            DrawerOpen     = 4,
            CommunicationError = 5,
        }


        internal class PacketBuilder
        {
            public PacketBuilder(string cribBin)
            {
                CribBin = cribBin;
            }

            /// <summary>
            /// which compartment starting from the top
            /// is the begining of this drawer
            /// </summary>
            public int Position { get; set; }
            
            /// <summary>
            /// The drawer integer value part only no letters
            /// </summary>
            public int Drawer { get; set; }
            
            /// <summary>
            /// The drawer depth computed from the bin number
            /// </summary>
            public int Depth { get; set; }
            
            /// <summary>
            /// Compartments Used computed from Bin Number
            /// </summary>
            public int CompartmentsUsed { get; set; }

            /// <summary>
            /// In GroupMode, Groups is the number of tiers, and CompartmentsUsed
            /// is the number of items per tier.
            /// For ComponentMode its possible to vend more than one 'component'
            /// and CompartmentsUsed is larger than 1
            /// Both the extended cubes and grouped drawers will have a larger group
            /// than 1
            /// </summary>
            public int Groups { get; set; }

            /// <summary>
            /// new property, based on new knowledge,
            /// it seems that the vend commmand, in Cube Mode,
            /// always uses the packet to Drawer and CompartmentUsed
            /// as position and in extended tells the machine how
            /// many vends to perform
            /// In standard cube, the real quantity should be bin's
            /// quantity
            /// In extended cube, the real qty is as passed
            /// </summary>
            public int RealQuantity { get; set; }

            /// <summary>
            /// Is this vend a redo command?
            /// </summary>
            public bool Redo { get; set; }

            /// <summary>
            /// Hardware address - the row
            /// </summary>
            public int Row { get; private set; }
            /// <summary>
            /// Hardware Address - the column
            /// </summary>
            public int Column { get; private set; }

            /// <summary>
            /// TRUE indicates that this is being vended for 
            /// count mode, or receiving
            /// </summary>
            public bool VendForCountOrReceive { get; set; }

            /// <summary>
            /// Crib-Bin format string, to be used for additional
            /// diagnostics
            /// </summary>
            public string CribBin { get; private set; }

            public void ComputeRowColumn()
            {
                Row = 0;
                Column = 0;

                // only compute row/column if there is a drawer assigned
                // otherwise we will compute negative row/column values because the drawer
                // is actually negative.
                if (Drawer != 0)
                {
                    // Drawers are numbered 1-based and laid out five per row. For example, drawer
                    // 7 gives row 1 and column 1.
                    Row = (Drawer - 1) / 5;
                    Column = (Drawer - 1) % 5;
                }
            }

            public bool ComputePosition(Properties.Settings settings, bool returning, int binCapacity, int defaultIssueQty, int requestedQuantity)
            {
                int maxPositions = settings.MaxCompartments;
                bool returnValue = false;

                // A single-pocket cube with one compartment opens straight to the depth; no
                // quantity math is done.
                if (settings.CubeOnePocket && CompartmentsUsed == 1)
                {
                    Position = Depth;
                    return true;
                }

                // if there are no 'CompartmentsUsed' compute that
                // and make it equal to max positions
                if (CompartmentsUsed == 0)
                {
                    CompartmentsUsed = maxPositions;
                }

                // and if there is no depth
                // set it to 1, which is bottom
                if (Depth == 0)
                {
                    Depth = 1;
                }

                // depth may never be zero - so if this value
                // is higher than what the bins can hold, 
                // just set it to the bottom
                if (Depth > maxPositions)
                {
                    Depth = maxPositions;
                }

                // Depth works as a stride. For example, with 20 positions and depth 3, up to 6
                // compartments fit, capped by CompartmentsUsed.
                int maxCompartmentsUsed = maxPositions / Depth;
                if (maxCompartmentsUsed > CompartmentsUsed)
                {
                    maxCompartmentsUsed = CompartmentsUsed;
                }

                if (settings.ExtendedCube)
                {
                    // its rare that this would ever happen, 
                    // but if this is a grouped cube with capacity of 2,
                    //      make sure we do not divide by zero so that
                    //      CompartmentsUsed is never zero
                    if (maxCompartmentsUsed == 0)
                    {
                        maxCompartmentsUsed = 1;
                    }

                    // Example: with capacity 12 over 3 compartments, each compartment holds 4;
                    // with RealQuantity 12 and a request of 4, one compartment is removed, giving
                    // Position 2 × depth.
                    int defaultBinCapacityInBin = binCapacity / maxCompartmentsUsed;
                    if (defaultBinCapacityInBin == 0)
                    {
                        defaultBinCapacityInBin = 1; // protect against divide by zero
                    }
                    int compartmentsToRemove = (RealQuantity - requestedQuantity) / defaultBinCapacityInBin;
                    Position = maxCompartmentsUsed - compartmentsToRemove;
                    if (Position <= 0)
                        returnValue = true;
                    Position *= Depth;
                    if (Position > maxPositions)
                    {
                        Position = maxPositions;
                    }
                    if (Position <= 0)
                    {
                        Position = 1;
                    }
                    // Extended mode reports true whatever the position came to.
                    returnValue = true;
                    return returnValue;
                }

                // defaultIssueQty must not be zero. The position counts from the top past the
                // compartments still filled; the result is true only when they are all filled or
                // overfilled.
                Position = maxCompartmentsUsed
                            - (RealQuantity / (defaultIssueQty));
                if (Position <= 0)
                    returnValue = true;
                Position++;
                // Returns and redos target the compartment just emptied, one above the next one to
                // vend.
                if (returning || Redo)
                {
                    Position--;
                }
                // Position is scaled by depth and then clamped to the range 1..maxPositions.
                Position *= Depth;

                if (Position > maxPositions)
                {
                    Position = maxPositions;
                }
                if (Position <= 0)
                {
                    Position = 1;
                }
                return returnValue;
            }

        }


        /// <summary>COM Port used by the crib</summary>
        private SerialPort _myPort;
        /// <summary>Machine Settings in the Properties.Settings (auto-generated)</summary>
        private ToolCubeMachine.Properties.Settings _mySettings;
        /// <summary>TRUE while the last vend was for count or receive</summary>
        private bool _countOrReceiveMode;


        /// <summary>
        /// The crib number for which this class is associated
        /// </summary>
        public int Crib { get; set; }


        /// <summary>
        /// Initialize this interface, must be called before
        /// using this object.
        /// </summary>
        public void Initialize()
        {
            // Crib must be set before this call; the same per-crib settings are used as in
            // ToolCube.
            _mySettings = ToolCubeMachine.Properties.Settings.Default.GetCribSettings(Crib, typeof(ToolCube)) as 
                ToolCubeMachine.Properties.Settings;
            Station = MachineManager.GlobalManager.StationNumberProvider(Crib);

            // A "DEBUG" port creates no serial port; SerialSend then fakes success without
            // touching the port.
            if (!IsDebug)
            {
                // The serial port is only constructed here; SerialSend opens it and closes it on
                // each send.
                _myPort = new SerialPort(_mySettings.ComPort, 9600, Parity.None, 8, StopBits.One);
            }
        }

        public bool IsDebug { get { return _mySettings.ComPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase); } }
        public int Station { get; private set; }

        private CubeFlags GetStatus()
        {
            // Layout: STX, two '0' bytes, 0x80 plus station, command letter, two argument bytes,
            // two check bytes, ETX, then zero padding. The 'S' command takes 0xFF 0xFF as its
            // arguments.
            byte[] checkStatus = {
                0x02, 0x30, 0x30, (byte)(0x80 + Station), 0x53, 0xFF, 0xFF, 0x00, 0x00, 0x03,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };
            // Bytes 1 to 6 are summed. The low byte of the sum is ORed with 0xF0 and with 0x0F for
            // the two check bytes. The same scheme is used by every command in this class.
            var i = checkStatus[1] + checkStatus[2] + checkStatus[3] + checkStatus[4] + checkStatus[5] + checkStatus[6];
            byte b = (byte)(i | (byte)0xF0);
            byte b2 = (byte)(i | (byte)0x0F);
            checkStatus[7] = b;
            checkStatus[8] = b2;

            CubeFlags result;
            SerialSend(checkStatus, true, out result);
            return result;
        }

        /// <summary>
        /// Turn the drawer motor to home regardless of whether the drawer is 
        /// retracted or extended, then read the board status.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            if (!string.IsNullOrEmpty(cribBin))
            {
                var packet = GetHardwareAddressFromCribBin(cribBin) as PacketBuilder;
                if (packet != null)
                {
                    HomeMotor(packet);
                }
            }

            var flags = GetStatus();
            if (StatusOk(flags))
            {
                // Board active, no fault, not vending, and at home: this is reported as
                // DrawerOpen, which PreVend treats as ready. Anything else that is healthy reports
                // OK.
                if ((flags & CubeFlags.VendInProgress) != CubeFlags.VendInProgress
                    && ((flags & CubeFlags.HomePosition) != 0))
                {
                    return HardwareStatus.DrawerOpen;
                }
                else
                {
                    return HardwareStatus.OK;
                }
            }
            return HardwareStatus.Error;
        }


        /// <summary>
        /// Dispose of objects needed by this class
        /// </summary>
        public void Dispose()
        {
            if (_myPort != null)
            {
                _myPort.Close();
                _myPort.Dispose();
            }
        }


        public object VendSelection(object hardwareAddress)
        {
            bool result = false;
            var packet = hardwareAddress as PacketBuilder;
            if (packet != null)
            {
                // The speed command is sent first; if it fails, no vend is sent, but the status
                // loop below still runs.
                result = (bool)SetSpeedBump(packet);

                if (result)
                {
                    byte[] vendCommand = {
                        0x02, 0x30, 0x30, (byte)(0x80 + Station), (byte)(packet.VendForCountOrReceive ? 'O' : 'V'),
                        (byte)(0x80 + ((byte)packet.Row * 16 + (byte)packet.Column)),
                        (packet.VendForCountOrReceive ? (byte)0xFF : (byte)(0x80 + packet.Position)),
                        0x00, 0x00, 0x03,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                    };
                    var sum0to6 = vendCommand[1] + vendCommand[2] + vendCommand[3] + vendCommand[4] + vendCommand[5] + vendCommand[6];
                    byte b = (byte)(sum0to6 | (byte)0xF0);
                    byte b2 = (byte)(sum0to6 | (byte)0x0F);
                    vendCommand[7] = b;
                    vendCommand[8] = b2;

                    _countOrReceiveMode = packet.VendForCountOrReceive;
                    CubeFlags flags;
                    result = SerialSend(vendCommand, false, out flags);
                }
            }
            

            // note, time out MAY require reset of serial port and toolcubes.....
            DateTime startTime = DateTime.Now;
            TimeSpan elapsedTime = DateTime.Now.Subtract(startTime);
            var cubeFlags = GetStatus();
            if (StatusOk(cubeFlags))
            {
                // Polls while the board reports a vend in progress. Past LockDrawer seconds it
                // resets the board and leaves the loop, reporting the vend as failed.
                while (StatusOk(cubeFlags)
                    && (cubeFlags & CubeFlags.VendInProgress) == CubeFlags.VendInProgress)
                {
                    if ((cubeFlags & CubeFlags.VendComplete) == CubeFlags.VendComplete)
                        break;
                    elapsedTime = DateTime.Now.Subtract(startTime);
                    if (elapsedTime.TotalSeconds > _mySettings.LockDrawer)
                    {
                        ResetControllerBoard();
                        result = false;
                        break;
                    }
                    cubeFlags = GetStatus();
                }
                result = result && StatusOk(cubeFlags);
            }
            else
            {
                result = false;
            }

            if (!result)
            {
                // on error conditions, now simply reset the controller board
                // back to a zero position
                var exception = new Exception("Error vending from bin");
                // An inactive board is treated as a communication failure.
                if ((cubeFlags & CubeFlags.Active) != CubeFlags.Active)
                {
                    MachineManager.GlobalManager.OnMachineError(
                        ATRMessage.Error_vending_from_bin_1,
                        ATRMessage.Communication_error_Unable_to_communicate_with_ToolCube, exception);
                }
                else if ((cubeFlags & CubeFlags.SpeedFault) == CubeFlags.SpeedFault)
                {
                    MachineManager.GlobalManager.OnMachineError(
                        ATRMessage.Error_vending_from_bin_Press_REDO_to_try_again,
                        ATRMessage.Speed_Fault_The_drawer_was_opened_too_quickly, exception);
                    // A speed fault is reported to the user but counted as success, and it is
                    // recorded as a safety event for the current employee.
                    result = true; // ignore this problem, proceed onward
                    string binDescription = string.Empty;
                    // This dereferences packet, which is null if a non-packet was passed.
                    STATION s = STATION.Get(packet.CribBin);
                    if (s != null) binDescription = s.Description1;
                    EventLogger.Log(string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_SAFETYERRORTRANSACTIONRECORDEDTHEPRODUCTWASNOTRECEIVED,
                        Crib, packet.CribBin, binDescription),
                        ValviVik.CribMaster.Data.EventLogTypes.SAFETY, "TOOLCUBE", ATRLiteManager.Global.CurrentEmployee);
                }
                else if ((cubeFlags & CubeFlags.NoFlags) != CubeFlags.NoFlags)
                {
                    MachineManager.GlobalManager.OnMachineError(
                        ATRMessage.Error_vending_from_bin,
                        ATRMessage.Possible_Jam_encountered_in_ToolCube_vending_process, exception);
                }
                else
                {
                    MachineManager.GlobalManager.OnMachineError(
                        ATRMessage.Error_vending_from_bin,
                        ATRMessage.Unspecified_error_in_vending_process_Please_check_communication_ports_cables_and_drawer_hardware, exception);
                }
                // Every failure ends with a board reset.
                ResetControllerBoard();
            }

            // cube does not autoreset on these commands
            if (_mySettings.ResetAfterAllOpens)
            {
                ResetControllerBoard();
            }
            return result;

        }

        private static bool StatusOk(CubeFlags status)
        {
            // A result is OK only if the Active bit is set and neither HomeNotDetected nor
            // SpeedFault is set.
            CubeFlags anyBadStatus = CubeFlags.HomeNotDetected | CubeFlags.SpeedFault;

            var result = ((status & CubeFlags.Active) == CubeFlags.Active)
                    && ((status & anyBadStatus) == CubeFlags.NoFlags);
            return result;
        }

        /// <summary>
        /// sends a packet of data to the board
        /// </summary>
        /// <remarks>
        /// 
        /// Send Packet implements 5 retries on the serial port device before returning false
        /// 
        /// waits for serial buffer to have data, reads entire buffer, then confirms first
        /// byte is ACK. If not, or still nothing in buffer - waits 10 miliseconds (standard)
        /// for board to send reply
        /// 
        /// Thread.Sleep as needed
        /// </remarks>
        private bool SerialSend(byte[] buffer, bool waitForStatus, out CubeFlags status)
        {
            MachineManager.OnLogEvent(this, "Sending {0} command to board", (char)buffer[4]);
            status = CubeFlags.NoFlags;
            // In debug mode, every command reports VendComplete.
            if (IsDebug)
            {
                status = CubeFlags.VendComplete;
                return true;
            }

            if (!_myPort.IsOpen)
                _myPort.Open();

            int retryCount = 5;
            int msBeforeRead = 100; // I seen up to 50ms befoe I could read from port
            // The counter is shared by all retries: about 1000 polls of 10 ms in total, not per
            // attempt.
            int msDelayRetries = 1000; // wait up to Configurable x 10ms for a response
            bool wasSent = false;
            for (int retry = 0; retry < retryCount; retry++)
            {
                // send command to port 5 times until we get a successful read
                string writeException = string.Empty;
                try
                {
                    _myPort.Write(buffer, 0, buffer.Length);
                    wasSent = true; // confirm status
                }
                catch (Exception e)
                {
                    writeException = string.Format("{0}\r\n{1}", e.Message, e.StackTrace);
                    wasSent = false;
                }

                // if we do not get at least 1 '\x06' or an '\x06VX' or '\x06XX' response string
                //  well, flag it and retry   
                if (wasSent)
                {
                    wasSent = false; // validate this reguardless
                    var responseMessageList = new List<byte>();
                    // wait for bytes to actually become available
                    System.Threading.Thread.Sleep(msBeforeRead);
                    // Reading continues until the first byte is ACK (0x06). For a status request
                    // it also needs a trailing byte that is neither 0x00 nor 0x06.
                    while (msDelayRetries > 0
                        && (responseMessageList.Count < 1 || responseMessageList[0] != 0x06
                            || (waitForStatus && (responseMessageList.Count <= 1 || responseMessageList.Last() == 0x00
                                                || responseMessageList.Last() == 0x06)))
                        )
                    {
                        while (_myPort.BytesToRead > 0)
                        {
                            responseMessageList.Add((byte)_myPort.ReadByte());
                        }
                        System.Threading.Thread.Sleep(10);
                        msDelayRetries--;
                    }
                    // translate message
                    byte[] responseMessage = responseMessageList.ToArray();
                    StringBuilder sb = new StringBuilder();
                    foreach (var b in responseMessage)
                    {
                        sb.AppendFormat("{0:x2}", b);
                    }
                    MachineManager.OnLogEvent(this, "Received from ToolCube: {0}", sb.ToString());

                    wasSent = (msDelayRetries > 0) && responseMessage.Length > 0
                        && responseMessage[0] == 0x06
                        && (waitForStatus ? responseMessage.Length > 1 : true);

                    // With no status byte, the attempt ends without retrying; wasSent already
                    // holds the verdict.
                    if (responseMessage.Length < 2)
                    {
                        break;
                    }

                    byte flagByte = responseMessage[1];
                    // A padding byte of 0xFF or 0x00 after ACK is skipped in favour of the next
                    // byte when one exists.
                    if (flagByte == 0xFF || flagByte == 0x00)
                    {
                        if (responseMessage.Length > 2)
                        {
                            flagByte = responseMessage[2];
                        }
                    }
                    CubeFlags responseFlag = (CubeFlags)flagByte;
                    MachineManager.OnLogEvent(this, "Received from ToolCube: {0}", responseFlag.ToString());
                    status = responseFlag;
                    break;
                }

                if (!string.IsNullOrEmpty(writeException))
                {
                    MachineManager.OnLogEvent(this, "Error: {0}", writeException);
                }
            }
            // The port is closed after every command and reopened on the next send.
            _myPort.Close();
            return wasSent;
        }


        /// <summary>
        /// Parse the crib-bin's digits into a packet.
        /// </summary>
        /// <remarks>Compartment/Position Notes
        /// The hardware compartment(s) must be identified numerically beginning at the top, left to right,
        /// top to bottom. The compartments are identified 1-20. Because the computer software that
        /// uses the hardware may not be able to handle different bin numbers for different bins in the same
        /// compartment, we needed a way to identify different or equivalent sized bins that must reside in 
        /// the same compartment. Once again, we simply augmented the hardware bin number with 
        /// additional characters. A “dash 1” (-1) was used to separate the real hardware bin from a
        /// compartment position identifier. The “compartment position” is identified as 1 for
        ///top, and as many integers as are needed to serve the multiple positions in the tray.
        ///The maximum value for the position is the total number of bins that would fit into the drawer
        ///if all the positions were made available. So a “type A” drawer may have 20 positions, but it might
        ///have two 40mm bins that fit into “position 1” (top) with a single “30mm” bin may reside in “position 2”
        ///and a single “25mm” bin may reside in “position 3”.
        ///
        ///A “type C” drawer has 6 compartments, and three sets of bins may be placed in this drawer; one each in
        ///position 1,3,5. So this would be identified as 1-3-2, meaning drawer 1, groups of two positions
        ///starting at position 3
        /// </remarks>
        public object GetHardwareAddressFromCribBin(string cribBin)
        {
            // The parts are drawer, depth, compartments used and an optional "G<n>" group count;
            // missing parts keep the defaults from settings.
            string[] bobOtown = Utilities.BinOf(cribBin).Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);
            int bobOtownLength = bobOtown.Length;

            //
            // parse beggining of crib-bin
            //

            int groups = 1;
            int depth = _mySettings.MinDepth;
            int ca = _mySettings.MaxCompartments;
            int drawerID = 0;
            // An empty bin string would make index 0 throw before this check.
            if (!int.TryParse(bobOtown[0], out drawerID))
            {
                Error(string.Format("Unable to open bin {0}", cribBin),
                    string.Format("Unable to parse drawer number from bin {0}\r\n" +
                        "The expected format of the crib-bin is:\r\n" +
                        "[W]-[X]-[Y]-[Z]\r\n" +
                        "Where 'W' is the Crib, 'X' is the drawer number,\r\n" +
                        "'Y' is the drawer depth and 'Z' is the compartments used\r\n" +
                        "In {0}, there is no valid drawer number.", cribBin),
                    new Exception("Error parsing crib-bin"));
                return null;
            }

            if (bobOtownLength > 1 && !int.TryParse(bobOtown[1], out depth))
            {
                Error(string.Format("Unable to open bin {0}", cribBin),
                    string.Format("Unable to parse drawer number from bin {0}\r\n" +
                        "The expected format of the crib-bin is:\r\n" +
                        "[W]-[X]-[Y]-[Z]\r\n" +
                        "Where 'W' is the Crib, 'X' is the drawer number,\r\n" +
                        "'Y' is the drawer depth and 'Z' is the compartments used\r\n" +
                        "In {0}, the drawer depth is invalid.", cribBin),
                    new Exception("Error parsing crib-bin"));
                return null;
            }

            if (bobOtownLength > 2 && !int.TryParse(bobOtown[2], out ca))
            {
                Error(string.Format("Unable to open bin {0}", cribBin),
                    string.Format("Unable to parse drawer number from bin {0}\r\n" +
                        "The expected format of the crib-bin is:\r\n" +
                        "[W]-[X]-[Y]-[Z]\r\n" +
                        "Where 'W' is the Crib, 'X' is the drawer number,\r\n" +
                        "'Y' is the drawer depth and 'Z' is the compartments used\r\n" +
                        "In {0}, the specified value for compartments used is invalid.", cribBin),
                    new Exception("Error parsing crib-bin"));
                return null;
            }

            //
            // parse optional group designator on the end
            //

            groups = 1;
            if (bobOtownLength > 3 && bobOtown[3].ToUpper().StartsWith("G"))
            {
                // A "G" with no valid number sets groups to 0 rather than keeping 1.
                int.TryParse(bobOtown[3].Substring(1), out groups);
            }

            //
            // confirm total compartment usage does not
            // exceed drawer capacity
            //

            if (depth > _mySettings.MaxCompartments)
            {
                depth = _mySettings.MaxCompartments;
            }

            // Depth times compartments must fit in the drawer. For example, with depth 4, 8
            // compartments and a maximum of 20, the compartments are cut to 5. A depth of 0 here
            // would divide by zero.
            if ((depth * ca) > _mySettings.MaxCompartments)
            {
                ca = _mySettings.MaxCompartments / depth;
            }


            return new PacketBuilder(cribBin)
            {
                Drawer = drawerID,
                Groups = groups,
                CompartmentsUsed = ca,
                Depth = depth
            };
        }


        public void FocusStatusOnDrawer(string cribBin)
        {
            // The reset comes first so that the following home command and status refer to this
            // drawer.
            ResetControllerBoard();
            var packet = GetHardwareAddressFromCribBin(cribBin) as PacketBuilder;
            if (packet != null)
            {
                HomeMotor(packet);
            }
        }

        /// <summary>
        /// causes the board to pop into view
        /// </summary>
        public bool PreVend(string cribBin)
        {
            FocusStatusOnDrawer(cribBin);
            HardwareStatus drawerStatus = QueryStatus(cribBin);
            int retry = 2;
            // A board reporting OK (not in the open-ready state) gets two prompts to push the
            // drawer in; only DrawerOpen lets the vend proceed.
            while (drawerStatus == HardwareStatus.OK && retry > 0)
            {
                MachineManager.GlobalManager.OnMachineError(
                    ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer is open"));
                FocusStatusOnDrawer(cribBin);
                drawerStatus = QueryStatus(cribBin);
                retry--;
            }
            return drawerStatus == HardwareStatus.DrawerOpen;
        }


        internal void Error(string msg, string details, Exception e)
        {
            MachineManager.GlobalManager.OnMachineError(msg, details, e);
        }


        /// <summary>
        /// Implement the Speed Bump method
        /// </summary>
        public object SetSpeedBump(object param)
        {
            PacketBuilder packet = param as PacketBuilder;
            if (packet == null)
            {
                return false;
            }
            byte[] speedCommand = {
                0x02, 0x30, 0x30, (byte)(0x80 + Station), (byte)'H',
                (byte)(0x80 + ((byte)packet.Row * 16 + (byte)packet.Column)), SpeedBump(), 0x00, 0x00, 0x03,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };
            var sum0to6 = speedCommand[1] + speedCommand[2] + speedCommand[3] +
                speedCommand[4] + speedCommand[5] + speedCommand[6];
            var n = (byte)(sum0to6 | 240);
            var n2 = (byte)(sum0to6 | 15);
            speedCommand[7] = n;
            speedCommand[8] = n2;

            CubeFlags flags;
            return SerialSend(speedCommand, false, out flags);

        }

        /// <summary>
        /// Bit 7 is always set. A non-zero setting, capped at 31, adds the 0x40 enable bit plus the
        /// value. For example, 10 gives 0xCA.
        /// </summary>
        private byte SpeedBump()
        {
            int num = _mySettings.SpeedBump;
            byte result = 0x80;
            if (num > 31)
            {
                num = 31;
            }
            if (num != 0)
            {
                result |= 0x40;
                result += (byte)num;
            }

            return result;
        }

        /// <summary>
        /// Drawer to starting position
        /// </summary>
        private void HomeMotor(PacketBuilder packet)
        {
            packet.ComputeRowColumn();
            byte[] homeCommand = {
                0x02, 0x30, 0x30, (byte)(0x80 + Station), (byte)'H',
                (byte)(0x80 + (packet.Row * 16 + packet.Column)), 0x80,
                0x00, 0x00, 0x03,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };
            var sum0to6 = homeCommand[1] + homeCommand[2] + homeCommand[3] +
                homeCommand[4] + homeCommand[5] + homeCommand[6];
            byte b = (byte)(sum0to6 | 0xF0);
            byte b2 = (byte)(sum0to6 | 0x0F);
            homeCommand[7] = b;
            homeCommand[8] = b2;

            CubeFlags flags;
            SerialSend(homeCommand, false, out flags);
        }


        public object ResetControllerBoard()
        {
            // ensure this is set to false
            _countOrReceiveMode = false;
            
            byte[] resetCommand = {
                                    0x02,0x30,0x30, (byte)(0x80 + Station),(byte)'R',
                                    0xFF, 0xFF,
                                    0x00,0x00,0x03,
                                    0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
            };
            var sum0to6 = resetCommand[1] + resetCommand[2] + resetCommand[3] +
                resetCommand[4] + resetCommand[5] + resetCommand[6];
            byte b = (byte)(sum0to6 | 0xF0);
            byte b2 = (byte)(sum0to6 | 0x0F);
            resetCommand[7] = b;
            resetCommand[8] = b2;

            CubeFlags flags;
            return SerialSend(resetCommand, false, out flags);
        }


        #region ICheckoutInterface Members

        public event HardwareEventHandler ReportStatus;

        #endregion
    }
}
