using CommonResources;
using Csla.WORMapper;
using System;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ToolCubeMachine
{
    /// <summary>
    /// The main machine business layer class
    /// </summary>
    public class ToolCube : IMachine, IDisposable, IAdjust, ICount, IIssue, IReturn, IRedo
    {
        /// <summary>Machine Settings</summary>
        private ToolCubeMachine.Properties.Settings _mySettings;
        /// <summary>The interface to the hardware</summary>
        private ToolCubeInterface _machineInterface;
        /// <summary>
        /// Set only for the duration of a Return or Redo call and cleared right after, so Issue
        /// copies it into the packet's Redo flag.
        /// </summary>
        private bool _redo = false;

        public ToolCube()
        {
            _machineInterface = new ToolCubeInterface();
        }


        /// <summary>
        /// Initializes this transaction based upon the 
        /// settings established.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Settings are resolved per crib; Crib must be assigned before Initialize, and the
                // interface re-reads the same settings itself in its own Initialize.
                _mySettings = ToolCubeMachine.Properties.Settings.Default.GetCribSettings(Crib, GetType()) as 
                    ToolCubeMachine.Properties.Settings;
                _machineInterface.Initialize();
            }
            catch (Exception ex)
            {
                // Any failure, including a null settings cast surfacing later, is wrapped so the
                // caller sees where initialization broke.
                throw new Exception("This happened in ToolCube Initialization", ex);
            }
        }


        public IMachineHardwareInterface HardwareInterface
        {
            get { return _machineInterface as IMachineHardwareInterface; }
            // A value that is not a ToolCubeInterface leaves the field null, after which every
            // call into the hardware fails.
            set { _machineInterface = value as ToolCubeInterface; }
        }


        /// <summary>
        /// Crib Number
        /// </summary>
        /// <returns>Crib</returns>
        public int Crib
        {
            // Crib is stored on the hardware interface, so the interface must exist (it is created
            // in the constructor) before this setter runs.
            set { _machineInterface.Crib = value; }
            get { return _machineInterface.Crib; }
        }


        public IssueMode MachineIssueMode
        {
            get
            {
                return ValviVik.ATR.Hardware.IssueMode.StandardIssue;
            }
        }


        public int CribType
        {
            get { return 20; }
        }


        /// <summary>
        /// Dispose of objects as needed
        /// </summary>
        public void Dispose()
        {
            _machineInterface.Dispose();
        }


        /// <summary>
        /// Adjust makes no hardware call and always reports success.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }


        /// <summary>
        /// Interface to the crib application(s) - vend x number of issue
        /// 
        /// Issue(int stat, int bin, int qy, int curqy)
        /// - If drawer includes more than one compartment, adjust the
        ///     quantity by determining the number of compartments is needed to vend
        ///     the quantity.
        /// - determine position to which tray must we move
        /// - execute vend
        /// 
        /// -----
        /// based on VB6 CubicToolCrib.cCube
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            MachineManager.OnLogEvent(this, "Prevending from ToolCube");
            // PreVend must see the drawer reported as open-ready; any other status aborts the
            // issue before a packet is built.
            if (!_machineInterface.PreVend(cribBin))
            {
                MachineManager.GlobalManager.OnMachineError(ATRMessage.Unable_to_vend_from_ToolCube,
                    ATRMessage.Unable_to_vend_from_ToolCube_Either_a_drawer_is_open_andor_there_is_a_hardware_issue,
                    new Exception("Unable to vend from toolcube"));
                return false;
            }

            // Null here means the bin string could not be parsed; the parser has already raised
            // the machine error.
            var packet = _machineInterface.GetHardwareAddressFromCribBin(cribBin) as ToolCubeInterface.PacketBuilder;
            if (packet == null)
            {
                return false;
            }
            // Redo has to be set before the quantity and position are computed, because both
            // depend on it.
            packet.Redo = _redo;
            STATION station = STATION.Get(cribBin);
            if (station == null)
            {
                return false;
            }
            // Extended cubes take the bin quantity as is; standard cubes convert it into a drawer
            // offset and the quantity left in the partly filled drawer.
            if (_mySettings.ExtendedCube)
            {
                packet.RealQuantity = currentBinQty;
            }
            else
            {
                // This can move packet.Drawer forward, so row and column are computed only
                // afterwards.
                CMCubeRealDrawerRealQuantity(packet, currentBinQty, station.EffectiveDefaultQty);
            }
            packet.ComputeRowColumn();

            // A positive quantity is a vend; zero or less means count or receive, which opens the
            // drawer without a position.
            if (quantity > 0)
            {
                packet.ComputePosition(_mySettings, false, station.BinCapacity ?? 0, station.EffectiveDefaultQty, quantity);
            }
            else
            {
                packet.VendForCountOrReceive = true;
                if (packet.Groups > 1)
                {
                    int requestedDrawerOffset = 1;
                    // The prompt is 1-based; values above Groups are clamped and then made
                    // 0-based. For example, with Groups 3 and an entry of 5, the offset is 2.
                    if (UiUtilities.GetQuantity(0, out requestedDrawerOffset, // pass zero, because we really want index
                        ATRMessage.Enter_group_drawer_index))
                    {
                        if (requestedDrawerOffset > packet.Groups)
                            requestedDrawerOffset = packet.Groups;
                        requestedDrawerOffset--;
                        int actualStartDrawer = 0;
                        // The second dash field is taken as the first drawer of the group, so the
                        // chosen drawer becomes start plus offset. For "1-4-..." with offset 2 it
                        // is drawer 6.
                        string[] bobOtown = cribBin.Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);
                        if (bobOtown.Length > 1 && int.TryParse(bobOtown[1], out actualStartDrawer))
                        {
                            packet.Drawer = actualStartDrawer + requestedDrawerOffset;
                        }
                        // Recomputed because Drawer may have changed; if parsing fails, the drawer
                        // parsed earlier is kept.
                        packet.ComputeRowColumn();
                    }
                }
            }
            // The interface returns a boxed bool; VendSelection always returns one.
            return (bool)_machineInterface.VendSelection(packet);
        }


        /// <summary>
        /// Vend/receive function for the ToolCube machine.
        /// NOTE:
        /// For vends, Drawer offset, CompartmentsUsed and Position
        ///     should be precomputed by the caller, then pass in the
        ///     vend quantity as the second parameter.
        /// For receives, Drawer offset and CompartmentsUsed should be
        ///     precomputed by the caller, then pass ZERO as the
        ///     vend quantity as the second parameter. It will compute
        ///     the position
        /// </summary>
        private void CMCubeRealDrawerRealQuantity(ToolCubeInterface.PacketBuilder packet,
            int binQuantity, int defaultQty)
        {
            // defaultQty must not be zero or this throws DivideByZeroException. CompartmentsUsed
            // must not be zero either, for the modulo and division below.
            int numberCompartments = binQuantity / defaultQty;
            // Capped at the group's total compartments so the offset never runs past the last
            // drawer of the group.
            if (numberCompartments > packet.Groups * packet.CompartmentsUsed)
            {
                numberCompartments = packet.Groups * packet.CompartmentsUsed;
            }
            // Example: with qty 7, default 2 and CompartmentsUsed 2, there are 3 full
            // compartments, so nextPosition is 1 and tempDrawerOffset is 1, giving drawer +1 and
            // RealQuantity 2.
            int nextPosition = numberCompartments % packet.CompartmentsUsed;
            int tempDrawerOffset = numberCompartments / packet.CompartmentsUsed;
            int drawerOffset;
            if (nextPosition > 0)
            {
                drawerOffset = tempDrawerOffset;
            }
            else
            {
                // With no partial drawer, the last full drawer is used, one below the computed
                // count.
                drawerOffset = tempDrawerOffset - 1;
            }
            // A redo or return into an exactly full drawer moves on to the next, empty drawer
            // while one still exists in the group.
            if (packet.Redo && nextPosition == 0 && tempDrawerOffset < packet.Groups)
            {
                drawerOffset++;
            }
            // A bin quantity below one compartment gives an offset of -1, which is clamped to the
            // first drawer.
            if (drawerOffset < 0)
            {
                drawerOffset = 0;
            }
            packet.Drawer = packet.Drawer + drawerOffset;

            if (nextPosition > 0)
            {
                packet.RealQuantity = nextPosition * defaultQty;
            }
            else if (packet.Redo && tempDrawerOffset < packet.Groups)
            {
                packet.RealQuantity = 0;
            }
            else
            {
                // The target drawer is full, so its quantity is every compartment times the
                // default.
                packet.RealQuantity = packet.CompartmentsUsed * defaultQty;
            }
        }


        /// <summary>
        /// checks if this machine needs the user to pass in the vend quantity
        /// </summary>
        public bool UserChoosesIssueQuantity(string cribBin)
        {
            // The second dash field is read as compartments used; only single-compartment bins
            // without a trailing "G" group marker ask the user for a quantity.
            string actualBin = Utilities.BinOf(cribBin);
            bool needsVendQuantity = false;
            if (_mySettings.ExtendedCube)
            {
                needsVendQuantity = true;
            }
            else
            {
                int bobOnly = 0;
                string[] bobOtown = actualBin.Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);
                // Index 2 of the bin part is tested; a non-numeric or missing field leaves
                // needsVendQuantity false.
                if (bobOtown.Length > 2 && int.TryParse(bobOtown[2], out bobOnly) && bobOnly == 1)
                {
                    if (bobOtown.Length < 4 || string.IsNullOrEmpty(bobOtown[3]) || bobOtown[3][0] != 'G')
                    {
                        needsVendQuantity = true;
                    }
                }
            }
            return needsVendQuantity;
        }


        /// <summary>
        /// Interface to the crib application(s) - return an item to a location
        /// based upon the bin number.
        /// </summary>
        /// <param name="bin">bin number to return to</param>
        public bool Return(string bin, int returnQuantity)
        {
            STATION s = STATION.Get(bin);
            if (s != null)
            {
                // _redo is raised only around this Issue call. An exception inside Issue would
                // leave it set for later calls.
                _redo = true;
                var result = Issue(bin, returnQuantity, s.BinQuantity ?? 0);
                _redo = false;
                return result;
            }
            return false;
        }


        /// <summary>
        /// Interface to the crib application(s) - repeat a vend from a location
        /// based upon the bin number.
        /// </summary>
        /// <param name="cribBin">bin number to vend from again</param>
        public bool Redo(string cribBin)
        {
            STATION s = STATION.Get(cribBin);
            if (s != null)
            {
                _redo = true;
                // A redo always asks for one unit, using the stored bin quantity to find the
                // drawer.
                var result = Issue(cribBin, 1, s.BinQuantity ?? 0);
                _redo = false;
                return result;
            }
            return false;
        }
    }
}
