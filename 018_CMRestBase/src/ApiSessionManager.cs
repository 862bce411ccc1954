/*
 * Keeps one process-wide table of API sessions, keyed by encrypted user tokens and backed by
 * serialized session rows in the binary image table, so a session missing from memory can be
 * rebuilt from the database. A user token is the AES-encrypted text "user:device:app[:tokenType]",
 * and a return token wraps a user token together with a timestamp. Detokenize unpacks either form,
 * and CheckSession uses the result to find or restore the session, check its licensing and set up
 * the request context. InitiateSession creates and stores new sessions, and Logout, Unregister and
 * DeleteIntegrationSession remove them from memory, the database and device routing. A timer
 * started in the constructor drops idle temporary sessions, and the dictionary is read and changed
 * under _sessionLock.
 */
using CMRestBase.Resources;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using ValviVik.CribMaster.BOL;
using static ValviVik.CribMaster.BOL.ContextHelper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using BinaryImageCollection = Csla.WORMapper.WORMapperBusinessListBase<ValviVik.CribMaster.Data.BinaryImage>;

namespace CMRestBase
{
    /// <summary>
    /// Singleton reached only through Global, because the constructor is private.
    /// </summary>
    public class ApiSessionManager
    {
        /// <summary>
        /// Holder for the single instance. The explicit empty static constructor stops the runtime
        /// from initializing the field early, so the manager is built on the first access to
        /// Global.
        /// </summary>
        private class Creator
        {
            static Creator()
            {
            }

            /// <summary>
            /// Built once. Constructor failures are logged rather than thrown, so this can hold an
            /// instance whose Initialized is false.
            /// </summary>
            internal static readonly ApiSessionManager _instance = new ApiSessionManager();
        }

        /// <summary>
        /// Permissons in this string are treated such that the user must have ALL the permissions listed
        /// </summary>
        public const String RequiredPermissions = "Transaction:Issue Items," +
                                                    "Transaction:Stock Adjustments," +
                                                    "Purchasing:Receive Inventory," +
                                                    "Transaction:Return Items," +
                                                    "Purchasing:Create Purchase Orders," +
                                                    "Purchasing:Edit Purchase Orders," +
                                                    "Cycle Counting:Adjust Bins," +
                                                    "Cycle Counting:Count Bins";
        /// <summary>
        /// False when startup initialization threw. Global retries initialization on each access
        /// until a run succeeds.
        /// </summary>
        private bool Initialized { get; set; }
        /// <summary>
        /// Held in a field so the timer stays referenced and keeps firing for the life of the
        /// singleton.
        /// </summary>
        private System.Threading.Timer _clearSessionsTimer;
        /// <summary>
        /// The same key encrypts tokens in InitiateSession and GenerateReturnToken and decrypts
        /// them in Detokenize. If it changes, every token already issued stops decrypting.
        /// </summary>
        private const string TokenKey = "TOKEN_KEY_PLACEHOLDER";
        /// <summary>
        /// Guards _sessions, which is touched both by request threads and by the timer callback on
        /// a thread-pool thread.
        /// </summary>
        private Object _sessionLock = new object();
        /// <summary>
        /// Keyed by user token. A return token is first unwrapped to its user token, so it finds
        /// the same entry.
        /// </summary>
        private Dictionary<string, CMApiSession> _sessions = new Dictionary<string, CMApiSession>();
        private DateTime _lastLicenseCheck = DateTime.MinValue;

        private ApiSessionManager()
        {
            try
            {
                // A due time of 0 runs the first sweep at once, and the period 6 * 60 * 1000 =
                // 360000 ms repeats it every six minutes.
                _clearSessionsTimer = new System.Threading.Timer(ClearSessionsCallback, null, 0, 6 * 60 * 1000);

                //Turn off the default Wx Identity construction
                RegisterDataPortalClient.RequiredPermissions = RequiredPermissions;
                // Together with the permission list above, this means a client must hold every
                // listed permission, while its device ID is not validated.
                RegisterDataPortalClient.ValidateDeviceID = false;

                // If this throws, Initialized stays false and the catch below only logs the
                // message.
                InitializeAPISessionManager();
                Initialized = true;
            }
            catch(Exception ex)
            {
                Initialized = false;
                // Only the message is logged and the exception is swallowed, so the singleton
                // still exists and Global will call InitializeAPISessionManager again.
                StaticLogger<APILogger>.LogError("Failed to initialize APISessionManager:{0}", ex.Message);
            }
        }

