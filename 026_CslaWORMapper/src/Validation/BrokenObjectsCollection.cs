/*
 * Collects the business objects in an object graph whose broken rules reach a chosen severity.
 * Create makes an empty collection holding the severity threshold and a HybridDictionary of
 * visited objects, then passes both to a recursive walk. The walk descends into list items, into
 * instance fields typed as business objects or lists, and into managed property values. Any object
 * already in the shared dictionary is skipped, so back references between parents and children do
 * not recurse forever. Objects are added in the order the walk first reaches them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;

using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.WORMapper.Util;
using Csla.Validation;

namespace Csla.WORMapper.Validation
{
    /// <summary>
    /// Defines a collection of invalid objects managed by an object's UpdateDependencyTable and ValidationRules.
    /// </summary>
    public class BrokenObjectsCollection : List<BusinessBase>
    {
        /// <summary>
        /// Creates an instance of the BrokenObjectsCollection class.
        /// </summary>
        /// <param name="target">The base object.</param>
        /// <param name="minSeverity">The minimum broken object severity to include in the collection.</param>
        /// <returns>Returns a <see cref="BrokenObjectsCollection"> of broken objects of the specified severity.</see></returns>
        public static BrokenObjectsCollection Create(object target, RuleSeverity minSeverity)
        {
            BrokenObjectsCollection rslt = new BrokenObjectsCollection() { MinSeverity = minSeverity };
            // Passed by ref through every recursive call so all branches see the same visited set.
            HybridDictionary dict = new HybridDictionary();
            rslt.GetBrokenObjects(target, ref dict);

            return rslt;
        }

        /// <summary>
        /// Defines the broken object severity to include in the collection.
        /// </summary>
        public RuleSeverity MinSeverity { get; protected set; }

        /// <summary>
        /// Ensures the instance isn't directly created.
        /// </summary>
        protected BrokenObjectsCollection() { }

        private void GetBrokenObjects(object target, ref HybridDictionary inspectedObjects)
        {
            if ((target == null) || (inspectedObjects.Contains(target)))
                return;

            if (target is IList)
            {
                var list = (IList)target;
                // Marked as visited before its items are walked so that an item pointing back to
                // this list returns at once.
                inspectedObjects.Add(list, null);

                // Lists that are not business collections are always walked. A business collection
                // is skipped only at the Error threshold when it reports itself valid, because a
                // valid collection can still hold children with warning or information rules.
                if (!(list is IBusinessObjectCollection) || MinSeverity == RuleSeverity.Information || MinSeverity == RuleSeverity.Warning || !((IBusinessObjectCollection)list).IsValid)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        GetBrokenObjects(list[i], ref inspectedObjects);
                    }
                }
            }
            else if (target is BusinessBase)
            {
                inspectedObjects.Add(target, null);

                var obj = (BusinessBase)target;
                // Uses the same shortcut as for lists: at the Error threshold a valid object has
                // nothing to add, and its children are not searched.
                if (!obj.IsValid || MinSeverity == RuleSeverity.Warning || MinSeverity == RuleSeverity.Information)
                {
                    foreach (var rule in (Collection<BrokenRule>)obj.BrokenRulesCollection)
                    {
                        // RuleSeverity is ordered Error, Warning, Information, so a MinSeverity of
                        // Warning matches Error and Warning rules but not Information rules.
                        if (rule.Severity <= MinSeverity)
                        {
                            this.Add((BusinessBase)target);
                            // Stops at the first match so the object is added at most once.
                            break;
                        }
                    }

                    // Returns the public and non-public instance fields of the runtime type, but
                    // not private fields declared in base classes.
                    var fields = target.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                    foreach (var fld in fields)
                    {
                        if (typeof(IBusinessObject).IsAssignableFrom(fld.FieldType) ||
                            typeof(IList).IsAssignableFrom(fld.FieldType))
                        {
                            GetBrokenObjects(fld.GetValue(target), ref inspectedObjects);
                        }
                    }

                    // Inspect the values held by the managed properties
                    var bizObj = obj as IBusinessObject;
                    if (bizObj != null)
                    {
                        // Managed property values live in the field manager rather than in fields,
                        // so they are not found by the reflection pass above.
                        foreach (IPropertyInfo item in ((ISyncEditLevel)bizObj).ManagedPropertyTable.Values)
                        {
                            var pm = ((ISyncEditLevel)bizObj).FieldManager;

                            // Only field data that already exists is read.
                            if (pm.FieldExists(item))
                            {
                                Csla.Core.FieldManager.IFieldData fd = pm.GetFieldData(item);
                                if (fd.Value is IBusinessObject || fd.Value is IList)
                                {
                                    GetBrokenObjects(fd.Value, ref inspectedObjects);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
