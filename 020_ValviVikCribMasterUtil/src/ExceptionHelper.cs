using System;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Reaches the exception at the bottom of an InnerException chain, where the real cause of a
    /// wrapped (data portal, reflection) failure is found.
    /// </summary>
    public static class ExceptionHelper
    {
        public static Exception GetInnermostException(this Exception e)
        {
            while (e != null && e.InnerException != null)
            {
                e = e.InnerException;
            }
            return e;
        }

        public static string GetInnermostMessage(Exception e)
        {
            Exception inner = GetInnermostException(e);
            return inner == null ? string.Empty : inner.Message;
        }
    }
}
