using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The ATR options tab of a crib or site: the ATR option template the record takes its options
    /// from, above the record's option values (OptionValueListCntrl). Both are saved with the
    /// record by the page.
    /// </summary>
    public class OptionValueListWithTemplateCntrl : ReadOnlyCapableBindingControl
    {
        private readonly BindingSource templateBindingSource = new BindingSource();
        private readonly LayoutControl mainLayoutControl;
        private readonly LookUpEdit settingsTemplateLookUpEdit;
        private readonly OptionValueListCntrl optionValueListCntrl1;

        public OptionValueListWithTemplateCntrl()
        {
            mainLayoutControl = new LayoutControl { Name = "mainLayoutControl", Dock = DockStyle.Fill };
            settingsTemplateLookUpEdit = new LookUpEdit { Name = "settingsTemplateLookUpEdit" };
            settingsTemplateLookUpEdit.DataBindings.Add(new Binding("EditValue", templateBindingSource, "SettingsTemplateNo", true));
            optionValueListCntrl1 = new OptionValueListCntrl { Name = "optionValueListCntrl1", MinimumSize = new System.Drawing.Size(300, 300) };
            optionValueListCntrl1.AutoSubscribeCurrentChanged = false;
            mainLayoutControl.Root.AddItem("ATR Option Template", settingsTemplateLookUpEdit, null, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            mainLayoutControl.Root.AddItem("ATR Options", optionValueListCntrl1, null, DevExpress.XtraLayout.Utils.InsertType.Bottom).TextLocation = DevExpress.Utils.Locations.Top;
            Controls.Add(mainLayoutControl);
            MainLayoutControl = mainLayoutControl;
            Name = "OptionValueListWithTemplateCntrl";
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                settingsTemplateLookUpEdit.Properties.DataSource = SettingsTemplate.GetAll("TemplateID");
                settingsTemplateLookUpEdit.Properties.ValueMember = "SettingsTemplateNo";
                settingsTemplateLookUpEdit.Properties.DisplayMember = "TemplateID";
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            templateBindingSource.DataSource = src.Current;
            optionValueListCntrl1.SetBindingSource(src);
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            optionValueListCntrl1.SetReadOnly(bReadOnly);
        }
    }
}
