using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The flip top utility tab of a crib: shown for a Flip Top crib only, it sets up the machine
    /// that serves the crib (the computer it is attached to and the device crib that drives it),
    /// saved with the crib by the page.
    /// </summary>
    public class MatrixConfigurationControl : ReadOnlyCapableBindingControl
    {
        private readonly BindingSource cribBindingSource = new BindingSource();
        private readonly LayoutControl layoutControl1;
        private readonly TextEdit deviceComputerNameTextEdit;
        private readonly LookUpEdit deviceCribLookUpEdit;

        public MatrixConfigurationControl()
        {
            layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            deviceComputerNameTextEdit = new TextEdit { Name = "deviceComputerNameTextEdit" };
            deviceComputerNameTextEdit.DataBindings.Add(new Binding("EditValue", cribBindingSource, "DeviceComputerName", true));
            deviceCribLookUpEdit = new LookUpEdit { Name = "deviceCribLookUpEdit" };
            deviceCribLookUpEdit.DataBindings.Add(new Binding("EditValue", cribBindingSource, "DeviceCrib", true));
            layoutControl1.Root.AddItem("Device Computer Name", deviceComputerNameTextEdit, null, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            layoutControl1.Root.AddItem("Device Crib", deviceCribLookUpEdit, null, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            Controls.Add(layoutControl1);
            MainLayoutControl = layoutControl1;
            Name = "MatrixConfigurationControl";
        }

        public override bool VisibilityRule(object currentDataObject)
        {
            Crib crib = currentDataObject as Crib;
            return base.VisibilityRule(currentDataObject) && crib != null && crib.IsCribType(CribTypes.FlipTop);
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                deviceCribLookUpEdit.Properties.DataSource = Crib.GetAll("CRIB");
                deviceCribLookUpEdit.Properties.ValueMember = "CribMember";
                deviceCribLookUpEdit.Properties.DisplayMember = "CribWithName";
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            cribBindingSource.DataSource = src.Current;
        }
    }
}
