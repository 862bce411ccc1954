using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The rebuild work order reservations dialog, shown modally by the Dispatcher (Common.DisplayForm).
    /// </summary>
    public class RebuildWOReservationsForm : XtraForm
    {
    }
}
