/*
 * Declares the permission checks callers make, with no behaviour of its own: access to a named
 * item, optionally for an int crib; access to a crib given as a string or an int; permission
 * checks for an employee id; two filter-appending methods, one taking a string by ref and one a
 * SQLFilterBuilder, each with a params privilege list; the current EMPLOYEE; an IsInteractive
 * flag; and a check taking a TRANS.
 */
using System;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Security
{
    /// <summary>
    /// The current user's rights, answered by the security manager that the program installs in
    /// SecurityMgrProxy.SecurityMgr.
    /// </summary>
    public interface ICurrentUserPermissions
    {
        bool CurrentUserHasAccessTo(string name);
        bool CurrentUserHasAccessTo(string name, int nCrib);
        bool CurrentUserHasAccessToCrib(string CribOrCribBin);
        bool CurrentUserHasAccessToCrib(int Crib);
        EMPLOYEE CurrentEmployee { get; }
        bool UserHasPermission(string employeeId, string permission);
        bool UserHasPermission(string employeeId, string permission, int nCrib);
        void AppendCribAccessFilterEx(ref string strFilter, string pFieldName, params string[] PrivilegeList);
        void AppendCribAccessFilterEx(SQLFilterBuilder strFilter, string pFieldName, params string[] PrivilegeList);
        bool IsInteractive { get; }
        void VerifyTransactionPermission(TRANS pTrans);
    }
}
