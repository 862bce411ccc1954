using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;
using DataTable = System.Data.DataTable;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// A Windows User Control that allows the user to set the sorting and additional criteria for the report.
    /// </summary>
    public partial class RangerMoreControl : DelayedBindingControl, IBindRangerBO
    {
        /// <summary>
        /// Set by the Enter and Leave handlers so sequence resets run only for user edits, not when
        /// bound values change programmatically.
        /// </summary>
        bool userIsInSequence1Field;
        private RangerBO _rangerBO1;
    }
}
