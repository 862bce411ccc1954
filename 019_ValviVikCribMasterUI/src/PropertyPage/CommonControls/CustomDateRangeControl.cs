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
    /// The custom date range properties page, added to the property page by PropertyPageHelper: the
    /// range's name, type and dates, bound to the record and saved by the page.
    /// </summary>
    public class CustomDateRangeControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource customDateRangeBindingSource;
        private TextEdit rangeNameTextEdit;
        private LookUpEdit rangeTypeLookUpEdit;
        private DateEdit beginDateDateEdit;
        private DateEdit endDateDateEdit;
        private int _top;

        public CustomDateRangeControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.rangeTypeLookUpEdit.Properties.DataSource = CustomDateTypeList.GetList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.customDateRangeBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.customDateRangeBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.rangeNameTextEdit = AddField("Range Name:", "RangeName", new TextEdit());
            this.rangeTypeLookUpEdit = AddField("Range Type:", "RangeType", new LookUpEdit());
            this.rangeTypeLookUpEdit.Properties.ValueMember = "Key";
            this.rangeTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.rangeTypeLookUpEdit.Properties.NullText = string.Empty;
            this.rangeTypeLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Range Type"));
            this.beginDateDateEdit = AddField("Begin Date:", "BeginDate", new DateEdit());
            this.endDateDateEdit = AddField("End Date:", "EndDate", new DateEdit());
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "CustomDateRangeControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.customDateRangeBindingSource, member, true));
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
