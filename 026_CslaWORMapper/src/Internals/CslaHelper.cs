/*
 * Helpers for CSLA business objects: finding the nearest ancestor of a given type through the
 * IChild parent chain, bringing a child's undo edit level in line with its parent's, and enforcing
 * validity, with an optional rule recheck, before a ValidationExceptionEx is thrown.
 */
using System;
using Csla.WORMapper.Validation;
using Csla.WORMapper.Util;

namespace Csla.WORMapper.Internals
{
    public static class CslaHelper
    {
        public static object GetAncestor(object current, Type findType)
        {
            object foundObject = null;

            // Only ancestors are tested, never the starting object. The walk stops at an object
            // that is not IChild or has no parent, and null is returned when no ancestor matches.
            while (current is IChild && ((IChild)current).GetParent() != null)
            {

                current = ((IChild)current).GetParent();
                if (findType.IsAssignableFrom(current.GetType()))
                {
                    foundObject = current;
                    break;
                }
            }

            return foundObject;
        }
        public static void ResetChildEditLevel(Csla.Core.IUndoableObject child, int parentEditLevel, bool bindingEdit)
        {
            int localEditLevel = parentEditLevel;
            // Example: parentEditLevel 2 with bindingEdit gives a target of 1, so a child at level
            // 0 gets one CopyState. The loops end only when each call moves EditLevel toward the
            // target.
            if (bindingEdit && localEditLevel > 0)
            {
                //Intentionally skip FieldDataManager since it internally edits with a call to CopyState only
                if (!(child is Csla.Core.FieldManager.FieldDataManager))
                { localEditLevel--; }
            }
            //If child object has more levels of edit, accept them one at a time.
            while (child.EditLevel > localEditLevel)
            {
                child.AcceptChanges(localEditLevel, false);
            }

            while (child.EditLevel < localEditLevel)
            {
                child.CopyState(localEditLevel, false);
            }
        }
        public static void CheckIsValid(Csla.Core.BusinessBase businessObject)
        {
            if (!businessObject.IsValid)
            {
                bool checkedAndValid = false;
                // A recheck is tried only if the object itself is invalid (not merely its
                // children), the AutoRecheckRules context flag is set, and the object implements
                // IRecheckRules. Otherwise an invalid object always throws.
                if (!businessObject.IsSelfValid &&
                    AutoLocalContext<bool>.GetCurrent("AutoRecheckRules") &&
                    businessObject is IRecheckRules)
                {
                    ((IRecheckRules)businessObject).RecheckRules();
                    checkedAndValid = businessObject.IsValid;
                }
                if (!checkedAndValid)
                {
                    throw new Validation.ValidationExceptionEx(businessObject);
                }
            }
        }
    }

}
