using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Scraps items of a bin: of its stock or of its pending rework (the operation it is opened
    /// for).
    /// </summary>
    public class BinToScrapControl : DelayedBindingControl
    {
        public string CribBin { get; private set; }

        public Rework.BinToScrap.Operation Operation { get; private set; }

        public void SetCribBin(string cribBin, Rework.BinToScrap.Operation operation)
        {
            CribBin = cribBin;
            Operation = operation;
        }
    }
}