        /// <summary>
        /// Forces database initialization and reloads the "Base" custom fields. It sets Initialized
        /// itself, so a successful retry from Global marks the manager as ready.
        /// </summary>
        private void InitializeAPISessionManager()
        {
            GlobalSettings.ForceDatabaseInitialization();
            ContextHelper.CustomFieldManager.ReloadCustomFields("Base");
            Initialized = true;
        }

        public static ApiSessionManager Global
        {
            get
            {
                // Unlike the constructor, this retry is not wrapped in a try, so an initialization
                // failure here propagates to the caller of Global.
                if (!ApiSessionManager.Creator._instance.Initialized)
                {
                    ApiSessionManager.Creator._instance.InitializeAPISessionManager();
                }

                return Creator._instance;
            }
        }

        /// <summary>
        /// Shortens a token for logs to its first six characters plus "***". For example,
        /// "abcdefghij" becomes "abcdef***", while a null, empty or at most six-character token
        /// becomes just "***".
        /// </summary>
        private static string MaskToken(string token)
        {
            if (string.IsNullOrEmpty(token) || token.Length <= 6)
                return "***";
            return token.Substring(0, 6) + "***";
        }

        /// <summary>
        /// Handles two token shapes. If isUserToken is set and there are at least three fields, the
        /// token itself is the user token. Otherwise, including a user token with only two fields,
        /// the first field is taken as an inner encrypted user token and decrypted again.
        /// FormatException and CryptographicException give empty strings for every output.
        /// ArgumentException, from too few fields or an unknown type name, propagates to the
        /// caller.
        /// </summary>
        public static void Detokenize(string token, out string userId, out string deviceId, out string appId, bool isUserToken, out string userToken, out CMApiSession.tokenTypes tokenType)
        {
            // Three-field tokens carry no type, so they keep this default.
            tokenType = CMApiSession.tokenTypes.Temporary;
            try
            {
                // RemoveEmptyEntries drops empty fields, so a token built with an empty device ID
                // ("u::app:Temporary") yields three fields and shifts the later values into the
                // wrong slots.
                string[] decrypted = ((string)XmlDataObject.DecryptStringAES(token, TokenKey)).Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (decrypted.Length >= 2)
                {
                    if (isUserToken && decrypted.Length >= 3)
                    {
                        userId = decrypted[0];
                        deviceId = decrypted[1];
                        appId = decrypted[2];
                        userToken = token;
                        //client token type, old apps may not include the appended token type
                        if(decrypted.Length == 4)
                        {
                            // InitiateSession writes the enum name by formatting the enum, and
                            // Enum.Parse reads it back here. An unrecognized name throws
                            // ArgumentException, which is not caught below.
                            tokenType = (CMApiSession.tokenTypes)Enum.Parse(typeof(CMApiSession.tokenTypes), decrypted[3]);
                        }
                    }
                    else
                    {
                        // Return-token path: the first field is the wrapped user token, and the
                        // timestamp field added by GenerateReturnToken is ignored.
                        userToken = decrypted[0];
                        decrypted = ((string)XmlDataObject.DecryptStringAES(userToken, TokenKey)).Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        // The inner token must itself have user, device and app fields, or the
                        // token is rejected.
                        if (decrypted.Length < 3)
                        {
                            throw new System.ArgumentException(ApiKeywords.invalidToken);
                        }
                        else
                        {
                            userId = decrypted[0];
                            deviceId = decrypted[1];
                            appId = decrypted[2];
                            //client token type, old apps may not include the appended token type
                            if (decrypted.Length == 4)
                            {
                                tokenType = (CMApiSession.tokenTypes)Enum.Parse(typeof(CMApiSession.tokenTypes), decrypted[3]);
                            }
                        }
                    }
                }
                else
                {
                    throw new System.ArgumentException(ApiKeywords.invalidToken);
                }
            }
            catch (FormatException ex)
            {
                // Out parameters must be assigned on every path, so a failed decryption returns
                // empty values instead of throwing. Callers such as Unregister and Logout test
                // these for emptiness.
                StaticLogger<APILogger>.LogErrorException("Format Exception", ex);
                userId = string.Empty;
                deviceId = string.Empty;
                userToken = string.Empty;
                appId = string.Empty;
                tokenType = CMApiSession.tokenTypes.Temporary;
            }
            catch (CryptographicException ex)
            {
                StaticLogger<APILogger>.LogErrorException("Cryptographic Exception", ex);
                userId = string.Empty;
                deviceId = string.Empty;
                userToken = string.Empty;
                appId = string.Empty;
                tokenType = CMApiSession.tokenTypes.Temporary;
            }
        }

