using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The password encryption dialog, shown modally by the Dispatcher (Common.DisplayForm).
    /// </summary>
    public class EncryptPasswordsForm : XtraForm
    {
    }
}
