/*
 * Replaces a successful action's response body with a gzip or deflate compressed copy when the
 * request's Accept-Encoding lists either one. The filter runs after the action and leaves the
 * response untouched when there is no content or neither encoding is listed.
 */
namespace CMRestBase.Attributes
{
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net.Http;
    using System.Web.Http.Filters;

    /// <summary>
    /// Compresses an answer with gzip or deflate when the request accepts it.
    /// </summary>
    public class CompressionFilter : ActionFilterAttribute
    {
        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            HttpResponseMessage response = actionExecutedContext.Response;
            // A null Content, such as a bodiless status answer, has nothing to compress.
            if (response == null || response.Content == null)
                return;

            // Values are lowercased, so "GZIP" matches too; the first of the two in header order
            // wins, e.g. "deflate, gzip" gives deflate.
            string encoding = actionExecutedContext.Request.Headers.AcceptEncoding
                .Select(e => e.Value.ToLowerInvariant())
                .FirstOrDefault(e => e == "gzip" || e == "deflate");
            if (encoding == null)
                return;

            // The whole body is read into memory, blocking on the read.
            byte[] body = response.Content.ReadAsByteArrayAsync().Result;
            MemoryStream output = new MemoryStream();
            // The leaveOpen argument true keeps output usable after the compressing stream is
            // disposed.
            using (Stream zip = encoding == "gzip"
                ? (Stream)new GZipStream(output, CompressionMode.Compress, true)
                : new DeflateStream(output, CompressionMode.Compress, true))
            {
                // Disposing the compressing stream at the end of the using block writes its final
                // block, so output is read only after it.
                zip.Write(body, 0, body.Length);
            }

            ByteArrayContent content = new ByteArrayContent(output.ToArray());
            // Copying the old content headers keeps Content-Type and the rest on the new content.
            foreach (var header in response.Content.Headers)
                content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            // The copied length is the uncompressed size; clearing it lets the new content report
            // its own.
            content.Headers.ContentLength = null;
            content.Headers.ContentEncoding.Add(encoding);
            response.Content = content;
        }
    }
}
