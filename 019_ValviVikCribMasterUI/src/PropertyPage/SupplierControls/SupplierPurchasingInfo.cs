using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ValviVik.CribMaster.UI.PropertyPage.SupplierControls
{
    /// <summary>
    /// The purchasing information tab of a supplier, added to the property page by PropertyPageHelper:
    /// the supplier's purchase order, build time, EDI and auto purchase fields, bound to the supplier
    /// and saved by the page, as SupplierAddressInfo does for the address. The kiosk's supplier editor
    /// (006 SupplierPurchaseEditControl) finds "mainLayoutControl" and keeps only the
    /// "Auto Purchase Order Method" group with its "Order Method:" and "Days:" items.
    /// </summary>
    public class SupplierPurchasingInfo : ValviVik.CribMaster.UI.Controls.PropertyPageWithProtectedKeyControl
    {
        private const int RowHeight = 24;
        private const int GroupWidth = 480;

        private LayoutControl mainLayoutControl;
        private BindingSource vENDORBindingSource;
        private int _top;
        private int _groupTop;

        public SupplierPurchasingInfo()
        {
            InitializeComponent();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Binds to the selected record, as SupplierAddressInfo does.
            vENDORBindingSource.DataSource = src.Current;
        }

        private void InitializeComponent()
        {
            this.vENDORBindingSource = new BindingSource();
            this.mainLayoutControl = new LayoutControl();
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Dock = DockStyle.Fill;

            LayoutControlGroup autoPurchase = AddGroup("Auto Purchase Order Method", 2);
            AddField(autoPurchase, "Order Method:", "OrderMethod", new SpinEdit());
            AddField(autoPurchase, "Days:", "OvrAutoPurchaseDaysList", new TextEdit());

            LayoutControlGroup purchaseOrders = AddGroup("Purchase Orders", 12);
            AddField(purchaseOrders, "Terms:", "Terms", new TextEdit());
            AddField(purchaseOrders, "Minimum Amount:", "MinAmount", new SpinEdit());
            AddField(purchaseOrders, "Supplier PO:", "VendorPO", new TextEdit());
            AddField(purchaseOrders, "PO Release No.:", "POReleaseNumber", new SpinEdit());
            AddField(purchaseOrders, "PO Expiration:", "POExpiration", new DateEdit());
            AddField(purchaseOrders, "Shipping:", "Shipping", new TextEdit());
            AddField(purchaseOrders, "Date Required:", "Daterequired", new TextEdit());
            AddField(purchaseOrders, "PO Printer:", "POPrinterName", new TextEdit());
            AddField(purchaseOrders, "PO Report:", "OverrideRptRexPO", new TextEdit());
            AddField(purchaseOrders, "PO Comment:", "POComment", new MemoEdit(), 3 * RowHeight);

            LayoutControlGroup buildTime = AddGroup("Build Time", 2);
            AddField(buildTime, "Average Build Time:", "AvgBuildTime", new SpinEdit());
            AddField(buildTime, "Override Build Time:", "OverrideBuildTime", new SpinEdit());

            LayoutControlGroup edi = AddGroup("EDI", 2);
            AddField(edi, "EDI Format:", "EDIFormat", new SpinEdit());
            AddField(edi, "Trading Partner:", "TPName", new TextEdit());

            this.mainLayoutControl.Root.AddItem(new EmptySpaceItem { Name = "emptySpaceItem1", Location = new Point(0, _top), Size = new Size(GroupWidth, RowHeight) });

            this.Controls.Add(this.mainLayoutControl);
            this.Name = "SupplierPurchasingInfo";
            this.Size = new Size(495, 612);
        }

        private LayoutControlGroup AddGroup(string caption, int rows)
        {
            LayoutControlGroup group = new LayoutControlGroup();
            group.Name = "layoutControlGroup" + caption.Replace(" ", string.Empty);
            group.Text = caption;
            group.CustomizationFormText = caption;
            group.Location = new Point(0, _top);
            group.Size = new Size(GroupWidth, rows * RowHeight + 26);
            this.mainLayoutControl.Root.AddItem(group);
            _top += group.Size.Height;
            _groupTop = 0;
            return group;
        }

        private void AddField(LayoutControlGroup group, string caption, string member, BaseEdit edit, int height = RowHeight)
        {
            edit.Name = member + edit.GetType().Name;
            edit.DataBindings.Add(new Binding("EditValue", this.vENDORBindingSource, member, true));
            this.mainLayoutControl.Controls.Add(edit);
            LayoutControlItem item = new LayoutControlItem();
            item.Name = "layoutControlItem" + member;
            item.Control = edit;
            item.Text = caption;
            item.CustomizationFormText = caption;
            item.Location = new Point(0, _groupTop);
            item.Size = new Size(GroupWidth - 6, height);
            group.AddItem(item);
            _groupTop += height;
        }
    }
}
