using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A grid source that pages its rows from the server; Count is the number of rows on the server.
    /// </summary>
    public interface IServerBindingSource
    {
        BindingSource BindingSource { get; set; }

        int Count { get; }
    }
}
