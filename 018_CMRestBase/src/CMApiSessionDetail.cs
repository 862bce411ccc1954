/*
 * Presents stored API sessions as display rows. Each row is built from a BinaryImage by
 * deserializing the CMApiSession inside it and copying that session's fields. Save does nothing
 * except for deletion. Deleting removes the image record and the device routing entry in one
 * transaction and logs an event. The list type builds its children from BinaryImage sources and
 * turns SaveItem into a no-op for index -1.
 */
namespace CMRestBase
{
    using Csla.WORMapper;
    using Csla.WORMapper.Util;
    using System;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.Util;
    using ValviVik.CribMaster.BOL.Util;

    #region  APISessionDetail


    [Serializable]
    [PermissionAttribute(PermissionType.Retrieve)]
    [PermissionAttribute(PermissionType.Create)]
    [PermissionAttribute(PermissionType.Edit, "Misc:Security")]
    [PermissionAttribute(PermissionType.Delete, "Misc:Security")]
    public class CMApiSessionDetail : TransactionableObject<CMApiSessionDetail>
    {
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();

            // MarkOld makes the object count as existing, so the IsNew check in
            // DataPortal_DeleteSelf lets deletion proceed.
            MarkOld();
        }

        public override bool IsValid
        {
            get
            {
                // No validation rules apply; the object always reports valid.
                return true;
            }
        }

        #region ISingleObject Members

        public override CMApiSessionDetail Save()
        {
            // Only deletions reach the base Save; any other Save returns this same instance
            // unchanged.
            if (IsDeleted)
                return base.Save();

            return this;
        }

        protected override void DataPortal_DeleteSelf()
        {
            if (!IsNew)
            {
                // Both deletes and the event log entry run inside the "Base" transaction, so they
                // succeed or fail together.
                TransactionContext.ExecuteInTransaction("Base", (context) =>
                {
                    BinaryImage.DeleteByKey(this.BinaryImageNo);

                    // Remove the base.DeviceRouting object that originated the session. 
                    var key = string.Format("RDC:{0}", this.DeviceId);
                    // For device "A1", this removes the routing record keyed "RDC:A1".
                    DeviceRouting.DeleteByKey(key);
                    EventLog.LogAnEvent("Device '{0}' unregistered", EventLogTypes.Update, "Unregister", key, this.DeviceId);
                });
            }
        }
        #endregion ISingleObject Members

        internal static CMApiSessionDetail Create(CMApiSession session)
        {
            CMApiSessionDetail obj = new CMApiSessionDetail()
            {
                DeviceId = session.DeviceId,
                AppId = session.AppId,
                SiteId = session.SiteId,
                Crib = session.Crib,
                UserId = session.UserId,
                TokenType = session.TokenType,
                DeviceType = (byte)session.DeviceType,
                LastActivity = session.LastActivity,
                BinaryImageNo = session.BinaryImageNo
            };

            // Marked old so that a later Delete followed by Save goes down the delete path.
            obj.MarkOld();

            return obj;
        }

        internal static CMApiSessionDetail Create(BinaryImage bi)
        {
            Create();

            CMApiSession session = new CMApiSession();

            // The out parameter replaces the instance created above, and the result can be null.
            BinaryImageHelper<BinaryImage>.DeserializeBinary<CMApiSession>(bi, out session);

            if (session != null)
            {
                // When the stored session carries image number 0, it takes the number of the
                // source record, so a later delete targets the right image.
                if (session.BinaryImageNo == 0)
                    session.BinaryImageNo = bi.BinaryImageNo;

                return Create(session);
            }
            // Returns null when nothing could be deserialized from the image.
            return null;
        }

        #region properties
        [DisplayColumn("Device ID", 0)]
        public string DeviceId { get; private set; }

        [DisplayColumn("App ID", 1)]
        public string AppId { get; private set; }

        [DisplayColumn("Site ID", 2)]
        public string SiteId { get; private set; }

        [DisplayColumn("Crib", 3)]
        public int? Crib { get; private set; }

        [DisplayColumn("User ID", 4)]
        public string UserId { get; private set; }

        [DisplayColumn("Token Type", 6)]
        public CMApiSession.tokenTypes TokenType { get; private set; }

        [DisplayColumn("Device Type", 7)]
        public byte? DeviceType { get; private set; }

        [DisplayColumn("Last Activity", 8)]
        public DateTime LastActivity { get; private set; }

        [DisplayColumn("BinaryImageNo", 9)]
        public int BinaryImageNo { get; private set; }
    #endregion
    }

    [Serializable]
    public class CMApiSessionDetailList : TransactionalObjectEditableRootList<CMApiSessionDetailList, CMApiSessionDetail, BinaryImage>
    {
        #region implement TransactionableCollectionObject

        public override CMApiSessionDetail CreateChild(BinaryImage source)
        {
            // One detail per BinaryImage row; the result is null when that row holds no session.
            return CMApiSessionDetail.Create(source);
        }

        public override CMApiSessionDetail SaveItem(int index)
        {
            // We don't want to save anything in here. 
            if (index == -1)
                return null;
            else
                return base.SaveItem(index);
        }
        #endregion
    }
    #endregion
}
