using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The cycle counting tab of a cycle count settings record, added to the page that Cycle
    /// Counting Configuration opens for a class's settings: the fields of the settings that the
    /// crib's Cycle Counting tab lists per class, bound to the record and saved by the page.
    /// </summary>
    public class CycleCountSettingsControl : DelayedBindingControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource cycleCountSettingsBindingSource;
        private LookUpEdit subCycleTypeLookUpEdit;
        private LookUpEdit binSequenceOptionLookUpEdit;
        private int _top;

        public CycleCountSettingsControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.subCycleTypeLookUpEdit.Properties.DataSource = CycleCountSubCycleList.GetList();
                this.binSequenceOptionLookUpEdit.Properties.DataSource = Enum.GetValues(typeof(OrderType)).Cast<OrderType>()
                    .Select(o => new { Key = (byte)o, Value = o.ToString() }).ToList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.cycleCountSettingsBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.cycleCountSettingsBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            AddField("Class:", "CycleCountClassId", new TextEdit()).Properties.ReadOnly = true;
            AddField("Description:", "Description", new TextEdit()).Properties.ReadOnly = true;
            AddField("Cycle Duration (months):", "CycleDuration", new TextEdit());
            AddField("Cycle End Date:", "CycleEndDate", new DateEdit());
            AddField("Cycle End Day:", "CycleEndDay", new TextEdit());
            AddField("Override Start Date:", "OverrideStartDate", new CheckEdit());
            AddField("Start Date:", "StartDate", new DateEdit());
            this.subCycleTypeLookUpEdit = AddLookUp("Sub Cycle:", "SubCycleType");
            this.binSequenceOptionLookUpEdit = AddLookUp("Bin Sequence:", "BinSequenceOption");
            AddField("Expected Accuracy (%):", "ExpectedAccuracy", new TextEdit());
            AddOption("Auto Schedule:", "AutoScheduleOption");
            AddOption("Auto Update Serial IDs:", "AutoUpdateSerialIDOption");
            AddOption("Auto Count Serial ID Bins:", "AutoCountSerialIDBinOption");
            AddOption("Hide Expected Count:", "HideExpectedCountOption");
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "CycleCountSettingsControl";
            this.Size = new Size(500, 420);
        }

        private LookUpEdit AddLookUp(string caption, string member)
        {
            LookUpEdit edit = AddField(caption, member, new LookUpEdit());
            edit.Properties.ValueMember = "Key";
            edit.Properties.DisplayMember = "Value";
            edit.Properties.NullText = string.Empty;
            edit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", caption.TrimEnd(':')));
            return edit;
        }

        /// <summary>A yes/no option, kept as 1 or 0.</summary>
        private void AddOption(string caption, string member)
        {
            CheckEdit edit = AddField(caption, member, new CheckEdit());
            edit.Properties.ValueChecked = (byte)1;
            edit.Properties.ValueUnchecked = (byte)0;
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.cycleCountSettingsBindingSource, member, true));
            AddLayoutItem(caption, edit, height);
            return edit;
        }

        private LayoutControlItem AddLayoutItem(string caption, Control control, int height)
        {
            this.mainLayoutControl.Controls.Add(control);
            LayoutControlItem item = new LayoutControlItem();
            item.Name = "layoutControlItem" + control.Name;
            item.Control = control;
            item.Text = caption;
            item.CustomizationFormText = caption;
            item.Location = new Point(0, _top);
            item.Size = new Size(FieldWidth, height);
            this.mainLayoutControl.Root.AddItem(item);
            _top += height;
            return item;
        }
    }
}
