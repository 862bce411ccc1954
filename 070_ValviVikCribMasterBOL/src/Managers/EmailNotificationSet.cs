/*
 * Keeps each employee's request e-mail notification choices, read from the global settings cache,
 * and a per-employee queue of waiting notifications stored with BinaryFormatter in one BinaryImage
 * row. The options give a schedule for routing and for each request or line status. The Add
 * methods stamp each notification with a due time: now, or the next occurrence of the employee's
 * hour for a daily schedule. ExtractPendingNotifications hands out what is due. Update or Save
 * writes the rest back, or deletes the row once the list is empty, so a set should come from Get
 * or LoadFrom to carry its row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// An employee's choices of request e-mail notifications: when to hear that a request was
    /// routed to them, and which request or line status changes to hear of and when. Kept in the
    /// global settings, section "RequestNotification:" + employee ID.
    /// </summary>
    public class EmailNotificationOptions
    {
        public enum NotificationSchedule
        {
            None = 0,
            Immediately = 1,
            Daily = 2,
        }

        public enum NotifyType
        {
            None = 0,
            RequestStatus = 1,
            DetailStatus = 2,
        }

        private readonly string _section;

        private EmailNotificationOptions(string employeeID)
        {
            // Every option of the employee is read under this one section name.
            _section = "RequestNotification:" + employeeID;
        }

        public static EmailNotificationOptions Get(string employeeID)
        {
            return new EmailNotificationOptions(employeeID);
        }

        public NotificationSchedule RouteNotifyOption
        {
            // The default 0 maps to None, so an employee with no stored setting gets no routing
            // notice.
            get { return (NotificationSchedule)GlobalSettingsCache.Get(_section, "RouteNotifyOption", 0); }
        }

        /// <summary>The hour of the day (0-23) a daily notice goes out.</summary>
        public int RouteNotifyHour
        {
            // The default is 8 when nothing is stored; the value is not range-checked here, and
            // DueTime clamps it to 0-23.
            get { return GlobalSettingsCache.Get(_section, "RouteNotifyHour", 8); }
        }

        /// <summary>Whether (and when) a request reaching the status is to be told.</summary>
        public KeyValuePair<NotifyType, NotificationSchedule> GetNotificationType(Request.Status status)
        {
            return Lookup(NotifyType.RequestStatus, "Request." + status);
        }

        /// <summary>Whether (and when) a request line reaching the status is to be told.</summary>
        public KeyValuePair<NotifyType, NotificationSchedule> GetNotificationType(RequestDetail.Status status)
        {
            return Lookup(NotifyType.DetailStatus, "Detail." + status);
        }

        private KeyValuePair<NotifyType, NotificationSchedule> Lookup(NotifyType type, string key)
        {
            // The key is "Request." or "Detail." followed by the status name, and a missing key
            // reads as 0 (None).
            var schedule = (NotificationSchedule)GlobalSettingsCache.Get(_section, key, 0);
            // A None schedule also turns the type into None, so callers can test the key alone; a
            // stored 2 for a request status gives (RequestStatus, Daily).
            return new KeyValuePair<NotifyType, NotificationSchedule>(schedule == NotificationSchedule.None ? NotifyType.None : type, schedule);
        }
    }

    /// <summary>
    /// The request notifications waiting to be mailed to one employee, kept as a BinaryImage row
    /// (type RequestNotificationSet) that the agent picks up and works off.
    /// </summary>
    [Serializable]
    public class EmailNotificationSet
    {
        [Serializable]
        public class Notification
        {
            public int NotifyType { get; set; }
            public int ReqNo { get; set; }
            public string Message { get; set; }
            public DateTime DueTime { get; set; }
        }

        /// <summary>
        /// The row is kept out of the serialized data, so it is not stored inside its own image;
        /// LoadFrom attaches it again after reading.
        /// </summary>
        [NonSerialized]
        private BinaryImage _image;

        private EmailNotificationSet(string employeeID)
        {
            EmployeeID = employeeID;
            NotificationList = new List<Notification>();
        }

        public string EmployeeID { get; private set; }
        public List<Notification> NotificationList { get; private set; }

        /// <summary>The employee's waiting notifications (an empty set when there are none).</summary>
        public static EmailNotificationSet Get(string employeeID)
        {
            // Looks up the employee's row of the notification-set type; with no row, the new empty
            // set has no row until Update creates one.
            BinaryImage bi = WORMapperBusinessBase<BinaryImage>.GetFirst("ImageSourceType = {0} AND EmployeeID = {1}", string.Empty,
                (int)BinaryImage.ImageSourceTypes.RequestNotificationSet, employeeID);
            return bi == null ? new EmailNotificationSet(employeeID) : LoadFrom(bi);
        }

        public static EmailNotificationSet LoadFrom(BinaryImage bi)
        {
            EmailNotificationSet set = null;
            // Null or empty data, data that fails with a SerializationException, or data of
            // another type (the as cast gives null) all fall back to an empty set for the row's
            // employee; other exceptions propagate.
            if (bi.ImageData != null && bi.ImageData.Length > 0)
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(bi.ImageData))
                        set = new BinaryFormatter().Deserialize(ms) as EmailNotificationSet;
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                    set = null;
                }
            }
            if (set == null)
            {
                set = new EmailNotificationSet(bi.EmployeeID);
            }
            // Attaching the row makes Update rewrite or delete this row instead of creating a
            // second one.
            set._image = bi;
            return set;
        }

        private static DateTime DueTime(EmailNotificationOptions.NotificationSchedule schedule, int hour)
        {
            DateTime now = DateTimeHelper.Now;
            // Immediately and None both make the notification due at once.
            if (schedule != EmailNotificationOptions.NotificationSchedule.Daily)
                return now;
            // The hour is clamped to 0-23 and set on today's date. At 14:30, hour 8 gives today
            // 08:00, which has passed, so it moves to tomorrow 08:00; hour 30 clamps to 23 and
            // gives today 23:00.
            DateTime due = now.Date.AddHours(Math.Max(0, Math.Min(23, hour)));
            return due < now ? due.AddDays(1) : due;
        }

        private Notification Add(int type, int reqNo, string message, DateTime due)
        {
            var n = new Notification { NotifyType = type, ReqNo = reqNo, Message = message, DueTime = due };
            NotificationList.Add(n);
            return n;
        }

        public Notification AddRouteNotification(Request request, RequestStatusHistory history, EmailNotificationOptions.NotificationSchedule schedule, int hour)
        {
            // Routing notices carry type 0 and use the hour the caller passes.
            return Add(0, request.ReqNo, string.Format("Request {0} has been routed to you", request.ReqNo), DueTime(schedule, hour));
        }

        public Notification AddStatusNotification(Request request, RequestStatusHistory history, int notifyType, EmailNotificationOptions.NotificationSchedule schedule)
        {
            // Status notices take the daily hour from the employee's stored RouteNotifyHour, read
            // again from the settings on each call.
            return Add(notifyType, request.ReqNo, string.Format("Request {0} is now {1}", request.ReqNo, request.GetStatus()),
                DueTime(schedule, EmailNotificationOptions.Get(EmployeeID).RouteNotifyHour));
        }

        public Notification AddDetailStatusNotification(RequestDetail detail, RequestStatusHistory history, int notifyType, EmailNotificationOptions.NotificationSchedule schedule)
        {
            return Add(notifyType, detail.ReqNo, string.Format("Request {0} line {1} ({2}) is now {3}", detail.ReqNo, detail.ReqDetNo, detail.ReqDetItemNumber, detail.GetStatus()),
                DueTime(schedule, EmailNotificationOptions.Get(EmployeeID).RouteNotifyHour));
        }

        /// <summary>The notifications that are due; with remove set they leave the set.</summary>
        public List<Notification> ExtractPendingNotifications(bool remove)
        {
            DateTime now = DateTimeHelper.Now;
            // The same moment is used for selection and removal, so the removed notifications are
            // exactly the returned ones.
            List<Notification> due = NotificationList.Where(n => n.DueTime <= now).ToList();
            if (remove)
                NotificationList.RemoveAll(n => n.DueTime <= now);
            return due;
        }

        /// <summary>Writes the set in the caller's transaction; an empty set removes its row.</summary>
        public void Update(TransactionContext context)
        {
            if (_image == null)
            {
                // With no row and nothing waiting, nothing is written.
                if (NotificationList.Count == 0)
                    return;
                _image = BinaryImage.Create();
                _image.ImageSourceType = (int)BinaryImage.ImageSourceTypes.RequestNotificationSet;
                _image.EmployeeID = EmployeeID;
                _image.FileName = string.Empty;
                _image.FileExt = string.Empty;
                _image.ImageDescription = "Request notifications";
            }
            // An empty list deletes a stored row; a row never saved is simply dropped, and
            // clearing _image lets a later Update start over.
            if (NotificationList.Count == 0)
            {
                if (!_image.IsNew)
                    _image.Delete(context);
                _image = null;
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // The whole set, employee ID and list, is serialized; the row itself is not part
                // of the data.
                new BinaryFormatter().Serialize(ms, this);
                _image.ImageData = ms.ToArray();
            }
            // DateCreated is stamped again on every write, not only on creation.
            _image.DateCreated = DateTimeHelper.Now;
            _image.Update(context);
        }

        public EmailNotificationSet Save()
        {
            // Save runs Update in a transaction of its own on BinaryImage's database and returns
            // the same instance.
            TransactionContext.ExecuteInTransaction(WORMapperBusinessBase<BinaryImage>.DatabaseKey, new TransactionContext.Action(Update));
            return this;
        }
    }
}
