/*
 * Wraps the CMLock REST service and a per-process record of alerts. Each public read builds a path
 * under the endpoint. Get fetches it with a new WebClient that carries the API key, then
 * deserializes the JSON body, and the caller turns a null body into an empty list or null.
 * NotificationRecord keeps a static, lock-guarded map from alert key to expiry time, so repeated
 * checks in one process can skip a key until its time passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace ValviVik.CribMaster.BOL.CMLockAPI
{
    /// <summary>
    /// Client of the CMLock REST service (options CMLockEndpoint and CMLockAPIKey): the locks, the
    /// e-mail of a lock's user and a lock's latest activities, newest first. JSON over HTTP GET,
    /// the key sent in the "x-api-key" header.
    /// </summary>
    public class BoxLockAPIClient
    {
        public enum ActivityType
        {
            CommandSent = 0,
            Success = 1,
            Failed = 2,
            MaybeFailed = 3,
        }

        public class BoxLock
        {
            public int id { get; set; }
            public string name { get; set; }
            public string externalId { get; set; }
            public int user_id { get; set; }
            public int batteryLevel { get; set; }
            public int batteryCharging { get; set; }
            public int disconnectedNotificationState { get; set; }
            public DateTime updatedAt { get; set; }
        }

        public class BoxLockActivity
        {
            public int id { get; set; }
            public int activityType { get; set; }
            public DateTime createdAt { get; set; }
        }

        public class BoxLockUser
        {
            public int id { get; set; }
            public string email { get; set; }
        }

        private readonly string _apiKey;
        private readonly string _endPoint;

        public BoxLockAPIClient(string apiKey, string endPoint)
        {
            _apiKey = apiKey;
            // Trimming the trailing slash keeps a single separator when Get joins endpoint and
            // path: "host/api/" and "boxlocks" give "host/api/boxlocks".
            _endPoint = endPoint.TrimEnd('/');
        }

        private T Get<T>(string path)
        {
            using (var client = new WebClient())
            {
                client.Headers["x-api-key"] = _apiKey;
                client.Headers[HttpRequestHeader.Accept] = "application/json";
                // DownloadString throws WebException on an HTTP error, and that exception reaches
                // the caller unhandled.
                string json = client.DownloadString(_endPoint + "/" + path);
                return new JavaScriptSerializer().Deserialize<T>(json);
            }
        }

        public List<BoxLock> GetBoxLocks()
        {
            // A JSON body of null deserializes to null, so callers get an empty list instead.
            return Get<List<BoxLock>>("boxlocks") ?? new List<BoxLock>();
        }

        public string getEmail(int userId)
        {
            var user = Get<BoxLockUser>("users/" + userId);
            return user == null ? null : user.email;
        }

        public List<BoxLockActivity> GetBoxLockActivitiesByActivityTypes(string boxLockId, int[] activityTypes)
        {
            // The lock id is URL-escaped, and types {1, 2} become "?types=1,2".
            var list = Get<List<BoxLockActivity>>("boxlocks/" + Uri.EscapeDataString(boxLockId) + "/activities?types=" + string.Join(",", activityTypes))
                ?? new List<BoxLockActivity>();
            // The result is filtered by type again and sorted newest first here, whatever the
            // service returned for the query.
            return list.Where(a => activityTypes.Contains(a.activityType)).OrderByDescending(a => a.createdAt).ToList();
        }
    }

    /// <summary>
    /// Alerts already sent by this process: a key counts as notified until the time given when it was set.
    /// </summary>
    public static class NotificationRecord
    {
        private static readonly Dictionary<string, DateTime> _notified = new Dictionary<string, DateTime>();

        public static bool IsNotified(string key)
        {
            lock (_notified)
            {
                DateTime until;
                // A key is not notified if it is unknown or its time has passed by the local
                // clock. Expired entries stay in the map until a later set overwrites them.
                return _notified.TryGetValue(key, out until) && DateTime.Now < until;
            }
        }

        public static void SetNotified(string key, DateTime until)
        {
            lock (_notified)
                _notified[key] = until;
        }
    }
}
