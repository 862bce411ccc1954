using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The client's error box: a message box made from prepared arguments, whose Retry button
    /// asks for the full details.
    /// </summary>
    public class ExceptionMessageBox : XtraMessageBoxForm
    {
    }
}
