using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
    /// <summary>
    /// The FIFO tab of a bin, added to the property page by PropertyPageHelper: the bin's FIFO
    /// cost layers (BinFIFO rows of the bin, oldest first), read only.
    /// </summary>
    public class BinFIFOHistory : LazyChildrenGridControl
    {
        public BinFIFOHistory()
        {
            GetDataEvent += BinFIFOHistory_GetDataEvent;
        }

        private void BinFIFOHistory_GetDataEvent(object sender, GetDataEventArgs args)
        {
            STATION bin = CurrentObject as STATION;
            if (bin != null)
            {
                args.DataSource = ObjectListFactory.GetEditableRootList(typeof(BINFIFO), "BINFIFOCRIBBIN={0}", "BINFIFODATE", bin.CribBin);
            }
        }
    }
}
