namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A control that switches its own editors between read-only and editable.
    /// </summary>
    public interface IReadOnlyControl
    {
        void SetReadOnly(bool bReadOnly);
    }
}
