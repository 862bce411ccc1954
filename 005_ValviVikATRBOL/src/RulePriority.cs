namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Priorities PasswordChanger gives its validation rules. The rules of a property run in
    /// ascending number, so a High rule runs first and can stop the others.
    /// </summary>
    public enum RulePriority
    {
        High = 0,
        AboveNormal = 1,
        Medium = 2,
    }
}
