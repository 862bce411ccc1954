/*
 * Serves as the options panel for the serial/gauge report: its editors bind to a RangerBO through
 * rangerBOBindingSource, and the same object goes to rangerBaseControl1. PrebindControls creates a
 * default object with Days set to 45 when none exists yet. UpdateBindingSource takes the outer
 * source's current item only when it is a RangerBO. EndEdit pushes pending editor values into the
 * object.
 */
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI.Properties;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RptSerialControl : DelayedBindingControl, IRptControl
    {
        public RptSerialControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (rangerBaseControl1.GetRangerBO() == null)
            {
                // SetRangerBO gives the new object to both the base control and the binding
                // source, so they share it.
                SetRangerBO(RangerBO.Create());
                rangerBaseControl1.GetRangerBO().Days = 45;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src == null)
                return;

            if (src.Current is RangerBO)
            {
                // Only the binding source is repointed here; rangerBaseControl1 keeps the object
                // it already holds.
                rangerBOBindingSource.DataSource = src.Current;
            }
        }

        public void SetRangerBO(RangerBO therangerbo)
        {
            rangerBaseControl1.SetBaseRangerBO(therangerbo);
            rangerBaseControl1.SetReportDialog(RptDlg.SerialGauge);
            rangerBOBindingSource.DataSource = therangerbo;
        }

        public void EndEdit()
        {
            rangerBOBindingSource.EndEdit();
        }

        public bool UsesMoreDialog()
        {
            return ( true );
        }

        public bool CanSchedule()
        {
            return ( true );
        }

        public bool AllowsWarehouse()
        {
            return ( true );
        }

        private void daysSpinEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Glyph is the kind of the designer's Clear button, so only that button empties the
            // editor; the spin button does not.
            if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                daysSpinEdit.EditValue = null;
            }

        }
    }
}
