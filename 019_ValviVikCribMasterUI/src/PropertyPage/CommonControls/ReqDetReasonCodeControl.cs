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
    /// The request reason code properties page, added to the property page by PropertyPageHelper: the code and
    /// its description, bound to the record and saved by the page, as ItemLimitGrpControl does for a
    /// group, and the statuses it applies to (ticked through ReqDetReasonCode.AddStatus/RemoveStatus).
    /// </summary>
    public class ReqDetReasonCodeControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource reqDetReasonCodeBindingSource;
        private TextEdit reqDetReasonCodeMemberTextEdit;
        private TextEdit reqDetReasonDescriptionTextEdit;
        private CheckedListBoxControl statusCheckedListBox;
        private ReqDetReasonCode _current;
        private bool _loading;
        private int _top;

        public ReqDetReasonCodeControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.reqDetReasonCodeMemberTextEdit.Properties;
                foreach (var pair in RequestDetailStatusList.GetList())
                {
                    this.statusCheckedListBox.Items.Add(pair.Key, pair.Value);
                }
                this.statusCheckedListBox.ItemCheck += statusCheckedListBox_ItemCheck;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            _current = src.Current as ReqDetReasonCode;
            this.reqDetReasonCodeBindingSource.DataSource = src.Current;
            if (_current != null)
            {
                _loading = true;
                for (int i = 0; i < this.statusCheckedListBox.ItemCount; i++)
                {
                    this.statusCheckedListBox.SetItemChecked(i, HasStatus((int)this.statusCheckedListBox.Items[i].Value));
                }
                _loading = false;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            this.statusCheckedListBox.Enabled = !bReadOnly;
        }

        private bool HasStatus(int status)
        {
            foreach (var ext in _current.ReqDetReasonCodeExtList)
            {
                if (ext.ReqDetStatusNo == status && !ext.DeferredDelete)
                {
                    return true;
                }
            }
            return false;
        }

        private void statusCheckedListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_loading || _current == null)
            {
                return;
            }
            int status = (int)this.statusCheckedListBox.Items[e.Index].Value;
            bool isChecked = e.State == CheckState.Checked;
            // Only a change of the tick changes the record.
            if (isChecked != HasStatus(status))
            {
                if (isChecked)
                {
                    _current.AddStatus(status);
                }
                else
                {
                    _current.RemoveStatus(status);
                }
            }
        }

        private void InitializeComponent()
        {
            this.reqDetReasonCodeBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.reqDetReasonCodeMemberTextEdit = AddField("Reason Code:", "ReqDetReasonCodeMember", new TextEdit());
            this.reqDetReasonDescriptionTextEdit = AddField("Description:", "ReqDetReasonDescription", new TextEdit());
            this.statusCheckedListBox = new CheckedListBoxControl();
            this.statusCheckedListBox.Name = "statusCheckedListBox";
            AddLayoutItem("Statuses:", this.statusCheckedListBox, 8 * RowHeight);
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ReqDetReasonCodeControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.reqDetReasonCodeBindingSource, member, true));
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
