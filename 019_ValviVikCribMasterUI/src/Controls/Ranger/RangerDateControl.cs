using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The date range part of a report page, for the report section TheSection: the section's
    /// date field the range applies to (its date selection fields) and the From and To dates,
    /// bound to the page's RangerBO.
    /// </summary>
    public class RangerDateControl : DelayedBindingControl, IKnowRangerBO, IBindRangerBO
    {
        private readonly BindingSource rangerBOBindingSource = new BindingSource();
        private readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly LookUpEdit dateFieldLookUpEdit = new LookUpEdit { Name = "dateFieldLookUpEdit" };
        private readonly DateEdit fromDateEdit = new DateEdit { Name = "fromDateEdit" };
        private readonly DateEdit toDateEdit = new DateEdit { Name = "toDateEdit" };

        public int TheSection { get; set; }

        public RangerDateControl()
        {
            rangerBOBindingSource.DataSource = typeof(RangerBO);
            dateFieldLookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("LabelName", "Date"));
            dateFieldLookUpEdit.Properties.DisplayMember = "LabelName";
            dateFieldLookUpEdit.Properties.ValueMember = "DataName";
            dateFieldLookUpEdit.Properties.NullText = string.Empty;
            AddField("Date", "DateField", dateFieldLookUpEdit);
            AddField("From", "StartDate", fromDateEdit);
            AddField("To", "EndDate", toDateEdit);
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panel.RowCount = panel.RowStyles.Count;
            Controls.Add(panel);
        }

        private void AddField(string caption, string property, BaseEdit edit)
        {
            edit.Dock = DockStyle.Fill;
            edit.DataBindings.Add(new Binding("EditValue", rangerBOBindingSource, property, true, DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null });
            panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(edit);
        }

        /// <summary>The section's date selection fields, the ones a date range can apply to.</summary>
        private void LoadDateFields()
        {
            var selData = new SelDataClass();
            selData.LoadForSection(TheSection);
            dateFieldLookUpEdit.Properties.DataSource = selData.Where(s => s.Type == RType.Date).ToList();
        }

        public void SetRangerBO(RangerBO therangerbo)
        {
            LoadDateFields();
            rangerBOBindingSource.DataSource = therangerbo;
        }

        /// <summary>Takes what is typed on screen (a date typed in the editor still focused) into the RangerBO.</summary>
        public void EndEdit()
        {
            ValidateChildren();
            rangerBOBindingSource.EndEdit();
        }
    }
}
