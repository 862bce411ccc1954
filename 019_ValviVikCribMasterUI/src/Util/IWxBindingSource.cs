using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A control that takes the binding source of the page that hosts it.
    /// </summary>
    public interface IWxBindingSource
    {
        void SetBindingSource(BindingSource src);
    }
}
