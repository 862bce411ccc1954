/*
 * Drives lockers through a CABoardMultiOpen board opened on the crib's configured com port and
 * baud rate. Initialize must run after Crib is set, because the settings are looked up by crib.
 * Initialize is also what creates the board that VendSelection and Dispose depend on.
 * GetHardwareAddressFromCribBin parses bin names into BinOpenInfo. Callers such as
 * ProLockerMachine turn that into a list of zero-based door indexes and pass it to VendSelection,
 * which opens them in one board call using the LockBurst setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CABoardInterface;
using System.IO.Ports;
using ValviVik.ATR.MachineManagement.Hardware;
using static ValviVik.ATR.Hardware.MachineManager;

namespace ModuLockHardware
{
    class ModulockCAInterface : IMachineHardwareInterface, IShowCheckoutItems, IVendSelection, IOpenable
    {
        #region Struct Carrier

        /// <summary>
        /// Parses crib-locker[-joined][Ggrouped] bin names. "LH-05-2G3" has a third part containing
        /// G, which splits into "2" and "3", giving StartingLocker 5, Joined 2 and Grouped 3.
        /// "LH-05-G3" gives Joined 1 and Grouped 3, and "LH-05-2" gives Joined 2 and Grouped 1.
        /// </summary>
        internal class BinOpenInfo
        {
            public BinOpenInfo(string cribBin)
                : this()
            {
                //format should be:
                //cribBin (like LH-01)
                //-LockerNumber
                //-LockerNumber - distance between joined lockers
                //-LockerNumber - distance between joined lockers - number of grouped lockers
                string[] lockerArray = cribBin.Split('-');
                // -1 marks a missing locker part and leads to the exception below; Int32.Parse
                // throws for a non-numeric locker number.
                int num = -1;
                int joined = 1;
                int grouped = 1;
                if (lockerArray.Length > 1)
                {
                    //the second parameter will be the locker number which is a mandatory 
                    //paramter
                    num = Int32.Parse(lockerArray[1]);

                    if (lockerArray.Length > 2)
                    {
                        string param = lockerArray[2];
                        if (param.StartsWith("G") || param.StartsWith("g"))
                            //grouped param
                            Int32.TryParse(param.Substring(1), out grouped);
                        else if (param.Contains('G') || param.Contains('g'))
                        {
                            //we have both joined and grouped parameters.
                            string[] splitParams = param.Split('G', 'g');
                            // Any other split count, such as two G markers, keeps both defaults of
                            // 1; TryParse writes 0 to its target when a value is not numeric.
                            if (splitParams.Length == 2)
                            {
                                Int32.TryParse(splitParams[0], out joined);
                                Int32.TryParse(splitParams[1], out grouped);
                            }
                        }
                        else
                            //only joined parameter
                            Int32.TryParse(param, out joined);
                    } 
                }

                if (num != -1)
                {
                    StartingLocker = num;
                    Joined = joined;
                    Grouped = grouped;
                }
                else
                    throw new Exception("Wrong bin format");
            }

            /// <summary>
            /// The public constructor chains here first and then overwrites all three properties,
            /// so Grouped 0 remains only when a derived class uses this constructor directly.
            /// </summary>
            protected BinOpenInfo()
            {
                Grouped = 0;
            }
            
            public int StartingLocker { get; protected set; }
            public int Joined { get; protected set; }
            public int Grouped { get; protected set; }
        }

        #endregion 
        
        #region private vars

        private CABoardMultiOpen _board;
        Properties.Settings _settings;

        #endregion

        public ModulockCAInterface()
        {
        }

        #region IMachineHardwareInterface Members

        public int Crib
        {
            get;
            internal set;
        }

        public event HardwareEventHandler ReportStatus;

        public void Initialize()
        {
            _settings = Properties.Settings.Default.GetCribSettings(
                this.Crib, typeof(ModuLockMachine)) as Properties.Settings;

            string comPort = _settings.ComPort;
            int baudRate = _settings.BaudRate;
            _board = new CABoardMultiOpen(comPort, baudRate);
        }

        public ValviVik.ATR.MachineManagement.Hardware.HardwareStatus
            QueryStatus(string cribBin)
        {
            return HardwareStatus.Operational;
        }

        public void Dispose()
        {
            if (this._board != null)
                this._board.Dispose();
        }

        #endregion

        #region IVendSelection Members

        public object VendSelection(object hardwareAddress)
        {
            // Only a List<int> of door indexes is acted on. Any other address type, or a call
            // before Initialize, opens nothing and still returns true.
            List<int> doors = hardwareAddress as List<int>;
            if (this._board != null && doors != null)
            {
                _board.OpenMultiple(doors, _settings.LockBurst);
            }
            return true;
        }

        #endregion

        #region IShowCheckoutItems Members

        public object GetHardwareAddressFromCribBin(string cribBin)
        {
            return new BinOpenInfo(cribBin);
        }

        #endregion

        #region IOpenable Members

        public bool Open(string bin)
        {
            // Routes through GlobalManager.Issue with zero quantities rather than addressing the
            // board directly.
            return GlobalManager.Issue(bin, 0, 0);
        }

        public bool OpenAll()
        {
            // Opens doors 0 to 11 and then 12 to 23 in two separate board calls, 24 doors in total
            // whatever the crib's bin count.
            List<int> firstOpen = new List<int>(Enumerable.Range(0, 12));
            VendSelection(firstOpen);
            
            List<int> secondOpen = new List<int>(Enumerable.Range(12, 12));
            VendSelection(secondOpen);
                
            return true;
        }

        public int NumberOfOpenables
        {
            get
            {
                return GlobalManager.CribBinProvider(this.Crib).Count();
            }
        }

        #endregion
    }
}
