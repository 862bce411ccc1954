/*
 * Opens a modal form hosting a BinScheduleControl bound to the target Crib, used to schedule its
 * bins for cycle counting. Any other target does nothing.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Commands
{
    public class BinSchedulerCommand : UICommand
    {
        public BinSchedulerCommand()
            : base("BinSchedulerCommand", Invoke)
        {}
        
        private static void Invoke(object sender, InvokeEventArgs e)
        {
            Crib crib = e.Target as Crib;
            if (crib == null)
            {
                return;
            }

            BinScheduleControl c = new BinScheduleControl();
            c.SetVerticalLayoutPadding(1, 1);
            // A null data member binds the crib object itself rather than one of its list
            // properties.
            BindingSource bindingSource = new BindingSource(crib, null);
            c.SetBindingSource(bindingSource);
            XtraForm x = ControlFactory.CreateControlForm("Schedule Bins for Cycle Counting", c, true, true);
            using (x)
            {
                x.ShowDialog();
            }
        }

    }
}
