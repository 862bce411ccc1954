using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Machine diagnostics from admin mode: the kiosk's machines, and its bins with the status
    /// their machine reports for each. Query asks again; Unlock and Lock work the door; Utilities
    /// opens the diagnostic utilities folder (and closes the kiosk).
    /// </summary>
    public class DiagScreen : XtraUserControl, IHaveState
    {
        /// <summary>A machine of the kiosk as listed.</summary>
        public class MachineRow
        {
            public string Machine { get; set; }
            public int Crib { get; set; }
            public string IssueMode { get; set; }
            public string HardwareInterface { get; set; }
        }

        /// <summary>A bin and the status its machine reports.</summary>
        public class BinRow
        {
            public string CribBin { get; set; }
            public string Item { get; set; }
            public int? BinQuantity { get; set; }
            public string Status { get; set; }
        }

        private readonly GridControl _machines = new GridControl();
        private readonly GridControl _bins = new GridControl();

        public DiagScreen()
        {
            Name = "DiagScreen";
            ScreenLists.AddGrid(this, _bins, "CribBin", "Item", "BinQuantity", "Status");
            ScreenLists.AddGrid(this, _machines, "Machine", "Crib", "IssueMode", "HardwareInterface");
            _machines.Dock = System.Windows.Forms.DockStyle.Top;
            _machines.Height = 160;
            ScreenLists.AddButton(this, "Query", Query);
            ScreenLists.AddButton(this, "Unlock", () => MachineManager.GlobalManager.UnlockDoor());
            ScreenLists.AddButton(this, "Lock", () => MachineManager.GlobalManager.LockDoor());
            ScreenLists.AddButton(this, "Utilities", DiagnosticUtilitiesMgr.OpenUtilities);
            _machines.DataSource = MachineManager.GlobalManager.Machines.Select(m => new MachineRow
            {
                Machine = new CribMachinePair(m.Crib, m.GetType()).Name,
                Crib = m.Crib,
                IssueMode = m.MachineIssueMode.ToString(),
                HardwareInterface = m.HardwareInterface == null ? null : m.HardwareInterface.GetType().Name
            }).ToList();
            Query();
        }

        private void Query()
        {
            var rows = new List<BinRow>();
            foreach (Data.STATION bin in Data.STATION.GetList(string.Empty, "CRIBBIN"))
                rows.Add(new BinRow { CribBin = bin.CribBin, Item = bin.Item, BinQuantity = bin.BinQuantity, Status = MachineManager.GlobalManager.QueryStatus(bin.CribBin).ToString() });
            _bins.DataSource = rows;
        }

        public UIController.States MyState
        {
            get { return UIController.States.AdminMode; }
        }
    }
}
