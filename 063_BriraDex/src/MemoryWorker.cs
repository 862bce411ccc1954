/*
 * Declares MemoryWorker as a public class with no members.
 */
using NLog;
using System.Text.Json;
using System.Timers;

namespace BriraDex
{
    public class MemoryWorker
    {
    }
}
