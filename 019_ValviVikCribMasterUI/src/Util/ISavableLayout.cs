namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A control or view whose layout is saved per user under its layout index.
    /// </summary>
    public interface ISavableLayout
    {
        byte[] LayoutToStream();

        void RestoreLayoutFromStream(byte[] layout);

        string LayoutIndex { get; }
    }
}
