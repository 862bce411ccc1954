/*
 * Builds a two-column form of caption and text box pairs, each box bound to one ReportSchedule
 * property through one shared BindingSource. SetReportSchedule points the form at a schedule
 * object, and EndEdit commits pending edits to it. SetRangerBO only stores the RangerBO.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The Schedule page of a report run: the schedule's description, time, printer and e-mail
    /// address, bound to the report schedule being created for the run's RangerBO.
    /// </summary>
    public class RangerScheduleControl : DelayedBindingControl, IKnowRangerBO, IBindRangerBO
    {
        private readonly BindingSource reportScheduleBindingSource = new BindingSource();
        /// <summary>
        /// With two columns, controls added in turn fill each row with the caption in column 0 and
        /// the box in column 1.
        /// </summary>
        private readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private RangerBO _rangerBO1;

        public RangerScheduleControl()
        {
            // Binding to the type first lets the bindings be created before any schedule exists.
            // SetReportSchedule later swaps in the real object.
            reportScheduleBindingSource.DataSource = typeof(ReportSchedule);
            AddField("Description", "ReportDescription");
            AddField("Execute Time", "ExecuteTime");
            AddField("Printer", "PrinterName");
            AddField("E-mail Address", "EmailAddress");
            AddField("Fax Phone", "FaxPhone");
            Controls.Add(panel);
        }

        /// <summary>
        /// The label must be added before its box so that each pair lands on one row in the right
        /// order.
        /// </summary>
        private void AddField(string caption, string property)
        {
            var edit = new TextBox { Dock = DockStyle.Fill };
            // Passing true turns on formatting, so a property that is not a string is shown and
            // parsed through its type's conversion.
            edit.DataBindings.Add(new Binding("Text", reportScheduleBindingSource, property, true));
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(edit);
        }

        public void SetReportSchedule(ReportSchedule schedule)
        {
            reportScheduleBindingSource.DataSource = schedule;
        }

        public void SetRangerBO(RangerBO therangerbo)
        {
            _rangerBO1 = therangerbo;
        }

        /// <summary>
        /// Commits the binding source's pending edit on the current schedule.
        /// </summary>
        public void EndEdit()
        {
            reportScheduleBindingSource.EndEdit();
        }
    }
}
