namespace ValviVik.Crystal.Interface
{
    /// <summary>
    /// Creates the report objects of one report engine. 036 loads it by the type name in the
    /// app setting "CmCrystalFactory".
    /// </summary>
    public interface ICmCrystalFactory
    {
        ICmCrystal CreateReport();
        ICmCrystalViewer CreateViewer();
        ICmCrystalControl CreateControl(string filename);
    }
}
