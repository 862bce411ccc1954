using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.Hardware;

namespace LannoNix
{
    /// <summary>
    /// The Prostock page of the kiosk's machine configuration: pick a carousel (zone) of a Prostock
    /// crib, then calibrate and test it with the calibration control.
    /// </summary>
    public class ObtabexConfigControl : XtraUserControl
    {
        private readonly ComboBoxEdit zoneEdit = new ComboBoxEdit { Dock = DockStyle.Top };
        private readonly CalibrationControl calibrationControl = new CalibrationControl { Dock = DockStyle.Fill };

        public ObtabexConfigControl()
        {
            Controls.Add(calibrationControl);
            Controls.Add(zoneEdit);
            var machine = MachineManager.GlobalManager.Machines.OfType<ObtabexMachine>().FirstOrDefault();
            var hardware = machine == null ? null : machine.HardwareInterface as LannoNixInterface;
            if (hardware != null)
            {
                calibrationControl.ComPort = hardware.ComPort;
                if (hardware.Helper != null)
                    zoneEdit.Properties.Items.AddRange(hardware.Helper.GetZoneList(machine.Crib).Cast<object>().ToArray());
            }
            zoneEdit.SelectedIndexChanged += (s, e) =>
            {
                if (zoneEdit.SelectedItem != null)
                    calibrationControl.SetZone((int)zoneEdit.SelectedItem);
            };
        }
    }
}
