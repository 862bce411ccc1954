using System;

namespace CMBatch
{
    /// <summary>
    /// Console host of the batcher: imports the scanner dump and uploads it as one batch.
    /// </summary>
    static class Program
    {
        static int Main()
        {
            CMBatcher batcher = new CMBatcher();
            batcher.BatcherEvent += Console.WriteLine;
            batcher.ImportBatchRecords();
            if (batcher.BatchList.Count == 0)
                return 0;
            return batcher.UploadBatches() ? 0 : 1;
        }
    }
}
