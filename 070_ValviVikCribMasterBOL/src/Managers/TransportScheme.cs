namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// How a transport manager delivers its output. Several names stand for one way, as the
    /// callers spell it.
    /// </summary>
    public enum TransportScheme
    {
        Unknown = 0,
        Local,
        File,
        Email,
        EMail = Email,
        EMAIL = Email,
        SMTP = Email,
        Fax,
        Ftp,
        HTTP,
        Http = HTTP,
        Web = HTTP,
        HTTPPOST,
        HTTPXMLPOST,
        ODBC,
        windows,
        clipboard
    }
}
