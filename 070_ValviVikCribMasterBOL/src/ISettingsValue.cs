namespace ValviVik.ATR.Data
{
    /// <summary>
    /// A stored setting value as the settings provider reads it: a row may hold an int, a string
    /// or both.
    /// </summary>
    public interface ISettingsValue
    {
        int? Int { get; }
        string String { get; }
    }
}
