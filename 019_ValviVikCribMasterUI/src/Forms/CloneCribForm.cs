using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Creates a new crib like the crib it is opened on.
    /// </summary>
    public class CloneCribForm : XtraForm
    {
        public CloneCribForm(int crib)
        {
            Crib = crib;
            Text = "Clone Crib";
        }

        public int Crib { get; private set; }
    }
}
