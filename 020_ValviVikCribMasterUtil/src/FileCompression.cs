using System.IO;
using System.IO.Compression;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Unpacks a gzip file (the ".gz" updates the updater downloads).
    /// </summary>
    public static class FileCompression
    {
        public static void DecompressFile(string compressedFile, string outputFile)
        {
            using (FileStream input = File.OpenRead(compressedFile))
            using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
            using (FileStream output = File.Create(outputFile))
            {
                gzip.CopyTo(output);
            }
        }
    }
}
