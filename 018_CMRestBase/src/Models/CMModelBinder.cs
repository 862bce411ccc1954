/*
 * Builds a model of type T from query string pairs. Each key, with any model-name prefix removed,
 * is matched to a public property, and the text is converted to that property's type.
 * GetModelBinder does the binding and reports success through its return value and
 * bindingContext.Model. The partial CMModelBinder holds a helper that reads one prefixed value
 * from the value provider.
 */
namespace CMRestBase.Models
{
    using System;
    using System.Net.Http;
    using System.Reflection;
    using System.Web.Http.Controllers;
    using System.Web.Http.ModelBinding;
    using System.Web.Http.ValueProviders;

    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Security;
    using ValviVik.CribMaster.Data.Util;


    public partial class CMModelBinder<T> : IModelBinder
    {
        private string GetValue(ModelBindingContext context, string prefix, string key)
        {
            // Returns null when the provider has no entry for prefix plus key, otherwise the raw
            // text as submitted.
            ValueProviderResult vpr = context.ValueProvider.GetValue(prefix + key);
            return vpr == null ? null : vpr.AttemptedValue;
        }
    }

    /// <summary>
    /// Binder that builds the model from query string values
    /// </summary>
    /// <typeparam name="T">Model type</typeparam>
    public class GetModelBinder<T> : IModelBinder
    {
        /// <summary>
        /// Bind model (copy query items to model)
        /// </summary>
        /// <param name="actionContext">Action context</param>
        /// <param name="bindingContext">Binding context</param>
        public bool BindModel(HttpActionContext actionContext, ModelBindingContext bindingContext)
        {
            try
            {
                // If the provider knows the model name, keys are expected as "ModelName.Property";
                // otherwise they are bare property names.
                bool binded = bindingContext.ValueProvider.ContainsPrefix(bindingContext.ModelName);
                string searchPrefix = binded ? bindingContext.ModelName + "." : "";

                if (bindingContext.ModelType != typeof(T))
                {
                    return false;
                }

                var queryModels = new System.Collections.Generic.Dictionary<string, string>();

                if (!string.IsNullOrEmpty(actionContext.Request.RequestUri.Query))
                {
                    // Keeps pairs whose key contains the prefix anywhere, and with an empty prefix
                    // keeps every pair. A repeated key makes ToDictionary throw, which ends in the
                    // catch and returns false.
                    queryModels = System.Linq.Enumerable.ToDictionary(System.Linq.Enumerable.Where(actionContext.Request.GetQueryNameValuePairs(), q => q.Key.Contains(searchPrefix)), a => a.Key, a => a.Value);
                }

                if (queryModels.Count == 0)
                {
                    return false;
                }


                T model = (T)Activator.CreateInstance(typeof(T));
                foreach (System.Collections.Generic.KeyValuePair<string, string> item in queryModels)
                {
                    // With model name "filter", the key "filter.Status" looks up property
                    // "Status"; keys that name no property are skipped.
                    PropertyInfo p = model.GetType().GetProperty(searchPrefix.Length == 0 ? item.Key : item.Key.Replace(searchPrefix, ""));
                    if (p != null)
                    {
                        // A nullable property takes its underlying type; an enum is parsed by name.
                        Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                        p.SetValue(model, type.IsEnum ? Enum.Parse(type, item.Value, true) : System.Convert.ChangeType(item.Value, type), null);
                    }
                }

                bindingContext.Model = model;

                return true;
            }
            catch (Exception)
            {
            }

            // Reached when any exception occurs, such as a failed conversion, enum parse or
            // construction; binding then reports false without setting the model.
            return false;
        }
    }
}
