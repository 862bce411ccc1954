/*
 * Empty class: it holds no state, and its only member is a no-argument constructor.
 */
using System.Net.Sockets;
using NLog;
namespace BriraDex
{
    public class MemoryWorker
    {
        public MemoryWorker()
        {
        }
    }
}
