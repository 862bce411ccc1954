/*
 * Prints one drawer layout per item in a ProStock's drawer list. Each item gets its configuration
 * name, a slot-map image and two description texts. The parameterless constructor leaves the
 * report unbound.
 */
using DevExpress.XtraReports.UI;

namespace ValviVik.CribMaster.BOL.Managers.ProstockManager
{
    public partial class ProStockDrawerLayoutReport : XtraReport
    {
        public ProStockDrawerLayoutReport()
        {
            InitializeComponent();
        }

        public ProStockDrawerLayoutReport(ProStock prostock)
        {
            InitializeComponent();
            // Binding the report to the same list that the controls bind to makes the Detail band
            // repeat once per drawer; each binding names a property read from every item.
            DataSource = prostock.drawerList;
            xrLabel1.DataBindings.Add(new XRBinding("Text", prostock.drawerList, "DrawerConfigurationName"));
            xrPictureBox1.DataBindings.Add(new XRBinding("Image", prostock.drawerList, "SlotMap"));
            xrLabel2.DataBindings.Add(new XRBinding("Text", prostock.drawerList, "DrawerSlotConfigurationDescription"));
            xrLabel3.DataBindings.Add(new XRBinding("Text", prostock.drawerList, "DrawerSlotConfigurationDescription2"));
        }
    }
}
