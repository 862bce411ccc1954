/*
 * An empty DevExpress user control whose layout comes from its designer part.
 */
using DevExpress.XtraEditors;

namespace AccuportHardware
{
    public partial class AdminAllTags : XtraUserControl
    {
        public AdminAllTags()
        {
            InitializeComponent();
        }
    }
}
