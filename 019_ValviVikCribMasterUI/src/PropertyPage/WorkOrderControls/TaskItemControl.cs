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
    /// The task/item page, added to the property page by PropertyPageHelper: an item a task uses and
    /// its quantity, bound to the record and saved by the page, as WOLaborControl does for labor.
    /// </summary>
    public class TaskItemControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource taskItemBindingSource;
        private TextEdit taskNoTextEdit;
        private TextEdit itemNumberTextEdit;
        private SpinEdit taskQuantitySpinEdit;
        private int _top;

        public TaskItemControl()
        {
            InitializeComponent();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.taskItemBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.taskItemBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.taskNoTextEdit = AddField("Task No.:", "TaskNo", new TextEdit());
            this.taskNoTextEdit.Properties.ReadOnly = true;
            this.itemNumberTextEdit = AddField("Item Number:", "ItemNumber", new TextEdit());
            this.taskQuantitySpinEdit = AddField("Quantity:", "TaskQuantity", new SpinEdit());
            this.taskQuantitySpinEdit.Properties.IsFloatValue = false;
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "TaskItemControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.taskItemBindingSource, member, true));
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
