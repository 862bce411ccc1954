using System.ComponentModel;
using DevExpress.XtraTabbedMdi;

namespace ValviVik.CribMaster.App
{
    /// <summary>The main window's tabbed MDI manager, whose tabs hold the open lists and property pages.</summary>
    public class BackgroundMDIMgr : XtraTabbedMdiManager
    {
        public BackgroundMDIMgr(IContainer container) : base(container)
        {
        }
    }
}
