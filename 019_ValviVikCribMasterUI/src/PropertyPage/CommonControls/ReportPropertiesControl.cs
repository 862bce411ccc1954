using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The report properties page, added to the property page by PropertyPageHelper: the report's
    /// name, section, file and options, bound to the record and saved by the page.
    /// </summary>
    public class ReportPropertiesControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource reportsBindingSource;
        private TextEdit reportNameTextEdit;
        private LookUpEdit reportSectionIdLookUpEdit;
        private TextEdit reportFilenameTextEdit;
        private MemoEdit reportDescriptionMemoEdit;
        private TextEdit reportHeaderTextEdit;
        private TextEdit reportFooterTextEdit;
        private LookUpEdit sensitivityLevelLookUpEdit;
        private SpinEdit reportSequenceSpinEdit;
        private CheckEdit reportAutoSelectCheckEdit;
        private CheckEdit reportDisableSortCheckEdit;
        private CheckEdit reportInactiveCheckEdit;
        private int _top;

        public ReportPropertiesControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.reportSectionIdLookUpEdit.Properties.DataSource = ReportSectionList.GetList();
                this.sensitivityLevelLookUpEdit.Properties.DataSource = ReportSensitivityList.GetList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.reportsBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.reportsBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.reportNameTextEdit = AddField("Report Name:", "ReportName", new TextEdit());
            this.reportSectionIdLookUpEdit = AddField("Section:", "ReportSectionId", new LookUpEdit());
            this.reportSectionIdLookUpEdit.Properties.ValueMember = "Key";
            this.reportSectionIdLookUpEdit.Properties.DisplayMember = "Value";
            this.reportSectionIdLookUpEdit.Properties.NullText = string.Empty;
            this.reportSectionIdLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Section"));
            this.reportFilenameTextEdit = AddField("Report File:", "ReportFilename", new TextEdit());
            this.reportDescriptionMemoEdit = AddField("Description:", "ReportDescription", new MemoEdit(), 3 * RowHeight);
            this.reportHeaderTextEdit = AddField("Header:", "ReportHeader", new TextEdit());
            this.reportFooterTextEdit = AddField("Footer:", "ReportFooter", new TextEdit());
            this.sensitivityLevelLookUpEdit = AddField("Sensitivity Level:", "SensitivityLevel", new LookUpEdit());
            this.sensitivityLevelLookUpEdit.Properties.ValueMember = "Key";
            this.sensitivityLevelLookUpEdit.Properties.DisplayMember = "Value";
            this.sensitivityLevelLookUpEdit.Properties.NullText = string.Empty;
            this.sensitivityLevelLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Sensitivity Level"));
            this.reportSequenceSpinEdit = AddField("Sequence:", "ReportSequence", new SpinEdit());
            this.reportSequenceSpinEdit.Properties.IsFloatValue = false;
            this.reportAutoSelectCheckEdit = AddField("Auto Select:", "ReportAutoSelect", new CheckEdit());
            this.reportAutoSelectCheckEdit.Properties.Caption = string.Empty;
            this.reportAutoSelectCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reportDisableSortCheckEdit = AddField("Disable Sort:", "ReportDisableSort", new CheckEdit());
            this.reportDisableSortCheckEdit.Properties.Caption = string.Empty;
            this.reportDisableSortCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reportInactiveCheckEdit = AddField("Inactive:", "ReportInactive", new CheckEdit());
            this.reportInactiveCheckEdit.Properties.Caption = string.Empty;
            this.reportInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ReportPropertiesControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.reportsBindingSource, member, true));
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
