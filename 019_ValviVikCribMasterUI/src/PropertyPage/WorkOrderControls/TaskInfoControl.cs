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
    /// The task information page, added to the property page by PropertyPageHelper: the task's ID,
    /// description, craft and estimates, bound to the task and saved by the page, as WorkOrderGeneral
    /// does for a work order, with the items the task uses (its TaskItemList) below.
    /// </summary>
    public class TaskInfoControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource taskBindingSource;
        private TextEdit taskNoTextEdit;
        private TextEdit taskIDTextEdit;
        private TextEdit taskDescriptionTextEdit;
        private LookUpEdit taskCraftCodeLookUpEdit;
        private SpinEdit taskEstimatedDurationSpinEdit;
        private SpinEdit taskEstimatedCostSpinEdit;
        private CheckEdit taskInactiveCheckEdit;
        private MemoEdit taskCommentMemoEdit;
        private GridWithToolbar taskItemGrid;
        private int _top;

        public TaskInfoControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.taskIDTextEdit.Properties;
                this.taskCraftCodeLookUpEdit.Properties.DataSource = ValviVik.CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(CraftCode), string.Empty);
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.taskBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.taskBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.taskNoTextEdit = AddField("Task No.:", "TaskNo", new TextEdit());
            this.taskNoTextEdit.Properties.ReadOnly = true;
            this.taskIDTextEdit = AddField("Task ID:", "TaskID", new TextEdit());
            this.taskDescriptionTextEdit = AddField("Description:", "TaskDescription", new TextEdit());
            this.taskCraftCodeLookUpEdit = AddField("Craft Code:", "TaskCraftCode", new LookUpEdit());
            this.taskCraftCodeLookUpEdit.Properties.ValueMember = "CraftCodeMember";
            this.taskCraftCodeLookUpEdit.Properties.DisplayMember = "CraftCodeMember";
            this.taskCraftCodeLookUpEdit.Properties.NullText = string.Empty;
            this.taskCraftCodeLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CraftCodeMember", "Craft Code"));
            this.taskCraftCodeLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CraftDescription", "Description"));
            this.taskEstimatedDurationSpinEdit = AddField("Estimated Duration:", "TaskEstimatedDuration", new SpinEdit());
            this.taskEstimatedCostSpinEdit = AddField("Estimated Cost:", "TaskEstimatedCost", new SpinEdit());
            this.taskInactiveCheckEdit = AddField("Inactive:", "TaskInactive", new CheckEdit());
            this.taskInactiveCheckEdit.Properties.Caption = string.Empty;
            this.taskInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.taskCommentMemoEdit = AddField("Comment:", "TaskComment", new MemoEdit(), 3 * RowHeight);
            this.taskItemGrid = new GridWithToolbar("TaskItemList");
            this.taskItemGrid.Name = "taskItemGrid";
            AddLayoutItem("Items:", this.taskItemGrid, 8 * RowHeight);
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "TaskInfoControl";
            this.Size = new Size(500, 560);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.taskBindingSource, member, true));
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
