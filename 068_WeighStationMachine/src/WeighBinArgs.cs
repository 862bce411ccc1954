/*
 * Weigh-bin arguments: the constructor defaults the quantity to 1, then has each subclass fill
 * weights and quantity from the crib bin.
 */
namespace WeighStationMachine
{
    public abstract class WeighBinArgs
    {
        public WeighBinArgs(string cribBin)
        {
            DefaultQuantity = 1;
            // Runs before the subclass constructor body, so subclass fields set there are still
            // unassigned when GetVals reads them.
            GetVals(cribBin);
        }
        protected abstract void GetVals(string cribBin);

        public double PrevBinWeight { get; protected set; }
        public double SingleItemWeight { get; protected set; }
        public int CurrentBinQty { get; protected set; }
        public int DefaultQuantity { get; protected set; }
    }
}
