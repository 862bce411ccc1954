/*
 * Declares members for adding and removing destroy handlers and for appending LogData messages.
 */
using System;
using Ralnotro.MatrixTCPIP;

namespace Ralnotro.MatrixTMS
{
    public interface ILogControlHandle
    {
        void AddDestroyHandler(EventHandler handler);
        void RemoveDestroyHandler(EventHandler handler);
        void AddMessage(LogData data);
    }
}
