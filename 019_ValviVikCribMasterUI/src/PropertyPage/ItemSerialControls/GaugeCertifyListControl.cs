using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    /// <summary>
    /// The certification tab of a gauge: the serial's certification records (its GaugeCertifyList),
    /// each opened in its own property page. Certifications are made when a gauge comes back from
    /// calibration, so none is added here.
    /// </summary>
    public class GaugeCertifyListControl : GridWithToolbar
    {
        public GaugeCertifyListControl()
            : base("GaugeCertifyList")
        {
            AllowAdd = false;
            EditOnDoubleClick = true;
            Name = "GaugeCertifyListControl";
        }
    }
}