        /// <summary>
        /// Returns the live session for a user or return token, or null. It decodes the token,
        /// looks it up in memory or restores it from its database row, applies any device type
        /// given, checks licensing, and on success logs the session's identity into the current
        /// context.
        /// </summary>
        public CMApiSession CheckSession(string token, bool isUserToken, DeviceRouting.DeviceTypes? deviceType = null)
        {
            string user = string.Empty;
            string deviceId = string.Empty;
            string appId = string.Empty;
            string userToken = string.Empty;
            CMApiSession.tokenTypes tokenType = CMApiSession.tokenTypes.Temporary;
            CMApiSession session = null;

            try
            {
                // Exceptions that Detokenize lets through, such as an invalid token or an unknown
                // type name, become a null result.
                Detokenize(token, out user, out deviceId, out appId, isUserToken, out userToken, out tokenType);
            }
            catch (Exception)
            {
                //The Token passed is invalid and we cannot proceed, return null
                return null;
            }
            
            // The cache lookup, the dictionary check and any restore from the database all run
            // under the lock, so two requests cannot add the same token twice.
            lock (_sessionLock)
            {
                // The employee lookup is handed to the cache as a factory, under a key built from
                // the raw token and the user ID.
                EMPLOYEE employee = InMemoryCache.Global.GetOrSet("session-" + token + "-" + user, () =>
                {
                    return
                       EMPLOYEE.GetFirst("ID = {0}", "", user);
                });

                // A user token and any return token built from it decode to the same userToken key
                // here.
                if (_sessions.ContainsKey(userToken))
                {
                    session = _sessions[userToken];
                    if (employee != null)
                    {
                        if (employee.EmployeeAccessLevel.HasValue)
                        {
                            // Copies the employee's current access level into the live session, so
                            // changes to the employee record reach sessions already in memory. A
                            // null level leaves the session's value unchanged.
                            session.Employee.EmployeeAccessLevel = employee.EmployeeAccessLevel;
                        }
                    }
                }
                else
                {
                    StaticLogger<APILogger>.LogDebug(string.Format("[{0}] Checking user:{1} deviceId:{2}", MaskToken(token), user, deviceId));
                    //If the user is not logged in then the first thing we should check for is a
                    //BinaryImage in the database containing the latest session information for the user.
                    if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(deviceId))
                    {
                        // Rows are matched on the employee ID and on FILENAME, which
                        // InitiateSession fills with the device ID.
                        BinaryImageCollection sessions = BinaryImage.GetList("IMAGESOURCETYPE = {0} AND EMPLOYEEID = {1} AND FILENAME = {2}", "",
                            BinaryImage.ImageSourceTypes.ApiSession, user, deviceId);
                        bool foundSession = false;
                        foreach (BinaryImage binaryImage in sessions)
                        {
                            BinaryImageHelper<BinaryImage>.DeserializeBinary<CMApiSession>(binaryImage, out session);
                            
                            // The token type must match too, so the same user and device can have
                            // separate temporary and non-temporary sessions. The first matching
                            // row wins because of the break below.
                            if (session != null && session.TokenType == tokenType)
                            {
                                foundSession = true;

                                //Initiates the color counts for the RangeConstrained portion of the license
                                session.InitiateLicenseManager(deviceId);
                                // The row number comes from the row actually read, so later
                                // deletes target that row.
                                session.BinaryImageNo = binaryImage.BinaryImageNo;
                                if (employee != null)
                                {
                                    if (employee.EmployeeAccessLevel.HasValue)
                                    {
                                        session.Employee.EmployeeAccessLevel = employee.EmployeeAccessLevel;
                                    }
                                }
                                // The identity is rebuilt from the current employee record rather
                                // than taken from the serialized data.
                                session.WxId = WxIdentity.GetUserIdentity(EMPLOYEE.Get(user));
                                // Safe to add: this branch runs only when the key is absent, and
                                // the lock is held.
                                _sessions.Add(userToken, session);
                                break;
                            }
                        }

                        //If we failed to find a session by the above method then we've already
                        //determined that the session is not active, we will return null 
                        //for the current session if we could not find an active one
                        if (!foundSession)
                        {
                            // Resetting is needed because session may still hold the last row
                            // deserialized in the loop, whose token type did not match.
                            session = null;
                        }
                    }
                }

                // When the caller passes a device type, the session takes that type, whether it
                // was found in memory or restored.
                if (session != null && deviceType.HasValue)
                {
                    if (session.DeviceType != (int)deviceType.Value)
                    {
                        session.DeviceType = (int)deviceType.Value;
                    }
                }
            }

