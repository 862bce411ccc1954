using ValviVik.CribMaster.Util;

namespace CMRestBase
{
    /// <summary>
    /// Manages logging for the API's
    /// </summary>
    public class APILogger : StaticLogger<APILogger>
    {
    }
}
