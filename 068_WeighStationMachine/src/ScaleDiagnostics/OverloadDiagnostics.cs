using System;
using System.Linq;
using System.Windows.Forms;
using ValviVik.ATR.Hardware.Hardware;
using static ValviVik.ATR.Hardware.MachineManager;

namespace WeighStationMachine.ScaleDiagnostics
{
    /// <summary>
    /// "Overload Diagnostics": lists every scale bin of the weigh stations and, on request, queries
    /// each one's overload count (OverloadDiagnosticsProcess) and shows its message.
    /// </summary>
    public class OverloadDiagnostics : DevExpress.XtraEditors.XtraUserControl
    {
        static OverloadDiagnosticsProcess process;
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AutoGenerateColumns = true };

        public OverloadDiagnostics()
        {
            var query = new Button { Text = "Query scales", Dock = DockStyle.Top };
            query.Click += (s, e) =>
            {
                foreach (var scale in process.Scales)
                    scale.QueryScaleCount();
                grid.DataSource = null;
                grid.DataSource = process.Scales.Select(o => new { o.CribBin, o.ModelNumber, o.ScaleCapacity, o.Count, o.Message }).ToList();
            };
            Controls.Add(grid);
            Controls.Add(query);
            process = new OverloadDiagnosticsProcess(GlobalManager.Machines.OfType<IWeighStation>());
            grid.DataSource = process.Scales.Select(o => new { o.CribBin, o.ModelNumber, o.ScaleCapacity }).ToList();
        }

        /// <summary>The scales listed go with the control that listed them.</summary>
        public static void OverloadDiagnostics_Disposed(object sender, EventArgs e)
        {
            process = null;
        }
    }
}
