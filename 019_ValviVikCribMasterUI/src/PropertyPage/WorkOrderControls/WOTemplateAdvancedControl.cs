using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The Advanced tab of a work order template, added to the property page by PropertyPageHelper:
    /// the template's manufacturing/grind order details, as WorkOrderAdvanced shows them for a work
    /// order, bound to the template and saved by the page.
    /// </summary>
    public class WOTemplateAdvancedControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource wODefBindingSource;
        private TextEdit outputItemNumberTextEdit;
        private TextEdit outputItemDescriptionTextEdit;
        private TextEdit drawingNumberTextEdit;
        private MemoEdit specialInstructionsMemoEdit;
        private int _top;

        public WOTemplateAdvancedControl()
        {
            InitializeComponent();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.wODefBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.wODefBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.outputItemNumberTextEdit = AddField("Output Item Number:", "OutputItemNumber", new TextEdit());
            this.outputItemDescriptionTextEdit = AddField("Output Item Description:", "OutputItemDescription", new TextEdit());
            this.outputItemDescriptionTextEdit.Properties.ReadOnly = true;
            this.drawingNumberTextEdit = AddField("Drawing Number:", "DrawingNumber", new TextEdit());
            this.specialInstructionsMemoEdit = AddField("Special Instructions:", "SpecialInstructions", new MemoEdit(), 3 * RowHeight);
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "WOTemplateAdvancedControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.wODefBindingSource, member, true));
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
