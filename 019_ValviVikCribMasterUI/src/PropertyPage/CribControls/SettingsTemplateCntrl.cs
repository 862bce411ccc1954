using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

using ValviVik.CribMaster.UI.PropertyPage.CommonControls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The ATR option template page, added to the property page by PropertyPageHelper: the template's
    /// ID, description and comments, bound to the template and saved by the page, with the template's
    /// option values (OptionValueListCntrl) below.
    /// </summary>
    public class SettingsTemplateCntrl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource settingsTemplateBindingSource;
        private TextEdit settingsTemplateNoTextEdit;
        private TextEdit templateIDTextEdit;
        private TextEdit templateDescriptionTextEdit;
        private CheckEdit templateInactiveCheckEdit;
        private MemoEdit templateCommentsMemoEdit;
        private OptionValueListCntrl optionValueListCntrl;
        private int _top;

        public SettingsTemplateCntrl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.KeyField = this.templateIDTextEdit.Properties;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.settingsTemplateBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.settingsTemplateBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.settingsTemplateNoTextEdit = AddField("Template No.:", "SettingsTemplateNo", new TextEdit());
            this.settingsTemplateNoTextEdit.Properties.ReadOnly = true;
            this.templateIDTextEdit = AddField("Template ID:", "TemplateID", new TextEdit());
            this.templateDescriptionTextEdit = AddField("Description:", "TemplateDescription", new TextEdit());
            this.templateInactiveCheckEdit = AddField("Inactive:", "TemplateInactive", new CheckEdit());
            this.templateInactiveCheckEdit.Properties.Caption = string.Empty;
            this.templateInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.templateCommentsMemoEdit = AddField("Comments:", "TemplateComments", new MemoEdit(), 3 * RowHeight);
            this.optionValueListCntrl = new OptionValueListCntrl();
            this.optionValueListCntrl.Name = "optionValueListCntrl";
            AddLayoutItem("Options:", this.optionValueListCntrl, 12 * RowHeight);
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "SettingsTemplateCntrl";
            this.Size = new Size(500, 560);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.settingsTemplateBindingSource, member, true));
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
