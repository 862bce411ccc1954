namespace ValviVik.Crystal.Interface
{
    /// <summary>Direction of a report sort; None marks a column that is not sorted.</summary>
    public enum RSort
    {
        None,
        Ascending,
        Descending
    }
}
