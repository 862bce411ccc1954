/*
 * Provides API controllers. The non-generic BaseController only logs an exception before it
 * returns a 500. BaseController<P, T> maps business objects of type T to wire models of type P. To
 * read data, it takes criteria (a JSON string or a Criteria object), an optional site id and an
 * optional crib, combines them into one SQL filter from SiteFilterManager, and has
 * ObjectListFactory return either a sorted, paged read-only list or a record count. Create and Put
 * turn P into T with ConvertTo, validate and save it, and return the saved object converted back
 * to P. Each action helper catches exceptions and passes them to the overridden
 * InternalServerError, which logs them.
 */
namespace CMRestBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using System.Web.Http.Description;
    using System.Web.Http.Results;

    using Csla.WORMapper;
    using ValviVik.CribMaster.Util;
    using Swashbuckle.Swagger.Annotations;
    using Csla.WORMapper.Util;
    using Newtonsoft.Json;
    using ValviVik.CribMaster.BOL.Util;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.BOL.Managers;
    using CMRestBase.Attributes;
    using CMRestBase.Models;
    using CMRestBase.Results;
    using CMRestBase.Resources;

    /// <summary>
    /// Base controller with compression filter
    /// </summary>
    [CompressionFilter]
    public class BaseController : ApiController
    {
        /// <summary>
        /// Return internal server error
        /// </summary>
        protected override System.Web.Http.Results.ExceptionResult InternalServerError(Exception exception)
        {
            // The exception is logged through the API logger before the base class builds the 500
            // response, so each error returned this way is also recorded.
            StaticLogger<APILogger>.LogErrorException("Error occurred", exception);
            return base.InternalServerError(exception);
        }
    }

    /// <summary>
    /// Basic controller functionality
    /// </summary>
    /// <typeparam name="P">Model wrapper</typeparam>
    /// <typeparam name="T">Objects</typeparam>
    [CompressionFilter]
    public class BaseController<P, T> : ApiController
        where P : ICMMapping<P, T>
        where T : WORMapperBusinessBase<T>
    {
        /// <summary>
        /// CriteriaObject fills this lazily from the request's "criteria" query parameter; it stays
        /// null until first read, and also when that parameter is missing or empty.
        /// </summary>
        private CMRestBase.Models.Criteria _criteriaObject;

        /// <summary>
        /// Criteria Object
        /// </summary>
        protected CMRestBase.Models.Criteria CriteriaObject
        {
            get
            {
                // Only a non-null result is kept, so if the parameter is absent, every later read
                // searches the query string again.
                if (_criteriaObject == null)
                {
                    // The key match ignores case, so "?Criteria=..." is found too. When nothing
                    // matches, FirstOrDefault returns a default pair whose Value is null, and the
                    // next check treats that as no criteria.
                    KeyValuePair<string, string> queryStringPair =
                       Request.GetQueryNameValuePairs().FirstOrDefault(
                       q => "criteria".Equals(q.Key, StringComparison.OrdinalIgnoreCase));
                    // The value must be valid JSON for Criteria; malformed JSON makes the
                    // deserializer throw from inside this getter.
                    if (!string.IsNullOrEmpty(queryStringPair.Value))
                        _criteriaObject = JsonConvert.DeserializeObject<CMRestBase.Models.Criteria>(queryStringPair.Value);
                }
                return _criteriaObject;
            }
        }


        /// <summary>
        /// Get convertioa model list controller
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        /// <returns>Model list</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected IList<P> GetConvertedList(string criteria = null, string siteid = null, int? crib = null)
        {
            // The Criteria constructor parses the string form. This overload has no
            // includeAuxiliary argument, so it never includes auxiliary cribs.
            CMRestBase.Models.Criteria filter = new CMRestBase.Models.Criteria(criteria);

            return ConvertList(FetchList(filter, siteid, crib));
        }

        /// <summary>
        /// Get converted model list
        /// </summary>
        /// <param name="criteria">Criteria</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        /// <param name="includeAuxiliary">Include Auxiliary Cribs</param>
        /// <returns>Model list</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected IList<P> GetConvertedList(CMRestBase.Models.Criteria criteria = null, string siteid = null, int? crib = null, bool includeAuxiliary = false)
        {
            return ConvertList(FetchList(criteria, siteid, crib, includeAuxiliary));
        }

        /// <summary>
        /// Read and convert list
        /// </summary>
        /// <param name="list">List to convert</param>
        public static IList<P> ConvertList(IList list)
        {
            // Each element of the untyped list is cast to T, and any element that is not a T
            // throws. For each one, Activator creates a fresh P (so P needs a parameterless
            // constructor), and the value returned by ConvertFrom is what goes into the result.
            return list.Cast<T>().Select(q => ((P)Activator.CreateInstance(typeof(P))).ConvertFrom(q)).ToList<P>();
        }

        /// <summary>
        /// Fetch object list
        /// </summary>
        /// <param name="criteria">Criteria object</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        /// <returns>Object list</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected IList FetchList(string criteria = null, string siteid = null, int? crib = null)
        {
            CMRestBase.Models.Criteria filter = new CMRestBase.Models.Criteria(criteria);
            // Delegates so that the string and object forms share one filter-building path, with
            // includeAuxiliary left false.
            return FetchList(filter, siteid, crib);
        }


        /// <summary>
        /// Fetch object list
        /// </summary>
        /// <param name="criteria">Criteria object</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        /// <param name="includeAuxiliary">Include Auxiliary Cribs</param>
        /// <returns>Object list</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected IList FetchList(CMRestBase.Models.Criteria criteria = null, string siteid = null, int? crib = null, bool includeAuxiliary = false)
        {
            // A null criteria is replaced by an empty Criteria, so its filter builder, sort and
            // paging values can still be read below.
            if (criteria == null)
                criteria = new CMRestBase.Models.Criteria();

            // we need to ensure the object was correctly created and not just interface returned by the criteria object
            SQLFilterBuilder filteringSQL = SiteFilterManager.GetSQLFilterBuilder(typeof(T), siteid);
            // The criteria's own conditions are ANDed onto the site filter, so a returned record
            // must satisfy both.
            filteringSQL.AppendWhereSQL("AND", criteria.GetSQLFilterBuilder());

            if (crib != null)
            {
                // The {0} placeholder appears twice and is filled with the same crib value. For
                // crib 5, this matches rows with CRIB = 5 plus rows in any crib whose DeviceCrib
                // is 5.
                if (includeAuxiliary)
                    filteringSQL.AppendWhereSQL("AND", " ( CRIB = {0} OR CRIB IN (SELECT Crib FROM Crib WHERE DeviceCrib = {0} ) ) ", crib.Value);
                else
                    filteringSQL.AppendWhereSQL("AND", " CRIB = {0}", crib.Value);
            }

            // The filter text and its parameters come from the same builder and must be passed
            // together; sort, page size and page index are taken straight from the criteria.
            return ObjectListFactory.GetReadOnlyList(typeof(T), filteringSQL.GetFilterString(), criteria.sort, criteria.pagesize, criteria.pageindex, filteringSQL.Parameters);
        }

        #region Get

        /// <summary>
        /// Fetch object list
        /// </summary>
        /// <param name="criteria">Criteria object</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        /// <returns>Object list</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected IHttpActionResult GetList(string criteria = null, string siteid = null, int? crib = null)
        {
            // Success returns the converted list as 200. Any exception raised while parsing,
            // fetching or converting becomes a logged 500.
            try
            {
                IList<P> parameters = GetConvertedList(criteria, siteid, crib);
                return Ok(parameters);
            }
            catch (Exception exception) { return InternalServerError(exception); }
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="criteria">Criteria object</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        /// <param name="includeAuxiliary">Include Auxiliary Cribs</param>
        [Route("")]
        [HttpGet]
        [ActionName("")]
        protected IHttpActionResult GetList(CMRestBase.Models.Criteria criteria = null, string siteid = null, int? crib = null, bool includeAuxiliary = false)
        {
            // This is the routed GET on the empty path. Unlike the string overload, it passes
            // includeAuxiliary through to the fetch.
            try
            {
                IList<P> parameters = GetConvertedList(criteria, siteid, crib, includeAuxiliary);
                return Ok(parameters);
            }
            catch (Exception exception) { return InternalServerError(exception); }
        }


        /// <summary>
        /// Count objects
        /// </summary>
        /// <param name="criteria">Criteria object</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected IHttpActionResult GetCount(string criteria = null, string siteid = null, int? crib = null)
        {
            CMRestBase.Models.Criteria filter = new CMRestBase.Models.Criteria(criteria);
            // Parses the string and reuses the object overload, so both count forms share its
            // error handling.
            return GetCount(filter, siteid, crib);
        }

        /// <summary>
        /// GetCount
        /// </summary>
        /// <param name="criteria">Criteria object</param>
        /// <param name="siteid">Site Id</param>
        /// <param name="crib">Crib No</param>
        [Route("count")]
        [HttpGet]
        [ActionName("count")]
        [SwaggerOperation("GET")]
        [SwaggerResponse(200, "Get count number based on criteria selection", typeof(int))]
        protected IHttpActionResult GetCount(CMRestBase.Models.Criteria criteria = null, string siteid = null, int? crib = null)
        {
            try
            {
                // Any exception from building the filter or counting is logged and returned as
                // 500.
                int count = Count(criteria, siteid, crib);
                return Ok(count);
            }
            catch (Exception exception) { return InternalServerError(exception); }
        }

        /// <summary>
        /// Builds the same site, criteria and crib filter as FetchList, but it has no
        /// auxiliary-crib option and ignores sort and paging. Because it is static, it can be
        /// called without a controller instance.
        /// </summary>
        public static int Count(CMRestBase.Models.Criteria criteria, string siteid, int? crib = null)
        {
            if (criteria == null)
                criteria = new CMRestBase.Models.Criteria();

            // we need to ensure the object was correctly created and not just interface returned by the criteria object
            SQLFilterBuilder filteringSQL = SiteFilterManager.GetSQLFilterBuilder(typeof(T), siteid);
            filteringSQL.AppendWhereSQL("AND", criteria.GetSQLFilterBuilder());

            if (crib != null)
            {
                filteringSQL.AppendWhereSQL("AND", " CRIB = {0}", crib.Value);
            }

            // The builder is wrapped in ObjectQueryCriteria so the factory receives the filter
            // text and its parameters as one object.
            return ObjectListFactory.CountRecordsByType(typeof(T), new ObjectQueryCriteria(filteringSQL));
        }

        /// <summary>
        /// Get record
        /// </summary>
        /// <param name="id">Key</param>
        [Route("get")]
        [HttpGet()]
        [SwaggerOperation("GET")]
        [SwaggerResponse(200, "Get record", null)]
        [ActionName("get")]
        protected IHttpActionResult Get(string id)
        {
            try
            {
                // GetModel treats "-1" as a request for a new object, so get?id=-1 returns a
                // freshly created T converted to P instead of NotFound.
                var result = GetModel(id);
                if (result != null)
                {
                    var returnValue = (P)Activator.CreateInstance(typeof(P));
                    return Ok(returnValue.ConvertFrom(result));
                }

                // Returns 404 only when the lookup itself yields null.
                return NotFound();
            }
            catch (Exception exception)
            {
                return InternalServerError(exception);
            }
        }
        #endregion

        #region Create
        /// <summary>
        /// Create object
        /// </summary>
        /// <param name="obj">Object to create</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        [SwaggerResponse(HttpStatusCode.OK)]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Invalid Data", typeof(ValidationResult))]
        protected IHttpActionResult Create(P obj)
        {
            // The object starts as default(T), which is null for a class, and is passed by ref;
            // ConvertTo must therefore supply the T instance that gets validated and saved.
            T processObject = default(T);
            try
            {
                obj.ConvertTo(ref processObject);
                // When validation fails, nothing is saved, and a 400 carries the ValidationResult
                // built from the invalid object.
                if (processObject.IsValid)
                {
                    // The return value of Save replaces the local reference, so the response
                    // reflects the object that Save handed back.
                    processObject = processObject.Save();
                }
                else
                {
                    return Content(HttpStatusCode.BadRequest, new ValidationResult(processObject));
                }
            }
            catch (Exception exception)
            {
                return InternalServerError(exception);
            }
            // The posted model instance is reused to carry the saved values back to the caller.
            return Ok(obj.ConvertFrom(processObject));
        }
        #endregion

        #region Put
        /// <summary>
        /// Update object
        /// </summary>
        /// <param name="id">Key</param>
        /// <param name="obj">Object to update</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        [SwaggerResponse(HttpStatusCode.OK)]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Invalid Data", typeof(ValidationResult))]
        protected IHttpActionResult Put(string id, P obj)
        {
            T processObject = default(T);
            try
            {
                // The existing object is loaded first. Because GetModel maps "-1" to a new object,
                // a Put with id -1 converts the model onto a fresh instance and saves it.
                processObject = GetModel(id);
                if (processObject == null)
                {
                    return NotFound();
                }

                // ConvertTo writes the posted values onto the loaded object, which then goes
                // through the same validate-and-save step as Create.
                obj.ConvertTo(ref processObject);
                if (processObject.IsValid)
                {
                    processObject = processObject.Save();
                }
                else
                {
                    return Content(HttpStatusCode.BadRequest, new ValidationResult(processObject));
                }
            }
            catch (Exception exception)
            {
                return InternalServerError(exception);
            }
            return Ok(obj.ConvertFrom(processObject));
        }
        #endregion

        #region Delete

        /// <summary>
        /// Delete operator
        /// </summary>
        /// <param name="id">Key</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        public virtual IHttpActionResult Delete(string id)
        {
            try
            {
                // The delete permission for T is checked before loading. Without it, the thrown
                // exception is caught below and returned as a logged 500.
                if (!SecurityMgrProxy.HasObjectPermission(typeof(T), PermissionType.Delete))
                    throw new Exception(ApiKeywords.permissionException);

                // This calls Get directly instead of GetModel, so "-1" is looked up as an ordinary
                // key here.
                T processObject = WORMapperBusinessBase<T>.Get(id);

                if (processObject == null)
                {
                    return NotFound();
                }

                // Delete only marks the object; the following Save is what commits the removal.
                processObject.Delete();
                processObject = processObject.Save();
            }
            catch (Exception exception)
            {
                return InternalServerError(exception);
            }

            // A successful delete returns an empty 200.
            return Ok();
        }
        #endregion



        /// <summary>
        /// Return internal server error
        /// </summary>
        protected override System.Web.Http.Results.ExceptionResult InternalServerError(Exception exception)
        {
            // Logs in the same way as the non-generic controller, so generic controllers record
            // errors too.
            StaticLogger<APILogger>.LogErrorException("Error occurred", exception);
            return base.InternalServerError(exception);
        }

        /// <summary>
        /// Create the model (ie Database.Create)
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected T CreateModel()
        {
            // Used by GetModel for the "-1" key and returns a new, unsaved T.
            return WORMapperBusinessBase<T>.Create();
        }

        /// <summary>
        /// Get the model
        /// </summary>
        /// <param name="key">Key to get</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [NonAction]
        protected T GetModel(object key)
        {
            // The key must not be null, because ToString is called on it. The string form is
            // compared, so both an int -1 and the string "-1" select a new object.
            if (key.ToString() == "-1")
            {
                return CreateModel();
            }
            return WORMapperBusinessBase<T>.Get(key);
        }
    }
}
