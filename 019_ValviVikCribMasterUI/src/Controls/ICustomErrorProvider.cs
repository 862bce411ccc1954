using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// A control that shows a binding error itself instead of through the form's error provider.
    /// </summary>
    public interface ICustomErrorProvider
    {
        void SetError(Control control, string errorText, ErrorType errorType);
    }
}
