using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The request notification options dialog, shown modally by the Dispatcher (Common.DisplayForm).
    /// </summary>
    public class RequestOptionsForm : XtraForm
    {
    }
}
