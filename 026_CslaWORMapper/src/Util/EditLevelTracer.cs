/*
 * Recursively walks a list of editable business objects, reading each list's EditLevel through
 * reflection, including non-public members, and descends into every item one depth deeper.
 */
using System.Collections;
using System.Reflection;
using ValviVik.CribMaster.Util;

namespace Csla.WORMapper.Util
{
    public static class EditLevelTracer
    {
        public static void ShowEditLevels(object o)
        {
            ShowEditLevels(0, o);
        }

        private static void ShowEditLevels(int nLevel, object o)
        {
            if (o is IList)
            {
                var itemType = Utilities.GetChildItemType(o.GetType());
                // Only lists whose child item type implements IEditableBusinessObject are read.
                // Any other object, including a single item, ends the recursion there.
                if (itemType != null && typeof(Core.IEditableBusinessObject).IsAssignableFrom(itemType))
                {
                    var l = (IList)o;
                    ReflectHelper.GetPropertyValue(o, "EditLevel",
                        BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (var m in l)
                    {
                        ShowEditLevels(nLevel + 1, m);
                    }
                }
            }
        }
    }
}