            //We will have found the session at this point if it was valid, either recreated or found in memory
            StaticLogger<APILogger>.LogDebug(string.Format("[{0}] Checking Session Licensing ... ", MaskToken(token)));
            // Licensing is checked after the lock is released. A session that fails the check is
            // treated like a missing one.
            if (session != null && session.CheckSessionLicensing())
            {
                // The next steps set the ambient context for this request: the principal, the crib
                // when one is set, the API flag and the access level. Any failure logs the token
                // out and returns null.
                try
                {
                    //log in the user
                    WxPrincipal.Login(session.WxId);
                    if (session.Crib.HasValue)
                    {
                        ContextHelper.CurrentCrib = session.Crib.Value;
                    }
                    ContextHelper.IsAPI = true;

                    //set the user's access level
                    ContextHelper.EmployeeAccessLevel = session.Employee.EmployeeAccessLevel.GetValueOrDefault();
                    
                    // Activity is recorded only once the context has been set up successfully.
                    session.UpdateSessionActivity();
                    StaticLogger<APILogger>.LogDebug(string.Format("[{0}] Session Activity Updated!", MaskToken(token)));

                    return session;
                }
                catch (Exception ex)
                {
                    StaticLogger<APILogger>.LogErrorException("CheckSession Exception",ex);
                    // Logout removes the in-memory entry and deletes the persisted rows for the
                    // user and device, so a failure here drops the session completely.
                    Logout(token);
                    return null;
                }
            }
            else
            {
                StaticLogger<APILogger>.LogDebug(string.Format("[{0}] Session is null ??", MaskToken(token)));
                return null;
            }
        }
        /// <summary>
        /// The token is checked with the Integration device type, which also logs the session into
        /// the context. Then the device routing record, the session's row and its dictionary entry
        /// are removed.
        /// </summary>
        public void DeleteIntegrationSession(string token)
        {
            CMApiSession session = CheckSession(token, false, DeviceRouting.DeviceTypes.Integration);
            if (session != null)
            {
                DeviceRouting.DeleteByKey("RDC:" + session.DeviceId);
                BinaryImage.DeleteByKey(session.BinaryImageNo);
                lock (_sessionLock)
                {
                    _sessions.Remove(session.Token);
                }
            }
        }

        /// <summary>
        /// Expects a return token. Unregisters the matching session's device, drops every in-memory
        /// session on the same device together with its database row, and then deletes the device
        /// routing record.
        /// </summary>
        public void Unregister(string token)
        {
            StaticLogger<APILogger>.LogDebug("Unregister - {0} ", MaskToken(token));
            string userId;
            string deviceId;
            string appId;
            string sessionToken;
            CMApiSession.tokenTypes tokenType = CMApiSession.tokenTypes.Temporary; ;
            Detokenize(token, out userId, out deviceId, out appId, false, out sessionToken, out tokenType);

            if (!String.IsNullOrEmpty(sessionToken))
            {
                lock (_sessionLock)
                {
                if (_sessions != null && _sessions.Count > 0)
                {
                    CMApiSession cs;
                    _sessions.TryGetValue(sessionToken, out cs);
                    if (cs != null)
                    {
                        cs.UnregisterDevice();
                    }
                    // The keys are copied into a list first, because removing entries while
                    // enumerating a Dictionary throws InvalidOperationException.
                    List<string> sessions = _sessions.Where(sk => sk.Value.DeviceId == deviceId).Select(sk => sk.Key).ToList();
                    foreach (var session in sessions)
                    {
                        CMApiSession checkSession = _sessions[session];
                        BinaryImage.DeleteByKey(checkSession.BinaryImageNo);
                        StaticLogger<APILogger>.LogInfo("Deleted Session Binary Image for device - {0} for Crib - {1} by User - {2}", checkSession.DeviceId, checkSession.Crib, userId);
                        _sessions.Remove(session);
                    }
                }
                }

                //remove the device routing record 
                string deviceRoutingKey = string.Format("RDC:{0}", deviceId);
                StaticLogger<APILogger>.LogInfo("Attempt to delete routing record for device - {0} by User - {1}", deviceRoutingKey, userId);
                DeviceRouting.DeleteByKey(deviceRoutingKey);
            }
            else
            {
                // Reached when decryption or decoding failed, because Detokenize then returns an
                // empty session token.
                throw new Exception(ApiKeywords.unableUnregisterInvalidUserToken);
            }
        }

