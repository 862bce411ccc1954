using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.Metadata.Providers;
using System.Web.Http.ModelBinding;
using System.Web.Http.ValueProviders.Providers;
using CMRestBase.Attributes;
using CMRestBase.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CMRestBase.Tests
{
    public class ItemModel
    {
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
    }

    public class StockModel
    {
        public int? Quantity { get; set; }
        public DayOfWeek CountDay { get; set; }
    }

    /// <summary>
    /// The REST base's pieces that build today (BaseController itself waits on 070): JSON with selected
    /// fields only, query-string model binding, criteria JSON and the compression filter, as
    /// Web API 2 runs them in-process.
    /// </summary>
    public class JsonAndBindingTests
    {
        private static readonly MediaTypeHeaderValue Json = new MediaTypeHeaderValue("application/json");

        private static string Write(MediaTypeFormatter formatter, object value)
        {
            var content = new ObjectContent(value.GetType(), value, formatter, Json);
            return content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ResponseCarriesOnlyTheSelectedFieldsAndTheNextRequestAllOfThem()
        {
            var config = new HttpConfiguration();
            config.Formatters.Clear();
            config.Formatters.Add(new DynamicJsonMediaTypeFormatter());
            var item = new ItemModel { ItemNumber = "A-100", Description = "Drill", Quantity = 4 };

            var first = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/items?fields=ItemNumber,Quantity");
            var formatter = (JsonMediaTypeFormatter)config.Formatters[0].GetPerRequestFormatterInstance(typeof(ItemModel), first, Json);
            formatter.SerializerSettings.ContractResolver = new DynamicContractResolver(new[] { "ItemNumber", "Quantity" });
            JObject selected = JObject.Parse(Write(formatter, item));
            Assert.Equal(new[] { "ItemNumber", "Quantity" }, selected.Properties().Select(p => p.Name).OrderBy(n => n));
            Assert.Equal(4, (int)selected["Quantity"]);

            var second = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/items");
            var next = config.Formatters[0].GetPerRequestFormatterInstance(typeof(ItemModel), second, Json);
            JObject all = JObject.Parse(Write(next, item));
            Assert.Equal("Drill", (string)all["Description"]);
            Assert.Equal(3, all.Properties().Count());
        }

        private static bool Bind<T>(IModelBinder binder, string query, out T model) where T : class
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/items" + query);
            var controllerContext = new HttpControllerContext { Request = request, Configuration = new HttpConfiguration() };
            var actionContext = new HttpActionContext { ControllerContext = controllerContext };
            var bindingContext = new ModelBindingContext
            {
                ModelName = "model",
                ModelMetadata = new EmptyModelMetadataProvider().GetMetadataForType(null, typeof(T)),
                ValueProvider = new QueryStringValueProvider(actionContext, CultureInfo.InvariantCulture)
            };
            bool bound = binder.BindModel(actionContext, bindingContext);
            model = bindingContext.Model as T;
            return bound;
        }

        [Fact]
        public void QueryBindersFillTheModelAndRefuseValuesOfTheWrongType()
        {
            ItemModel model;
            Assert.True(Bind(new GetModelBinder<ItemModel>(), "?model.ItemNumber=A-100&model.Quantity=3", out model));
            Assert.Equal("A-100", model.ItemNumber);
            Assert.Equal(3, model.Quantity);
            Assert.False(Bind(new GetModelBinder<ItemModel>(), "?model.Quantity=three", out model));

            Assert.True(Bind(new CMModelBinder<ItemModel>(), "?model.Description=Drill&model.Quantity=2", out model));
            Assert.Equal("Drill", model.Description);
            Assert.Equal(2, model.Quantity);
            Assert.False(Bind(new CMModelBinder<ItemModel>(), "?other=1", out model));
        }

        [Fact]
        public void QueryBinderFillsTheModelFromKeysWithoutTheModelPrefix()
        {
            ItemModel model;
            Assert.True(Bind(new GetModelBinder<ItemModel>(), "?ItemNumber=A-200&Quantity=5", out model));
            Assert.Equal("A-200", model.ItemNumber);
            Assert.Equal(5, model.Quantity);
        }

        [Fact]
        public void QueryBinderFillsNullableAndEnumProperties()
        {
            StockModel model;
            Assert.True(Bind(new GetModelBinder<StockModel>(), "?Quantity=7&CountDay=Friday", out model));
            Assert.Equal(7, model.Quantity);
            Assert.Equal(DayOfWeek.Friday, model.CountDay);
        }

        [Fact]
        public void CriteriaJsonBecomesAParameterisedFilterAndBadCriteriaAreRefused()
        {
            var criteria = new Criteria("{\"filter\":[{\"field\":\"ItemNumber\",\"op\":\"like\",\"value\":\"A-%' OR 1=1 --\"},{\"field\":\"Quantity\",\"op\":\">\",\"value\":2}],\"sort\":\"ItemNumber\",\"pagesize\":20,\"pageindex\":2}");
            var filter = criteria.GetSQLFilterBuilder();
            Assert.Equal("ItemNumber", criteria.sort);
            Assert.Equal(20, criteria.pagesize);
            Assert.Equal(2, criteria.pageindex);
            Assert.Equal(2, filter.Parameters.Length);
            Assert.Equal("A-%' OR 1=1 --", filter.Parameters[0]);
            Assert.DoesNotContain("1=1", filter.GetFilterString());

            Assert.ThrowsAny<JsonException>(() => new Criteria("{\"filter\":[{\"field\":"));
            Assert.Throws<ArgumentException>(() => new Criteria("{\"filter\":[{\"field\":\"Quantity; DROP TABLE INVENTRY\",\"value\":1}]}").GetSQLFilterBuilder());
            Assert.Throws<ArgumentException>(() => new Criteria("{\"filter\":[{\"field\":\"Quantity\",\"op\":\"OR\",\"value\":1}]}").GetSQLFilterBuilder());
        }

        [Fact]
        public void CompressionFilterGzipsWhenTheClientAcceptsIt()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/items");
            request.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("{\"ItemNumber\":\"A-100\"}") };
            var context = new HttpActionExecutedContext(
                new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request } }, null) { Response = response };

            new CompressionFilter().OnActionExecuted(context);

            Assert.Equal("gzip", context.Response.Content.Headers.ContentEncoding.Single());
            using (var zip = new GZipStream(new MemoryStream(context.Response.Content.ReadAsByteArrayAsync().Result), CompressionMode.Decompress))
            using (var reader = new StreamReader(zip))
                Assert.Equal("{\"ItemNumber\":\"A-100\"}", reader.ReadToEnd());
        }
    }
}
