using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.ReservationControls
{
    /// <summary>
    /// The More tab of a reservation, added to the property page by PropertyPageHelper: the fields of
    /// the reservation that ReservationPropertiesControl does not show (type, priority, external ID,
    /// work order, comments and instructions), bound to the reservation and saved by the page.
    /// </summary>
    public class ReservationMoreControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource reservationBindingSource;
        private LookUpEdit reservationTypeLookUpEdit;
        private SpinEdit reservationPrioritySpinEdit;
        private LookUpEdit reservationOrderOptionLookUpEdit;
        private TextEdit externalIDTextEdit;
        private TextEdit externalSyncDateTextEdit;
        private TextEdit reservationStatusDateTextEdit;
        private TextEdit woIdTextEdit;
        private TextEdit woDescriptionTextEdit;
        private TextEdit wODefScheduleIDTextEdit;
        private MemoEdit reservationCommentsMemoEdit;
        private MemoEdit reservationSpecialInstructionsMemoEdit;
        private int _top;

        public ReservationMoreControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.reservationTypeLookUpEdit.Properties.DataSource = ReservationTypeList.GetList();
                this.reservationOrderOptionLookUpEdit.Properties.DataSource = ReservationOrderOptionList.GetList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.reservationBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.reservationBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.reservationTypeLookUpEdit = AddField("Reservation Type:", "ReservationType", new LookUpEdit());
            this.reservationTypeLookUpEdit.Properties.ValueMember = "Key";
            this.reservationTypeLookUpEdit.Properties.DisplayMember = "Value";
            this.reservationTypeLookUpEdit.Properties.NullText = string.Empty;
            this.reservationTypeLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Reservation Type"));
            this.reservationPrioritySpinEdit = AddField("Priority:", "ReservationPriority", new SpinEdit());
            this.reservationPrioritySpinEdit.Properties.IsFloatValue = false;
            this.reservationOrderOptionLookUpEdit = AddField("Order Option:", "ReservationOrderOption", new LookUpEdit());
            this.reservationOrderOptionLookUpEdit.Properties.ValueMember = "Key";
            this.reservationOrderOptionLookUpEdit.Properties.DisplayMember = "Value";
            this.reservationOrderOptionLookUpEdit.Properties.NullText = string.Empty;
            this.reservationOrderOptionLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Order Option"));
            this.externalIDTextEdit = AddField("External ID:", "ExternalID", new TextEdit());
            this.externalSyncDateTextEdit = AddField("External Sync Date:", "ExternalSyncDate", new TextEdit());
            this.externalSyncDateTextEdit.Properties.ReadOnly = true;
            this.reservationStatusDateTextEdit = AddField("Status Date:", "ReservationStatusDate", new TextEdit());
            this.reservationStatusDateTextEdit.Properties.ReadOnly = true;
            this.woIdTextEdit = AddField("Work Order:", "WoId", new TextEdit());
            this.woIdTextEdit.Properties.ReadOnly = true;
            this.woDescriptionTextEdit = AddField("Work Order Description:", "WoDescription", new TextEdit());
            this.woDescriptionTextEdit.Properties.ReadOnly = true;
            this.wODefScheduleIDTextEdit = AddField("Schedule:", "WODefScheduleID", new TextEdit());
            this.wODefScheduleIDTextEdit.Properties.ReadOnly = true;
            this.reservationCommentsMemoEdit = AddField("Comments:", "ReservationComments", new MemoEdit(), 3 * RowHeight);
            this.reservationSpecialInstructionsMemoEdit = AddField("Special Instructions:", "ReservationSpecialInstructions", new MemoEdit(), 3 * RowHeight);
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ReservationMoreControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.reservationBindingSource, member, true));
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