        /// <summary>
        /// Unregisters a device for a crib. Will clean up all sessions for the device, in the current session manager,
        /// the db can still have old/ghost sessions
        /// </summary>
        /// <param name="crib"></param>
        /// <param name="deviceId"></param>
        /// <param name="userId"></param>
        public void Unregister(int? crib, string deviceId, string userId)
        {
            // Matching uses lifted int? equality, so a null crib matches sessions whose Crib is
            // null. Only the first session for this crib and device is unregistered.
            StaticLogger<APILogger>.LogDebug("Unregister Crib - {0} ", crib);
            lock (_sessionLock)
            {
            if (_sessions != null && _sessions.Count > 0)
            {
                CMApiSession cs = null;
                foreach (var s in _sessions)
                {
                    if (s.Value.Crib == crib && (s.Value.DeviceId == deviceId))
                    {
                        cs = s.Value;
                        break;
                    }
                }
                if (cs != null)
                {
                    cs.UnregisterDevice();
                }
                // This selects every vending session in the crib, whatever its device, so other
                // vending devices in the same crib lose their in-memory sessions and rows as well.
                List<string> sessions = _sessions.Where(sk => sk.Value.Crib == crib && sk.Value.DeviceType == (int)DeviceRouting.DeviceTypes.Vending)
                    .Select(sk => sk.Key).ToList();
                foreach (var session in sessions)
                {
                    CMApiSession checkSession = _sessions[session];
                    BinaryImage.DeleteByKey(checkSession.BinaryImageNo);
                    StaticLogger<APILogger>.LogInfo("Deleted Session Binary Image for device - {0} for Crib - {1} by User - {2}", checkSession.DeviceId, checkSession.Crib, userId);
                    _sessions.Remove(session);
                }
            }
            }

            //Remove all ghost/old sessions for device in binary_images
            ClearGhostSessions(BinaryImage.ImageSourceTypes.ApiSession, deviceId);

            //Remove the device routing record
            string deviceRoutingKey = string.Format("RDC:{0}", deviceId);
            StaticLogger<APILogger>.LogInfo("Attempt to delete routing record for device - {0} for crib {1} by User - {2}", deviceRoutingKey, crib, userId);
            // Runs even when no in-memory sessions matched, after the rows for the device have
            // been cleared.
            DeviceRouting.DeleteByKey(deviceRoutingKey);
        }

        /// <summary>
        /// Decodes the token as a return token, drops its in-memory session, and deletes every
        /// persisted row for that user and device, whatever the token type.
        /// </summary>
        public void Logout(string token)
        {
            StaticLogger<APILogger>.LogDebug("Logout - {0} ", MaskToken(token));
            string userId;
            string deviceId;
            string appId;
            string sessionToken;
            CMApiSession.tokenTypes tokenType = CMApiSession.tokenTypes.Temporary;
            Detokenize(token, out userId, out deviceId, out appId, false, out sessionToken, out tokenType);

            lock (_sessionLock)
            {
                // Dictionary.Remove just returns false for an absent key, so an empty token from a
                // failed decode changes nothing.
                _sessions.Remove(sessionToken);
            }

            // The database delete is skipped when the token could not be decoded.
            if (!String.IsNullOrEmpty(userId) && !String.IsNullOrEmpty(deviceId))
            {
                BinaryImage.DeleteAllDirect("IMAGESOURCETYPE = {0} AND EMPLOYEEID = {1} AND FILENAME = {2}",
                    BinaryImage.ImageSourceTypes.ApiSession, userId, deviceId);
            }
        }

