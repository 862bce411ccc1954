using System.Threading;

namespace ValviVik.CribMaster.BOL
{
    /// <summary>The deliveries (TransportManager.Send) in progress on any thread of the process.</summary>
    public static class TransportClient
    {
        private static int _activeAsyncs;

        public static int ActiveAsyncs
        {
            get { return _activeAsyncs; }
        }

        internal static void Begin()
        {
            Interlocked.Increment(ref _activeAsyncs);
        }

        internal static void End()
        {
            Interlocked.Decrement(ref _activeAsyncs);
        }
    }
}
