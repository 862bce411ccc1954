using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The history tab of an employee or of a user-table record: its usage to date (week, month,
    /// year, and last year where the record keeps it) and the red-flag limits of a user-table
    /// record. The totals are kept by the transactions and are shown read-only; the limits are
    /// edited here and saved with the record. A field the record has not got is left off.
    /// </summary>
    public class EmployeeHistoryCntrl : ReadOnlyCapableBindingControl
    {
        private static readonly string[][] Fields =
        {
            new[] { "WeekToDate", "Week to Date" },
            new[] { "MonthToDate", "Month to Date" },
            new[] { "YearToDate", "Year to Date" },
            new[] { "LastYear", "Last Year" },
            new[] { "WeeklyRedFlag", "Weekly Red Flag" },
            new[] { "MonthlyRedFlag", "Monthly Red Flag" },
            new[] { "YearlyRedFlag", "Yearly Red Flag" },
        };

        private readonly LayoutControl layoutControl1;
        private readonly BindingSource historyBindingSource = new BindingSource();
        private readonly Dictionary<string, SpinEdit> _editors = new Dictionary<string, SpinEdit>();
        private System.Type _boundType;

        public EmployeeHistoryCntrl()
        {
            layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            foreach (string[] field in Fields)
            {
                SpinEdit editor = new SpinEdit { Name = field[0].Substring(0, 1).ToLowerInvariant() + field[0].Substring(1) + "SpinEdit" };
                editor.Properties.ReadOnly = !field[0].EndsWith("RedFlag");
                _editors.Add(field[0], editor);
                layoutControl1.Root.AddItem(field[1], editor, null, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            }
            Controls.Add(layoutControl1);
            MainLayoutControl = layoutControl1;
            Name = "EmployeeHistoryCntrl";
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            historyBindingSource.DataSource = src.Current;
            if (src.Current.GetType() != _boundType)
            {
                // The editors are bound once per kind of record: a field the record has not got
                // is hidden and left unbound.
                _boundType = src.Current.GetType();
                foreach (KeyValuePair<string, SpinEdit> pair in _editors)
                {
                    bool present = _boundType.GetProperty(pair.Key) != null;
                    pair.Value.DataBindings.Clear();
                    if (present)
                    {
                        pair.Value.DataBindings.Add(new Binding("EditValue", historyBindingSource, pair.Key, true));
                    }
                    layoutControl1.GetItemByControl(pair.Value).Visibility = present ? LayoutVisibility.Always : LayoutVisibility.Never;
                }
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // The totals stay read-only whatever the page allows.
            foreach (KeyValuePair<string, SpinEdit> pair in _editors)
            {
                pair.Value.Properties.ReadOnly = bReadOnly || !pair.Key.EndsWith("RedFlag");
            }
        }
    }
}
