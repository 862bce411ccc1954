/*
 * Answers permission questions for the current employee, judged against the crib numbers in the
 * MyCribs setting. Each public method first needs an employee: it takes SecurityManager's current
 * employee and, if that is null, loads one by ATRLiteManager's current employee id. If both yield
 * null, it logs an error and falls back to a denying or default answer. Exceptions from these
 * lookups and from permission calls go to ATRLiteManager.SetDisconnected instead of propagating. A
 * permission list containing '+' needs every name, otherwise ',' separates names of which any one
 * is enough.
 */
using System;
using System.Collections.Generic;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.BOL
{
    public static class PermissionChecker
    {
        /// <summary>
        /// Returns false when disconnected or when no employee is found, and true for a null or
        /// empty list. Any '+' switches the whole list to '+' splitting, so "A+B,C" gives the items
        /// "A" and "B,C".
        /// </summary>
        public static bool CheckPermissions(string permissionList)
        {
            if (!ATRLiteManager.Connected)
            {
                return false;
            }
            var sm = SecurityManager.Global.CurrentEmployee;
            if (sm == null)
            {
                try
                {
                    // An exception here leaves sm null, so it ends in the error branch below.
                    sm = EMPLOYEE.Get(ATRLiteManager.Global.CurrentEmployee);
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
                if (sm == null)
                {
                    ATRLiteManager.Logger.ErrorFormat("Unable to check permissions: NO EMPLOYEE!", Array.Empty<object>());
                    return false;
                }
            }
            ATRLiteManager.Logger.DebugFormat("Checking permission {1} for Employee: {0}", sm, permissionList);
            if (!string.IsNullOrEmpty(permissionList))
            {
                string[] permissions;
                bool needAll;
                if (permissionList.IndexOf('+') >= 0)
                {
                    permissions = permissionList.Split('+');
                    needAll = true;
                }
                else
                {
                    permissions = permissionList.Split(',');
                    needAll = false;
                }
                // A non-numeric MyCribs entry makes int.Parse throw out of this method, because
                // this loop has no try.
                var cribList = new List<int>();
                foreach (var myCribString in Properties.Settings.Default.MyCribs)
                {
                    cribList.Add(int.Parse(myCribString));
                }
                var flag = false;
                foreach (string item in permissions)
                {
                    try
                    {
                        // Each permission is tested against all cribs in one call, not crib by
                        // crib.
                        flag = sm.HasPermission(item, cribList);
                    }
                    catch (Exception e)
                    {
                        ATRLiteManager.SetDisconnected(e);
                        // A failed call counts as denied. In any-mode the loop still tries the
                        // next item, while in all-mode it stops.
                        flag = false;
                    }
                    // "A,B" with A granted stops at A and returns true. "A+B" with A granted and B
                    // denied continues to B and stops there with false.
                    if (flag)
                    {
                        if (needAll)
                        {
                            continue;
                        }
                        break;
                    }
                    if (needAll)
                    {
                        break;
                    }
                }
                // The result is the flag of the last item examined. Split always returns at least
                // one item, so the loop runs at least once.
                return flag;
            }
            return true;
        }

        /// <summary>
        /// Returns the crib ids from MyCribs for which the list holds, one crib at a time, using
        /// the same '+' and ',' rules. It does not check the connection first. With no employee, or
        /// if any permission call throws, it returns an empty list, discarding cribs already
        /// accepted.
        /// </summary>
        public static List<int> CheckAllCribsPermissions(string permissionList)
        {
            var permittedCribs = new List<int>();
            EMPLOYEE currentEmployee;
            try
            {
                currentEmployee = SecurityManager.Global.CurrentEmployee;
            }
            catch(Exception e)
            {
                ATRLiteManager.SetDisconnected(e);
                currentEmployee = null;
            }
            if(currentEmployee == null)
            {
                try
                {
                    currentEmployee = EMPLOYEE.Get(ATRLiteManager.Global.CurrentEmployee);
                }
                catch(Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
                if(currentEmployee == null)
                {
                    ATRLiteManager.Logger.ErrorFormat("Unable to check permissions: NO EMPLOYEE!", Array.Empty<object>());
                    return permittedCribs;
                }
            }
            // The permission list is re-parsed for every crib, although it does not change between
            // iterations.
            foreach (var myCribString in Properties.Settings.Default.MyCribs)
            {
                var cribList = int.Parse(myCribString);
                ATRLiteManager.Logger.DebugFormat("CheckAllCribsPermissions - Checking permission {1} for Employee: {0} Crib {2}", currentEmployee, permissionList, myCribString);
                if (!string.IsNullOrEmpty(permissionList))
                {
                    string[] permissions;
                    bool needAll;
                    if (permissionList.IndexOf('+') >= 0)
                    {
                        permissions = permissionList.Split('+');
                        needAll = true;
                    }
                    else
                    {
                        permissions = permissionList.Split(',');
                        needAll = false;
                    }
                    var flag = false;
                    foreach (string item in permissions)
                    {
                        try
                        {
                            flag = currentEmployee.HasPermission(item, cribList);
                        }
                        catch(Exception e)
                        {
                            ATRLiteManager.SetDisconnected(e);
                            // After one failure the partial result is dropped, so callers never
                            // see a list built from mixed outcomes.
                            permittedCribs.Clear();
                            return permittedCribs;
                        }
                        if (flag)
                        {
                            if (needAll)
                            {
                                continue;
                            }
                            break;
                        }
                        if (needAll)
                        {
                            break;
                        }
                    }
                    if (flag)
                    {
                        permittedCribs.Add(cribList);
                    }
                }
                else
                {
                    // A null or empty list grants every configured crib.
                    permittedCribs.Add(cribList);
                }
            }
            return permittedCribs;
        }

        /// <summary>
        /// When disconnected, or when no employee can be found or a call throws, the answer is the
        /// opposite of StopLoginOnDisconnect. Only a found employee's own HasVendingAccess result
        /// overrides it.
        /// </summary>
        public static bool HasVendingAccess(int crib)
        {
            if (!ATRLiteManager.Connected)
            {
                return !Properties.Settings.Default.StopLoginOnDisconnect;
            }
            bool hasAccess = !Properties.Settings.Default.StopLoginOnDisconnect;
            try
            {
                EMPLOYEE currentEmployee;
                try
                {
                    currentEmployee = SecurityManager.Global.CurrentEmployee;
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                    currentEmployee = null;
                }
                if (currentEmployee == null)
                {
                    try
                    {
                        currentEmployee = EMPLOYEE.Get(ATRLiteManager.Global.CurrentEmployee);
                    }
                    catch (Exception e)
                    {
                        ATRLiteManager.SetDisconnected(e);
                    }
                    if (currentEmployee == null)
                    {
                        ATRLiteManager.Logger.ErrorFormat("Unable to check permissions: NO EMPLOYEE!", Array.Empty<object>());
                    }
                }
                if (currentEmployee != null)
                {
                    hasAccess = currentEmployee.HasVendingAccess(crib);
                }
            }
            catch(Exception e)
            {
                // Any exception not caught by the inner handlers, including one from
                // HasVendingAccess, keeps the setting-based default.
                ATRLiteManager.SetDisconnected(e);
            }
            return hasAccess;
        }

        /// <summary>
        /// A single name without '+' runs in any-mode, so this is simply that permission's result,
        /// or false when disconnected.
        /// </summary>
        public static bool HasReturnAllAccess()
        {
            return PermissionChecker.CheckPermissions("TouchScreen:Return All Items");
        }
    }
}
