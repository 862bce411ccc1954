namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A control with edits of its own that its window asks about before it closes.
    /// </summary>
    public interface ISavableControl
    {
        void Save();

        void UndoChanges();

        bool IsDirty();
    }
}
