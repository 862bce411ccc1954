namespace CMRestBase.Models
{
    using System;
    using System.Reflection;
    using System.Web.Http.Controllers;
    using System.Web.Http.ModelBinding;

    public partial class CMModelBinder<T>
    {
        /// <summary>
        /// Builds the model from the request's values, one public property each, under the model
        /// name as prefix when the request uses it.
        /// </summary>
        public bool BindModel(HttpActionContext actionContext, ModelBindingContext bindingContext)
        {
            if (bindingContext.ModelType != typeof(T))
                return false;

            string prefix = bindingContext.ValueProvider.ContainsPrefix(bindingContext.ModelName) ? bindingContext.ModelName + "." : "";
            T model = (T)Activator.CreateInstance(typeof(T));
            bool bound = false;
            foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                string value = p.CanWrite ? GetValue(bindingContext, prefix, p.Name) : null;
                if (value == null)
                    continue;
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(model, type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type), null);
                bound = true;
            }

            if (bound)
                bindingContext.Model = model;
            return bound;
        }
    }
}