        /// <summary>
        /// Wraps a user token with the current local time. Colons and slashes in the time become
        /// dashes, so a time such as "10:15:00" becomes "10-15-00" and stays one field when
        /// Detokenize splits on ':'.
        /// </summary>
        public static string GenerateReturnToken(string userToken)
        {
            return XmlDataObject.EncryptStringAES(string.Format("{0}:{1}",
                                                                    userToken, DateTime.Now.ToString().Replace(':', '-').Replace("/", "-")), TokenKey);
        }

        public CMApiSession InitiateSession(string user, string deviceId, string appId, ContextHelper.ApplicationRoleType appType, string site = null, int? crib = null, DeviceRouting.DeviceTypes deviceType = DeviceRouting.DeviceTypes.Unknown, CMApiSession.tokenTypes tokenType = CMApiSession.tokenTypes.Temporary)
        {

            // Formatting the enum writes its name, which Detokenize parses back as the fourth
            // field.
            string token = XmlDataObject.EncryptStringAES(string.Format("{0}:{1}:{2}:{3}", user, deviceId, appId, tokenType), TokenKey);
            CMApiSession session = null;
            if (!string.IsNullOrEmpty(token))
            {
                // Reuses a session already in memory, or restores it from a matching database row,
                // before creating a new one.
                session = CheckSession(token, true, deviceType);
                if (session == null)
                {
                    // A crib of zero, a negative number or null is stored as null. For example,
                    // crib 0 gives Crib = null. A new session that fails the licensing check is
                    // still returned, but it is neither saved nor added to the dictionary.
                    lock (_sessionLock)
                    {
                        // Just save it if it doesn't exist. It will be recreated when the user calls any method
                        session = new CMApiSession(deviceId, appType, deviceType)
                        {
                            AppId = appId,
                            Crib = (crib > 0) ? crib : null,
                            SiteId = site,
                            UserId = user,
                            Token = token,
                            TokenType = tokenType,
                            WxId = WxIdentity.GetUserIdentity(EMPLOYEE.Get(user))
                        };
                        // The same instant is used for LastActivity and for the row's creation
                        // date.
                        DateTime now = DateTime.Now;
                        session.LastActivity = now;


                        if (session.CheckSessionLicensing())
                        {
                            BinaryImage binaryImage = BinaryImage.Create();
                            binaryImage.EmployeeID = user;
                            // FILENAME holds the device ID. CheckSession, Logout and the
                            // ghost-session cleanup all query by it.
                            binaryImage.FileName = deviceId;
                            binaryImage.DateCreated = now;
                            binaryImage.ImageSourceType = (int)BinaryImage.ImageSourceTypes.ApiSession;
                            BinaryImageHelper<BinaryImage>.SerializeBinary(binaryImage, session);
                            // Save returns the saved object, and its generated number is what
                            // later deletes of this session use.
                            binaryImage = binaryImage.Save();
                            session.BinaryImageNo = binaryImage.BinaryImageNo;

                            _sessions.Add(token, session);
                        }
                    }
                }
            }

            return session;
        }

        /// <summary>
        /// Runs the licensing check without storing anything. It returns true when an existing
        /// session is found, when the token is empty, or when the device type is Server, and
        /// otherwise returns the licensing result of a session built only for the check. A found
        /// session is also logged into the context by CheckSession.
        /// </summary>
        public bool IsLicenceAvailable(string user, string deviceId, string appId, ContextHelper.ApplicationRoleType appType, string site = null, int? crib = null, DeviceRouting.DeviceTypes deviceType = DeviceRouting.DeviceTypes.Unknown, CMApiSession.tokenTypes tokenType = CMApiSession.tokenTypes.Temporary)
        {
            string token = XmlDataObject.EncryptStringAES(string.Format("{0}:{1}:{2}:{3}", user, deviceId, appId, tokenType), TokenKey);
            CMApiSession session = null;
            var licenceAvail = true;
            if (!string.IsNullOrEmpty(token))
            {
                session = CheckSession(token, true);
                if (session == null)
                {
                    // Just save it if it doesn't exist. It will be recreated when the user calls any method
                    session = new CMApiSession(deviceId, appType, deviceType)
                    {
                        AppId = appId,
                        Crib = crib,
                        SiteId = site,
                        UserId = user,
                        Token = token,
                        TokenType = tokenType,
                        WxId = WxIdentity.GetUserIdentity(EMPLOYEE.Get(user))
                    };
                    DateTime now = DateTime.Now;
                    session.LastActivity = now;
                    if (session.DeviceType != (int)DeviceRouting.DeviceTypes.Server)
                    {
                        licenceAvail = session.CheckSessionLicensing();
                    }
                }
            }
            return licenceAvail;
        }

