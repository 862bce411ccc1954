using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The crib space properties page, added to the property page by PropertyPageHelper: the space's
    /// crib, description, bin prefix and box size, bound to the record and saved by the page.
    /// </summary>
    public class CribSpaceControl : PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int FieldWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource cribSpaceBindingSource;
        private TextEdit cribSpaceNoTextEdit;
        private LookUpEdit cribLookUpEdit;
        private TextEdit cribSpaceDescriptionTextEdit;
        private TextEdit binPrefixTextEdit;
        private TextEdit boxSizeTextEdit;
        private int _top;

        public CribSpaceControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                this.cribLookUpEdit.Properties.DataSource = Crib.GetAllCachedCribs(true);
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            this.cribSpaceBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.cribSpaceBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.cribSpaceNoTextEdit = AddField("Crib Space No.:", "CribSpaceNo", new TextEdit());
            this.cribSpaceNoTextEdit.Properties.ReadOnly = true;
            this.cribLookUpEdit = AddField("Crib:", "Crib", new LookUpEdit());
            this.cribLookUpEdit.Properties.ValueMember = "CribMember";
            this.cribLookUpEdit.Properties.DisplayMember = "CribMember";
            this.cribLookUpEdit.Properties.NullText = string.Empty;
            this.cribLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib"));
            this.cribLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name"));
            this.cribSpaceDescriptionTextEdit = AddField("Description:", "CribSpaceDescription", new TextEdit());
            this.binPrefixTextEdit = AddField("Bin Prefix:", "BinPrefix", new TextEdit());
            this.boxSizeTextEdit = AddField("Box Size:", "BoxSize", new TextEdit());
            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(FieldWidth, RowHeight) });
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "CribSpaceControl";
            this.Size = new Size(500, 400);
        }

        private T AddField<T>(string caption, string member, T edit, int height = RowHeight) where T : BaseEdit
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.cribSpaceBindingSource, member, true));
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
