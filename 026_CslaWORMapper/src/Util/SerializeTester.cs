/*
 * Measures how well serialized objects compress. An object is serialized once with the CSLA
 * formatter, then its bytes are compressed or decompressed many times with DeflateStream and then
 * with LZF. For each run, the elapsed seconds and a size ratio in percent are computed. Compress
 * and Decompress wrap DeflateStream around memory streams. The LZF helpers work within the given
 * destination array and return the byte count produced.
 */
using System;
using System.IO;
using Lzf;
using Csla.Serialization;
using System.IO.Compression;

namespace Csla.WORMapper.Util
{
    public static class SerializeTester
    {
        /// <summary>
        /// Chunk size for each Read in Decompress.
        /// </summary>
        private const int BUF_SIZE = 262144; // 256K
        public static void TrySerialize(object obj)
        {
        }
        public static void TrySerializeTimedDeflate(object obj, int nInterations)
        {
            using (MemoryStream stream1 = new MemoryStream())
            {
                SerializationFormatterFactory.GetFormatter().Serialize(stream1, obj);
                stream1.Position = 0;

                byte[] buffer1 = stream1.ToArray();

                // Each iteration compresses the same serialized bytes again, so the loop time
                // covers nInterations full Deflate passes.
                DateTime start = DateTime.Now;
                long totalSize = 0;
                long totalSizeComp = 0;
                for (int i = 0; i < nInterations; i++)
                {

                    byte[] buffer = Csla.WORMapper.Util.SerializeTester.Compress(buffer1);
                    totalSize += buffer1.GetLength(0);
                    totalSizeComp += buffer.GetLength(0);
                }
                DateTime end = DateTime.Now;
                decimal compr = 0;
                if (totalSize != 0)
                {
                    // Both totals grow by the same amounts each iteration, so the ratio equals one
                    // compressed size over the original. For example, 1000 bytes deflated to 400
                    // gives 40.
                    compr = (decimal)totalSizeComp / (decimal)totalSize * 100;
                }

                double elapsedSec = (end - start).TotalMilliseconds / 1000.00;

                totalSize = 0;
                totalSizeComp = 0;
                // The LZF output gets 20% headroom and at least 100 bytes, truncated to int. For
                // example, 50 bytes gives 100, and 1001 bytes gives 1201.
                int bufferLen = (int)Math.Max(100, buffer1.GetLength(0) * 1.2);

                start = DateTime.Now;
                for (int i = 0; i < nInterations; i++)
                {
                    byte[] buffer = new byte[bufferLen];

                    int nWritten = Csla.WORMapper.Util.SerializeTester.CompressLZF(buffer1, buffer);
                    // LZF returns 0 when the output does not fit the destination, so that case is
                    // treated as failure rather than counted.
                    if (nWritten == 0)
                    {
                        throw new InvalidOperationException("Compression buffer exceeded");
                    }
                    totalSize += buffer1.GetLength(0);
                    totalSizeComp += nWritten;
                }
                if (totalSize != 0)
                {
                    compr = (decimal)totalSizeComp / (decimal)totalSize * 100;
                }
                end = DateTime.Now;
                elapsedSec = (end - start).TotalMilliseconds / 1000.00;
            }
        }
        public static void TrySerializeTimedInflate(object obj, int nInterations)
        {
            using (MemoryStream stream1 = new MemoryStream())
            {
                SerializationFormatterFactory.GetFormatter().Serialize(stream1, obj);
                stream1.Position = 0;

                byte[] buffer1 = stream1.ToArray();

                DateTime start = DateTime.Now;

                // start is taken before this one-time Deflate compress, so the measured span
                // includes it as well as the decompress loop.
                byte[] buffer = Compress(buffer1); //DeflateStream

                long totalSize = 0;
                long totalSizeComp = 0;
                for (int i = 0; i < nInterations; i++)
                {
                    byte[] buffer2 = Decompress(buffer);
                    // Here the compressed size is the divisor, so compr is an expansion
                    // percentage. For example, 400 bytes inflating to 1000 gives 250.
                    totalSize += buffer.GetLength(0);
                    totalSizeComp += buffer2.GetLength(0);
                }
                DateTime end = DateTime.Now;
                decimal compr = 0;
                if (totalSize != 0)
                {
                    compr = (decimal)totalSizeComp / (decimal)totalSize * 100;
                }

                double elapsedSec = (end - start).TotalMilliseconds / 1000.00;

                // The LZF destination is exactly the input length, with no headroom.
                byte[] bufferZLF = new byte[buffer1.GetLength(0)];
                int nWritten = CompressLZF(buffer1, bufferZLF);
                int bufferLen = buffer1.GetLength(0);

                totalSize = 0;
                totalSizeComp = 0;

                start = DateTime.Now;
                LZF lzf = new LZF();
                for (int i = 0; i < nInterations; i++)
                {
                    byte[] buffer2 = new byte[bufferLen];

                    // Decompresses into a buffer of the original serialized length, since that is
                    // the size the data had before LZF.
                    int nLength = lzf.Decompress(bufferZLF, nWritten, buffer2, bufferLen);
                    if (nLength == 0)
                    {
                        throw new InvalidOperationException("Compression buffer exceeded");
                    }
                    totalSize += nWritten;
                    // The ratio uses bufferLen, the original length, rather than the returned
                    // nLength.
                    totalSizeComp += bufferLen;
                }
                if (totalSize != 0)
                {
                    compr = (decimal)totalSizeComp / (decimal)totalSize * 100;
                }
                end = DateTime.Now;
                elapsedSec = (end - start).TotalMilliseconds / 1000.00;
            }
        }
        public static byte[] Compress(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // leaveOpen keeps the MemoryStream usable after the DeflateStream is disposed.
                // Disposal writes the final compressed block, so ToArray must come after this
                // using block ends.
                using (DeflateStream GZipStream = new DeflateStream(stream, CompressionMode.Compress, true))
                {
                    GZipStream.Write(bytes, 0, bytes.Length);
                }
                return stream.ToArray();
            }
        }

        public static byte[] Decompress(byte[] bytes)
        {
            MemoryStream zippedStream = new MemoryStream(bytes);
            MemoryStream outputStream = new MemoryStream();

            using (DeflateStream GZipStream = new DeflateStream(zippedStream, CompressionMode.Decompress, true))
            {
                int nBytesRead;
                byte[] buffer = new byte[BUF_SIZE];
                // Reads until Read returns 0, copying at most BUF_SIZE bytes per pass, so the
                // output size does not need to be known ahead of time.
                while ((nBytesRead = GZipStream.Read(buffer, 0, BUF_SIZE)) > 0)
                {
                    outputStream.Write(buffer, 0, nBytesRead);
                }
            }
            outputStream.Seek(0, SeekOrigin.Begin);
            return outputStream.ToArray();
        }
        public static int CompressLZF(byte[] bytes, byte[] destination)
        {
            LZF lzf = new LZF();
            // Passes the full lengths of both arrays and returns LZF's count, which is 0 when the
            // destination is too small.
            return lzf.Compress(bytes, bytes.GetLength(0), destination, destination.GetLength(0));
        }
        public static int DecompressLZF(byte[] bytes, byte[] destination)
        {
            LZF lzf = new LZF();
            return lzf.Decompress(bytes, bytes.GetLength(0), destination, destination.GetLength(0));
        }
    }
}
