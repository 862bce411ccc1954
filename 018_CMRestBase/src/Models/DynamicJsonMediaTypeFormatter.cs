/*
 * A JSON formatter that clears the contract resolver on each per-request instance, so Json.NET
 * falls back to its default resolver.
 */
namespace CMRestBase.Models
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.Http.Formatting;


    public class DynamicJsonMediaTypeFormatter : JsonMediaTypeFormatter
    {
        public override MediaTypeFormatter GetPerRequestFormatterInstance(System.Type type, HttpRequestMessage request, MediaTypeHeaderValue mediaType)
        {
            var formatter = base.GetPerRequestFormatterInstance(type, request, mediaType) as JsonMediaTypeFormatter;

            formatter.SerializerSettings.ContractResolver = null;

            return formatter;
        }
    }
}
