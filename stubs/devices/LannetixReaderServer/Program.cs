// Stand-in for the Lannetix TopShelf reader server (ReaderServer/TopShelfService.exe, a binary that the
// repo does not hold): a plain console host of the TalveMex reader server (063) at its default
// endpoints (readers on TCP 9998; ZeroMQ tags 9200, commands 9201, status 9202), until it is ended.
using System.Threading;

namespace StandIns.LannetixReaderServer
{
    static class Program
    {
        static void Main()
        {
            new BriraDex.BriraDex().Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
