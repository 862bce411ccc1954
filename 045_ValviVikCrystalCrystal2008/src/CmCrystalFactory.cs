using ValviVik.Crystal.Interface;

namespace ValviVik.Crystal.Crystal2008
{
    /// <summary>
    /// The report objects of this engine; 036 loads it by the type name in the app setting
    /// "CmCrystalFactory" (default "ValviVik.Crystal.Crystal2008.CmCrystalFactory,CMCrystal2008").
    /// </summary>
    public class CmCrystalFactory : ICmCrystalFactory
    {
        public ICmCrystal CreateReport()
        {
            return new CmCrystalReport();
        }

        public ICmCrystalViewer CreateViewer()
        {
            return new CmCrystalViewer();
        }

        public ICmCrystalControl CreateControl(string filename)
        {
            return new CmCrystalControl(filename);
        }
    }
}
