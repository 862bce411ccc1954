using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The report page of the Reservations report section.
    /// </summary>
    public class RptReservationsControl : RptRangerPageControl
    {
        public RptReservationsControl() : base(RptDlg.RptReservations)
        {
        }
    }
}
