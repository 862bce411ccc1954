/*
 * Lists the gates configured in the CMGate service in a DevExpress layout grid, one row per gate.
 * On load the form asks Windows for the service state and builds rows only when it is Running;
 * otherwise the status text just reports the state. Each row joins a gate with its reader and
 * relay descriptions by name, and a merge handler lets neighbouring equal cells merge.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Layout;
using ValviVik.CribMaster.MGateService;

namespace CMGateApp
{
    public partial class CMGateMainForm : Form
    {
        public CMGateMainForm()
        {
            InitializeComponent();
			Utils.CalcScalingFactor();
        }

        private void CMGateMainForm_Load(object sender, EventArgs e)
        {
			this.Icon = Utils.ScaleIcon(CMGateApp.Properties.Resources.Gate_Icon);
            var serviceStatus = ServiceInstaller.GetServiceStatus("CMGateService");
            switch (serviceStatus)
            {
                case ServiceState.Running:
                    {
                        mainStatus.Text = string.Format("Connected to service: {0}", ClientServices.Client.GetClientInfo());
                        LoadGateObjects();
                        break;
                    }
                case ServiceState.Paused:
                    mainStatus.Text = "Connected to service, but the service is paused";
                    break;
                default:
                    mainStatus.Text = "Not connected to service. Service is not running";
                    break;
            }
        }

        private void LoadGateObjects()
        {
            LayoutView view = MGateObjects.MainView as LayoutView;

            var Gates = new List<MainFormGateObject>();
            // Readers are keyed by DeviceName and relays by RelayName; Dictionary.Add throws if
            // two descriptions share a key.
            var readers = new Dictionary<string, ReaderDescription>();
            var relays = new Dictionary<string, RelayDescription>();

            IMGateSettings settings = ClientServices.Client.Settings;
            foreach (var item in settings.ReaderDescriptions)
            {
                // A description whose Protocol is "MGate" is treated as a relay, all others as
                // readers.
                if (item.Protocol == "MGate") { relays.Add(item.RelayName, item); }
                else { readers.Add(item.DeviceName, item); }
            }

            foreach (GateDescription gate in settings.GateDescriptions)
            {
                // Two-step lookup: gate.ReaderName finds the reader, whose RelayName finds the
                // relay holding the port; e.g. reader "R1" with RelayName "X" and relay X on
                // "COM3" gives readerCOM "COM3". A name missing from either dictionary throws
                // KeyNotFoundException.
                string readerCOM = relays[readers[gate.ReaderName].RelayName].Port;
                string lockCOM = relays[gate.RelayName].Port;
                string relayProtocol = readers[gate.ReaderName].Protocol;
                Gates.Add(new MainFormGateObject(gate.Name, gate.Crib, readerCOM, lockCOM, relayProtocol));
            }

            // To use XtraGrid View controls, encapsulate collections of data:
            // DevExpress's grids won't function properly when bound to simple collections
            MGateObjects.DataSource = Gates;

            view.OptionsView.AllowCellMerge = true;
            mainStatus.Text = string.Format("Loaded {0} gates...", Gates.Count);
        }

        private void layoutView1_CellMerge(object sender, DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCellMergeEventArgs e)
        {

            LayoutView view = MGateObjects.MainView as LayoutView;

            object val1 = view.GetRowCellValue(e.RowHandle1, e.FieldName);
            object val2 = view.GetRowCellValue(e.RowHandle2, e.FieldName);
            // A null on either side counts as a match, so an empty cell merges with its neighbour.
            if (val1 == null || val2 == null || val1.Equals(val2))
            {
                e.Merge = true;
            }
            else
            {
                e.Merge = false;
            }

            // Marks the decision as final so the view uses e.Merge instead of its own comparison.
            e.Handled = true;
        }
    }
}
