using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.Security
{
    /// <summary>
    /// This class is used by the server code to gain access to the extended permissions handling
    /// through a factory method that can put a different implementation, say in the robot, and therefore also gain access
    /// to the same code
    /// 
    /// Say you have a transaction ISSUE and the user has permission ISSUE, then on the server just call SecurityMgr.CurrentUserHasAccessTo("ISSUE");
    /// Say you have a transaction CONSOLE and the user has permission for PICK on another crib, then you call SecurityMgr.CurrentUserHasAccessTo("PICK", otherCribNo);
    /// </summary>
    public class SecurityMgrProxy : ICurrentUserPermissions
    {
        /// <summary>
        /// Every instance member forwards to this static, so it must be assigned before any
        /// permission call or those calls throw NullReferenceException.
        /// </summary>
        public static ICurrentUserPermissions SecurityMgr
        {
            get { return _securityMgr; }
            set { _securityMgr = value; }
        }
        private static ICurrentUserPermissions _securityMgr;

        #region CurrentUserHasAccessTo
        public bool CurrentUserHasAccessTo(string name)
        {
            return _securityMgr.CurrentUserHasAccessTo(name);
        }
        public bool CurrentUserHasAccessTo(String name, Int32 nCrib)
        {
            return _securityMgr.CurrentUserHasAccessTo(name, nCrib);
        }
        public bool CurrentUserHasAccessToCrib(String CribOrCribBin)
        {
            return _securityMgr.CurrentUserHasAccessToCrib(CribOrCribBin);
        }
        public bool CurrentUserHasAccessToCrib(Int32 Crib)
        {
            return _securityMgr.CurrentUserHasAccessToCrib(Crib);
        }
        #endregion

        #region CurrentEmployee
        public EMPLOYEE CurrentEmployee
        {
            get { return _securityMgr.CurrentEmployee; }
        }
		
        #endregion

        #region UserHasPermission
        public bool UserHasPermission(string employeeId, string permission)
        {
            return _securityMgr.UserHasPermission(employeeId, permission);
        }
        public bool UserHasPermission(string employeeId, string permission, Int32 nCrib)
        {
            return _securityMgr.UserHasPermission(employeeId, permission, nCrib);
        }
        #endregion

        #region AppendCribAccessFilterEx
        public void AppendCribAccessFilterEx(ref string strFilter, string pFieldName, params string[] PrivilegeList)
        {
            _securityMgr.AppendCribAccessFilterEx(ref strFilter, pFieldName, PrivilegeList);
        }
        public void AppendCribAccessFilterEx(SQLFilterBuilder strFilter, string pFieldName, params string[] PrivilegeList)
        {
            _securityMgr.AppendCribAccessFilterEx(strFilter, pFieldName, PrivilegeList);
        }
        #endregion

        public bool IsInteractive
        {
            get { return _securityMgr.IsInteractive; }
        }

        #region VerifyObjectPermission (static methods for looking at custom attributes)
        /// <summary>
        /// The crib comes from the entity when it implements ICribContext, otherwise from the
        /// current crib; a null entity always yields false.
        /// </summary>
        public static bool HasObjectPermission(object entity, PermissionType type)
        {
            int nCrib;
            if (entity is ICribContext)
                nCrib = ((ICribContext)entity).GetCrib();
            else
                nCrib = Crib.CurrentCribNo;

            if (entity == null)
                return false;

            return HasObjectPermission(entity.GetType(), type, nCrib);
        }

        public static bool HasObjectPermission(Type entityType, PermissionType type)
        {
            return HasObjectPermission(entityType, type, Crib.CurrentCribNo);
        }

        /// <summary>
        /// Read-only view types are denied for any request other than Read; types without
        /// PermissionAttribute, or with no SecurityMgr set, are allowed.
        /// </summary>
        public static bool HasObjectPermission(Type entityType, PermissionType type, int nCrib)
        {
            bool hasAccess = true;

            if (type != PermissionType.Read && IsView(entityType))
                return false;

            if (SecurityMgr != null && entityType != null)
            {
                object[] attributes = entityType.GetCustomAttributes(typeof(PermissionAttribute), false);

                if (attributes.Length > 0)
                {
                    // A Modify request falls back to Read, so a type with Read but no Modify
                    // permission still passes a Modify check.
                    hasAccess = HasObjectPermission(attributes, type, nCrib);

                    // If there is no modify then check for read
                    if (!hasAccess && type == PermissionType.Modify)
                        hasAccess = HasObjectPermission(attributes, PermissionType.Read, nCrib);
                }
            }

            return hasAccess;
        }

        /// <summary>
        /// Only the first attribute matching the requested type counts: null Permissions denies, an
        /// empty string allows, anything else is checked against the crib. No matching attribute
        /// means allowed.
        /// </summary>
        private static bool HasObjectPermission(object[] attributes, PermissionType type, int nCrib)
        {
            bool hasAccess = false;
            bool hasPermissionCheck = false;

            foreach (PermissionAttribute att in attributes)
            {
                if (att.PermissionType == type)
                {
                    hasPermissionCheck = true;

                    if (att.Permissions == null)
                    {
                        hasAccess = false;
                        break;
                    }
                    else if (att.Permissions == string.Empty)
                    {
                        hasAccess = true;
                        break;
                    }
                    hasAccess = SecurityMgr.CurrentUserHasAccessTo(att.Permissions, nCrib);
                    break;
                }
            }
            if (!hasPermissionCheck) return true;
            return hasAccess;
        }

        /// <summary>
        /// A view is a type derived from RetrieveBase but not from PersistBase, so it can be
        /// fetched but not saved.
        /// </summary>
        private static bool IsView(Type entityType)
        {
            return TypeHelper.IsSubclassOfRawGeneric(typeof(RetrieveBase<>), entityType) &&
                !TypeHelper.IsSubclassOfRawGeneric(typeof(PersistBase<>), entityType);
        }
		#endregion

        public void VerifyTransactionPermission(TRANS pTrans)
        {
            _securityMgr.VerifyTransactionPermission(pTrans);
        }
    }
}