        /// <summary>
        /// Drops temporary sessions idle longer than the configured hours; other token types never
        /// expire here. With the default of 168, a session idle for 169 hours is removed. If the
        /// row delete throws, the Remove is skipped, so the entry stays and is retried on the next
        /// tick.
        /// </summary>
        private void ClearSessionsCallback(object state)
        {
            long expirationHours = GetExpirationInterval();
            DateTime now = DateTime.Now;
            lock (_sessionLock)
            {
                // The keys are copied into a list so entries can be removed while the loop runs.
                List<string> expiredTokens = _sessions.Where(s => (now.Subtract(s.Value.LastActivity).TotalHours > expirationHours)
                    && s.Value.TokenType == CMApiSession.tokenTypes.Temporary).
                    Select(s => s.Key).ToList();
                foreach (string t in expiredTokens)
                {
                    try
                    {
                        BinaryImage.DeleteByKey(_sessions[t].BinaryImageNo);
                        _sessions.Remove(t);
                    }
                    catch (Exception ex)
                    {
                        StaticLogger<APILogger>.LogErrorException("Clear expired Session error", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Removes all known ghost sessions - invalid sessions which linger in the database (binary_images table)
        /// Does not affect active sessions in memory. Should be used to clean up left over records in the database
        /// </summary>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task ClearGhostSessions()
        {
            // Reads every session row and collects the ones to delete: rows with no device routing
            // record, expired temporary rows, older duplicate vending rows, and rows that cannot
            // be deserialized. It then deletes them without touching the in-memory dictionary.
            long expirationHours = GetExpirationInterval();
            BinaryImageCollection allSessions = BinaryImage.GetList($"IMAGESOURCETYPE={(int)BinaryImage.ImageSourceTypes.ApiSession}");
            List<BinarySessionInfo> ghostSesssions = new List<BinarySessionInfo>();

            foreach (var session in allSessions)
            {
                CMApiSession cmApiSession = null;
                try
                {
                    BinaryImageHelper<BinaryImage>.DeserializeBinary(session, out cmApiSession);
                    if (cmApiSession != null)
                    {
                        //ghost session - no active devices. We may have a vending device that needs it's session cleaned up even when user id does not exist
                        if (DeviceRouting.Get($"RDC:{cmApiSession.DeviceId}") == null)
                        {
                            // Checked first, so a row without a routing record is removed whatever
                            // its type or age.
                            ghostSesssions.Add(new BinarySessionInfo(cmApiSession, session.BinaryImageNo, "Device Routing record is missing"));
                            continue;
                        }

                        //non licensed session expiration
                        if (cmApiSession.TokenType == CMApiSession.tokenTypes.Temporary)
                        {
                            // A temporary row that has not expired is kept and skips the vending
                            // duplicate check.
                            if (DateTime.Now.Subtract(cmApiSession.LastActivity).TotalHours > expirationHours)
                            {
                                ghostSesssions.Add(new BinarySessionInfo(cmApiSession, session.BinaryImageNo, "Mobile Token is expired"));
                            }
                            continue;
                        }

                        // check for duplicated vending sessions
                        if (cmApiSession.DeviceType == (int)DeviceRouting.DeviceTypes.Vending)
                        {
                            // The group is every row for the same device ID, including the current
                            // row, so a count above one means there are duplicates.
                            var deviceSessions = allSessions.Where(x => x.FileName == cmApiSession.DeviceId).ToList();
                            if (deviceSessions != null && deviceSessions.Count > 1)
                            {
                                foreach (var devSession in deviceSessions)
                                {
                                    CMApiSession checkSession;
                                    BinaryImageHelper<BinaryImage>.DeserializeBinary(devSession, out checkSession);
                                    if (checkSession != null)
                                    {
                                        //Ignore mobile users
                                        if (checkSession.TokenType == CMApiSession.tokenTypes.Temporary)
                                            continue;

                                        // The current row is marked only if another non-temporary
                                        // row for the device is strictly newer. With rows of
                                        // activity t1 < t2, only the t1 row is deleted. Equal
                                        // times mark neither row.
                                        if (checkSession.LastActivity > cmApiSession.LastActivity)
                                        {
                                            ghostSesssions.Add(new BinarySessionInfo(cmApiSession, session.BinaryImageNo, $"Duplicate Vending records"));
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        ghostSesssions.Add(new BinarySessionInfo(cmApiSession, session.BinaryImageNo, "Unable to deserialize session"));
                                    }
                                }
                                // The vending check ends here, and any row not marked by the steps
                                // above is kept.
                                continue; //move onto the next session in allSessions
                            }
                        }
                    }
                    else
                    {
                        StaticLogger<APILogger>.LogError("Deserialization Error for BinaryImage #{0}", session.BinaryImageNo);
                        // A row that deserializes to null is still scheduled for deletion by its
                        // row number.
                        ghostSesssions.Add(new BinarySessionInfo(cmApiSession, session.BinaryImageNo, "Deserialization Error"));
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one row is logged and the scan goes on with the next row.
                    StaticLogger<APILogger>.LogErrorException("Undentify ghost Session records error", ex);                    
                }
            }

            // A single try covers the whole delete loop, so one failure logs the error and stops
            // the remaining deletions.
            try
            {
                //Delete binary_images records
                foreach (BinarySessionInfo session in ghostSesssions)
                {
                    // Each row is fetched again by number, so rows already gone are skipped.
                    BinaryImage binaryImage = BinaryImage.GetFirst("BinaryImageNo = {0}", "", session.BinaryImageNo);
                    if (binaryImage != null)
                    {
                        // Delete only marks the object, and the following Save commits the
                        // removal.
                        binaryImage.Delete();
                        binaryImage.Save();
                        StaticLogger<APILogger>.LogInfo("Deleted Session Binary Image for device - {0}, crib {1} session last activity {2}. Reason - {3}",
                            session.DeviceId, session.Crib, session.LastActivity, session.Reason);
                    }
                }
            }
            catch (Exception ex)
            {
                StaticLogger<APILogger>.LogErrorException("Clear ghost Session records error", ex);
            }
        }

        /// <summary>
        /// Removes ghost sessions - invalid sessions which linger in the database (binary_images table)
        /// Does not affect active sessions in memory. Should be used to clean up left over records in the database
        /// </summary>
        /// <param name="imageSourceType"></param>
        /// <param name="deviceId"></param>
        private void ClearGhostSessions(BinaryImage.ImageSourceTypes imageSourceType, string deviceId)
        {
            // Deletes every row of the given type for the device, for any user. Errors are logged
            // and not rethrown, so Unregister still goes on to remove the routing record.
            try
            {
                int? rcount = BinaryImage.DeleteAllDirect("IMAGESOURCETYPE = {0} AND FILENAME = {1}",
                    imageSourceType, deviceId);
                if (rcount != null)
                {
                    // The count is logged only when rows were actually deleted.
                    if (rcount > 0)
                    {
                        StaticLogger<APILogger>.LogInfo("Clear {0} ghost session(s) for device - {1} ",
                                    rcount, deviceId);
                    }
                }
            }
            catch (Exception ex)
            {
                StaticLogger<APILogger>.LogErrorException($"Clear ghost Session records error for device ID {deviceId}",ex);
            }
        }


        /// <summary>
        /// Reads TokenExpirationInterval in hours. A missing setting converts to 0 and, like any
        /// zero or negative value, falls back to 168 hours (seven days). A non-numeric value throws
        /// FormatException.
        /// </summary>
        public static long GetExpirationInterval()
        {
            long expirationHours = Convert.ToInt64(ConfigurationManager.AppSettings["TokenExpirationInterval"]);
            if (expirationHours <= 0)
            {
                expirationHours = 168;
            }
            return expirationHours;
        }
    }
}
