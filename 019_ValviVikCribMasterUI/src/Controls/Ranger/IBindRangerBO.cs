namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// A report control bound to the report's business object; EndEdit commits its pending edits.
    /// </summary>
    public interface IBindRangerBO
    {
        void EndEdit();
    }
}
