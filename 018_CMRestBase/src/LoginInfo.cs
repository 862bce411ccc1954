/*
 * Authenticates employees for the REST API and returns a LoginInfo that describes the session: the
 * user's names, site and crib, a return token and a set of permission flags. Most entry points
 * load the EMPLOYEE, wrap it in a WxCredential with the supplied password and check it. They then
 * look up or register a device routing entry and open a session through ApiSessionManager. SetCrib
 * and SetSite write the chosen crib and site into that session before a LoginInfo is built from
 * it, and GetPermissionInfo evaluates the PermissionInfo keys against either one crib or every
 * crib of a site. Failures surface as exceptions carrying localized resource text, mostly
 * LoginException.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;
using Newtonsoft.Json.Linq;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;
using CMRestBase.Results;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Localization;

namespace CMRestBase
{
	/// <summary>
	/// Serializable result of a login or of a crib or site change; the DataMember names below are
	/// the field names clients receive.
	/// </summary>
	[DataContract]
	public class LoginInfo
	{
		public LoginInfo()
		{

		}

		/// <summary>
		/// Reloads the employee from the session's UserId, so names and permissions come from the
		/// stored record, and copies the session's current site and crib.
		/// </summary>
		internal LoginInfo(CMApiSession session) : this(EMPLOYEE.Get(session.UserId), session.SiteId, session.Crib)
		{
		}

		/// <summary>
		/// When emp is null nothing is assigned, so every property, Permissions included, keeps its
		/// default of null or zero.
		/// </summary>
		internal LoginInfo(EMPLOYEE emp, string siteId, int? crib)
		{
			if (emp != null)
			{
				UserId = emp.Id;
				UserFirstName = emp.FirstName;
				UserLastName = emp.LastName;
				Crib = crib;
				SiteId = siteId;
				// A null crib makes the permissions reflect the whole site rather than one crib.
				Permissions = GetPermissionInfo(emp, crib, siteId);
			}
		}

		/// <summary>
		/// Returns a PermissionInfo whose fourteen flags each come from one call of userPermFor
		/// with the matching key constant.
		/// </summary>
		public static PermissionInfo GetPermissionInfo(EMPLOYEE emp, int? crib, string siteId)
		{
			Func<string, bool> userPermFor = perm =>
			{
				// With no crib, the crib numbers whose SITEID equals siteId are queried again on
				// every call and passed as a list; a site with cribs 1 and 2 passes [1, 2]. With a
				// crib, only that crib number is passed.
				if (crib.HasValue == false)
					return SecurityManager.Global.UserHasPermissions(emp, perm, new List<int>(ValviVik.CribMaster.Data.Crib.GetReadOnlyList("SITEID = {0}", "CRIB", siteId).Select(c => (int)c.CribMember)));
				else
					return SecurityManager.Global.UserHasPermissions(emp, perm, crib.Value);
			};

			// AdjustPermissions holds two comma-joined keys and is passed to the check as one
			// string.
			PermissionInfo p = new PermissionInfo
			{
				AdjustBins = userPermFor(PermissionInfo.AdjustPermissions),
				CreateOrders = userPermFor(PermissionInfo.CreatePoPermissions),
				CycleCount = userPermFor(PermissionInfo.CountPermissions),
				EditOrders = userPermFor(PermissionInfo.EditOrdersPermissions),
				Issue = userPermFor(PermissionInfo.IssuePermissions),
				BulkIssue = userPermFor(PermissionInfo.BulkIssuePermissions),
				Receive = userPermFor(PermissionInfo.ReceivePermissions),
				Return = userPermFor(PermissionInfo.ReturnPermissions),
				ReturnAll = userPermFor(PermissionInfo.ReturnAllPermissions),
				CompleteTransfers = userPermFor(PermissionInfo.CompleteTransferPermissions),
				InitiateTransfers = userPermFor(PermissionInfo.InitTransferPermissions),
				EditCribbins = userPermFor(PermissionInfo.EditCribbinsPermission),
				ATROptions = userPermFor(PermissionInfo.ATROptionsPermissions),
				EmployeePerm = userPermFor(PermissionInfo.EmployeePermissions)
			};
			return p;
		}
        /// <summary>
        /// This function authenticates the user, then creates device(if it isn't existed), then assigns crib and license to it,  and then logs user in.
        /// It returns credential and crib.
        /// </summary>
        public static LoginInfo RegisterMachine(string userId, string password, string deviceId, string siteId, string appId, int crib)
        {
            EMPLOYEE emp = EMPLOYEE.Get(userId);
            if (emp != null)
            {

                Boolean isDeviceCreated = false;
                // The credential is created with the second argument false and then given the
                // supplied password; IsLegal below decides whether the pair is accepted.
                WxCredential cred = WxCredential.Create(emp, false);
                cred.Passwd = password;
                // Registration is fixed to the vending device type and the MWXVending role,
                // whereas Login chooses these from applicationrole.
                DeviceRouting.DeviceTypes devType = DeviceRouting.DeviceTypes.Vending;
                ContextHelper.ApplicationRoleType appRole = ContextHelper.ApplicationRoleType.MWXVending;
                // Set before any check so that resource strings read afterwards, exception
                // messages included, follow the employee's locale.
                if (string.IsNullOrEmpty(emp.DefaultLocale) == false)
                {
                    MultiLanguageHelper.SetUICulture(emp.DefaultLocale);
                }
                
                // When IsLegal is false the first broken rule's description is reported, or
                // badRequest when there are none.
                if (cred.IsLegal)
                {
                    Crib cri = ValviVik.CribMaster.Data.Crib.Get(crib);
                    // Rejects an unknown crib number before any device routing is read or written.
                    if (ValviVik.CribMaster.Data.Crib.Exists(crib) == false)
                        throw new Exception(Resources.ApiKeywords.invalidCribNumber);

                    // Routing entries are keyed by "RDC:" plus the device ID as passed, without
                    // upper-casing, while the licence and session calls use the upper-cased ID.
                    DeviceRouting deviceRouting = DeviceRouting.Get("RDC:" + deviceId);
                    // A null DeviceInactive counts as inactive through GetValueOrDefault(true), so
                    // only an entry explicitly marked active is re-pointed here.
                    if (deviceRouting != null
                        && deviceRouting.DeviceInactive.GetValueOrDefault(true) == false /*Device is not inactive i.e. it is active.*/)
                    {
                        // An active device is re-registered in place: its comment records who
                        // registered it and when, and its crib is moved to the requested one.
                        deviceRouting.Comments = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_REGISTEREDBY_0_ON_1_,
                                        userId, DateTimeHelper.Now);


                        deviceRouting.DeviceCrib = crib; // map crib to new cribid in device routing.
                        deviceRouting = deviceRouting.Save();
                        StaticLogger<APILogger>.LogInfo("Crib {0} has been modified for device {1}. ", crib, deviceId);
                        isDeviceCreated = true;
                    }

                    // Block re-registering this device if it is inactive.
                    if (deviceRouting != null && deviceRouting.DeviceInactive.GetValueOrDefault(true))
                    {
                        throw new LoginException(Resources.ApiKeywords.deviceBlockedCannotRegister);
                    }

                    //If device route doesn't exists already.
                    if (deviceRouting == null)
                    {
                        // A new device is refused when the crib already has any routing entry
                        // whose DeviceType is not 1; the message names the first such device.
                        WORMapperReadOnlyListBase<DeviceRouting> list = DeviceRouting.GetReadOnlyList("DeviceCrib={0} and DeviceType<>1", "DeviceCrib", crib); //Non mobile device types.
                        if (list != null && list.Count > 0)
                        {
                            throw new LoginException(string.Format(Resources.ApiKeywords.unableRegisterDevice_0_Crib_1_Device_2_Registered, deviceId, crib, list[0].DeviceID));
                        }
                        else if (ApiSessionManager.Global.IsLicenceAvailable(emp.Id, deviceId.ToUpper(), appId, appRole,
                                                                            siteId,
                                                                            crib, devType, CMApiSession.tokenTypes.Registered))
                        {
                            // Reached only after IsLicenceAvailable confirms a licence for this
                            // employee, device, app, role, site and crib with a Registered token;
                            // the device is registered as Vending under the name "CMVend".
                            XmlDataObject.RegisterDevice(deviceId, cred.UserID, cred.Passwd, "CMVend", crib, (x => x.DeviceType = (byte)DeviceRouting.DeviceTypes.Vending));
                            isDeviceCreated = true;
                        }
                        else
                        {
                            throw new LoginException(Resources.ApiKeywords.deviceNotRegisteredLicenseAvailable);
                        }
                    }
                    // Set both for an active existing device and for a freshly registered one.
                    if (isDeviceCreated)
                    {
                        // Any failure while opening the session or building the result deletes the
                        // routing entry loaded at the start, if there was one, and rethrows.
                        try
                        {
                            // Session OBJECT
                            CMApiSession session = ApiSessionManager.Global.InitiateSession(
                                emp.Id,
                                deviceId.ToUpper(), appId, appRole, siteId,
                                crib, devType, CMApiSession.tokenTypes.Registered);

                            // The employee is replaced by the credential's employee before the
                            // fallback LoginInfo and the language code are read from it.
                            emp = cred.Employee;

                            // LOGIN INFO OBJECT
                            LoginInfo info = SetCrib(session, crib);

                            // Default SiteId Logic
                            if (info == null && !string.IsNullOrEmpty(siteId) && SiteProfile.Exists(siteId))
                                info = SetSite(session, siteId);
                            else if (info == null)
                                info = new LoginInfo(emp, emp.EmployeeSiteID, null);

                            // The token sent to the client is GenerateReturnToken applied to the
                            // session token, not the raw session token.
                            info.Token = ApiSessionManager.GenerateReturnToken(session.Token);
                            info.LanguageCode = emp.DefaultLocale;
                            return info;
                        }
                        catch (Exception ex)
                        {
                            if (deviceRouting != null)
                            {
                                deviceRouting.Delete();
                                deviceRouting.Save();
                            }
                            throw ex;
                        }
                    }
                    else
                    {
                        if (deviceRouting != null)
                        {
                            deviceRouting.Delete();
                            deviceRouting.Save();
                        }
                        throw new LoginException(Resources.ApiKeywords.deviceNotRegistered);
                    }
                }
                else
                    throw new LoginException((cred.BrokenRulesCollection == null || cred.BrokenRulesCollection.Count == 0) ? Resources.ApiKeywords.badRequest : cred.BrokenRulesCollection[0].Description);
            }
            else
                throw new LoginException(Resources.
                    ApiKeywords.invalidEmployeeIDorPassword);
        }

		/// <summary>
		/// Checks the employee and password the same way registration does, then requires
		/// ATROptions evaluated with no crib, that is across every crib of the employee's own site.
		/// Returns true after unregistering; every failure throws instead of returning false.
		/// </summary>
		public static bool UnRegisterMachine(string userId, string password, string deviceId, string siteId, string appId,
																int crib)
		{
			EMPLOYEE emp = EMPLOYEE.Get(userId);
			if (emp != null)
			{
				WxCredential cred = WxCredential.Create(emp, false);
				cred.Passwd = password;
				if (string.IsNullOrEmpty(emp.DefaultLocale) == false)
				{
					MultiLanguageHelper.SetUICulture(emp.DefaultLocale);
				}
				if (cred.IsLegal)
				{
					// Despite its name this variable holds a LoginInfo, read only for its
					// Permissions.
					var session = new LoginInfo(emp, emp.EmployeeSiteID, null);
					if (session.Permissions.ATROptions)
					{
						ApiSessionManager.Global.Unregister(crib, deviceId, userId);
						return true;
					}
					else
						throw new LoginException(string.Format(Resources.ApiKeywords.unableUnregisterDevice_0_Employee_1_ATROptions, deviceId, userId));
				}
				else
					throw new LoginException((cred.BrokenRulesCollection == null || cred.BrokenRulesCollection.Count == 0) ? Resources.ApiKeywords.badRequest : cred.BrokenRulesCollection[0].Description);
			}
			else
				throw new LoginException(Resources.
					ApiKeywords.invalidEmployeeIDorPassword);
		}



		/// <summary>
		/// Fetches the signed-in user from the Graph directory endpoint for tenantId using the
		/// caller's access token, then logs the matching employee in through Login. It succeeds
		/// only when the returned objectId equals uniqueId ignoring case and MatchesGraphIdentity
		/// accepts userId.
		/// </summary>
		public async static Task<LoginInfo> AzureLoginAsync(string userId, string tenantId, string uniqueId,
										string accessToken, string deviceId, string appId,
										string siteId = null, int? crib = null, int applicationrole = 0)
		{
			string clientId = ConfigurationManager.AppSettings["AzureAD:ClientId"];
			string aadInstance = ConfigurationManager.AppSettings["AzureAD:Tenant"];
			string authority = String.Format(ConfigurationManager.AppSettings["AzureAD:Authority"] == null ? "https://login.microsoftonline.com/{0}" : ConfigurationManager.AppSettings["AzureAD:Authority"],
																	aadInstance);
			// The RedirectUrl setting must be present, since the Uri constructor throws on a null
			// string.
			Uri returnUri = new Uri(ConfigurationManager.AppSettings["AzureAD:RedirectUrl"]);
			string graphResourceUri = "https://graph.windows.net";
			string graphApiVersion = "1.5";
			JObject graphUser = null;

			try
			{
				// Builds the request URL: a tenantId of "t1" yields the graph base followed by
				// "/t1/me?api-version=1.5"; the invariant culture keeps the formatting independent
				// of the UI culture.
				string userInfoRequest = String.Format(CultureInfo.InvariantCulture, "{0}/{1}/me?api-version={2}", graphResourceUri, tenantId, graphApiVersion);
				HttpClient http = new HttpClient();
				HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, userInfoRequest);
				// The caller's access token is forwarded unchanged as a bearer token.
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
				var response = await http.SendAsync(request);
				String content = await response.Content.ReadAsStringAsync();
				graphUser = JObject.Parse(content);

				// A Graph error body carries odata.error.message.value, which becomes the
				// exception message.
				if (graphUser["odata.error"] != null)
				{
					throw new Exception(graphUser["odata.error"]["message"]["value"].ToString());
				}

				if ((graphUser["objectId"] != null) && (uniqueId.Equals(graphUser["objectId"].ToString(), StringComparison.OrdinalIgnoreCase))
					&& MatchesGraphIdentity(graphUser, userId))
				{
					// Tries WindowsUserName first and falls back to EmployeeEMailAddress, both
					// matched against userId; if neither finds an employee the call fails with
					// employee_0_notFound.
					var emp = EMPLOYEE.GetFirst("WindowsUserName={0}", string.Empty, userId);
					if (emp == null)
					{
						emp = EMPLOYEE.GetFirst("EmployeeEMailAddress={0}", string.Empty, userId);
					}
					if (emp == null)
					{
						throw new Exception(string.Format(Resources.ApiKeywords.employee_0_notFound, userId));
					}

					// Passes the employee's stored password together with authEmp. That makes
					// Login create the credential with the second argument true and register
					// devices with the last flag set.
					return Login(emp.Id, emp.Password, deviceId, siteId, appId, crib, applicationrole, authEmp: emp);
				}
				else
				{
					throw new Exception(Resources.ApiKeywords.couldNotAuthenticateWithAzureAD);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		private static bool MatchesGraphIdentity(JObject graphUser, string userId)
		{
			if (string.IsNullOrEmpty(userId))
				return false;
			foreach (string key in new[] { "userPrincipalName", "mail" })
			{
				JToken value = graphUser[key];
				if (value != null && value.Type == JTokenType.String
					&& userId.Equals(value.ToString(), StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Main device login: verifies credentials, resolves or registers the device, picks a crib
		/// when none is given, opens a Temporary session and returns LoginInfo with permissions and
		/// token.
		/// </summary>
		public static LoginInfo Login(string userId, string password, string deviceId, string siteId, string appId,
																int? crib = null, int applicationrole = 0, EMPLOYEE authEmp = null)
		{
			// The employee is always loaded by userId; authEmp only changes how the credential is
			// created.
			EMPLOYEE emp = EMPLOYEE.Get(userId);
			if (emp != null)
			{
				WxCredential cred = null;
				if (authEmp != null)
				{
					cred = WxCredential.Create(authEmp, true);
				}
				else
				{
					cred = WxCredential.Create(emp, false);
					
				}

				if (string.IsNullOrEmpty(emp.DefaultLocale) == false)
				{
					MultiLanguageHelper.SetUICulture(emp.DefaultLocale);
				}
				cred.Passwd = password;
				ContextHelper.ApplicationRoleType appRole;
				DeviceRouting.DeviceTypes devType;
				// Maps applicationrole to a role and device type: 5 is a scanner, 1 is vending,
				// and 2 or any other value is a radio device, so 0 and 7 both give MWXDevice with
				// MWXRadio.
				switch (applicationrole)
				{
					case 5:
						appRole = ContextHelper.ApplicationRoleType.CMScanner;
						devType = DeviceRouting.DeviceTypes.CmScanner;
						break;
					case 1:
						appRole = ContextHelper.ApplicationRoleType.MWXVending;
						devType = DeviceRouting.DeviceTypes.Vending;
						break;
					case 2:
						appRole = ContextHelper.ApplicationRoleType.MWXDevice;
						devType = DeviceRouting.DeviceTypes.MWXRadio;
						break;
					default:
						appRole = ContextHelper.ApplicationRoleType.MWXDevice;
						devType = DeviceRouting.DeviceTypes.MWXRadio;
						break;
				}
				cred.ApplicationRole = appRole;
				// An expired password always fails. Otherwise the credential must be legal, except
				// that a scanner also passes when ValidPassword is true.
				if (!cred.ExpiredPassword && (cred.IsLegal || (devType == DeviceRouting.DeviceTypes.CmScanner && cred.ValidPassword)))
				{
					bool isDeviceIdMatched = false;
					// Only an entry whose DeviceInactive is explicitly false counts as matched; an
					// inactive or null-flag entry leaves isDeviceIdMatched false, and the login
					// ends with deviceNotRegistered.
					DeviceRouting deviceRouting = DeviceRouting.Get("RDC:" + deviceId);
					if (deviceRouting != null)
					{
						if (deviceRouting.DeviceInactive.GetValueOrDefault(true) == false /*Device is not inactive i.e. it is active.*/)
						{
							isDeviceIdMatched = true;
						}
					}
					if (deviceRouting == null)
					{
						// Unknown radio devices are registered automatically only while licences
						// remain; 10 mobile service licences and 10 registered radios leave 0,
						// which throws.
						if (devType == DeviceRouting.DeviceTypes.MWXRadio)
						{
							int serviceLicenseCount = CMLicenseManager.GetMobileServiceLicenseCount();
							int registeredDevicecount = DeviceRouting.GetRegisteredDeviceCount(DeviceRouting.DeviceTypes.MWXRadio);
							int serviceLicenseAvailable = serviceLicenseCount - registeredDevicecount;
							if (serviceLicenseAvailable > 0)
							{
								// Assigns a static property on RegisterDataPortalClient before
								// registering; the value lists comma-joined permission keys.
								RegisterDataPortalClient.RequiredPermissions = "Transaction:Issue Items,Transaction:Stock Adjustments,Purchasing:Receive Inventory,Transaction:Return Items,Purchasing:Create Purchase Orders,Purchasing:Edit Purchase Orders,Cycle Counting:Adjust Bins,Cycle Counting:Count Bins";
								XmlDataObject.RegisterDevice(deviceId, cred.UserID, cred.Passwd, "CMRadio", crib.GetValueOrDefault(), x => x.DeviceType = (byte)DeviceRouting.DeviceTypes.MWXRadio, authEmp != null);
								isDeviceIdMatched = true;
							}
							else
							{
								throw new LoginException(Resources.ApiKeywords.deviceNotRegisteredLicenseAvailable);
							}
						}
						else if (devType == DeviceRouting.DeviceTypes.CmScanner)
						{
							// Scanners are registered without a licence count. A vending device
							// without a routing entry is not registered here and fails below.
							XmlDataObject.RegisterDevice(deviceId, cred.UserID, cred.Passwd, "CMRadio", crib.GetValueOrDefault(), x => x.DeviceType = (byte)DeviceRouting.DeviceTypes.CmScanner, authEmp != null);
							isDeviceIdMatched = true;
						}

					}
					if (isDeviceIdMatched)
					{
						// With crib null or 0 a crib is picked: first the first crib
						// SiteFilterManager lists for the employee's site, otherwise the first
						// crib in the employee's crib list whose CribAccessOption is above 0. If
						// neither exists, crib keeps the value passed in.
						if (crib.GetValueOrDefault(0) == 0)
						{
							int? chosenCrib = null;
							var result = SiteFilterManager.GetList(typeof(Crib), emp.EmployeeSiteID);
							if (result != null && result.Count > 0)
							{
								chosenCrib = (result[0] as Crib).CribMember;
							}
							else
							{
								var employeeCrib = emp.EmployeeCribList.FirstOrDefault(q => q.CribAccessOption > 0);
								if (employeeCrib != null)
								{
									chosenCrib = employeeCrib.Crib;
								}
							}
							if (chosenCrib.HasValue)
							{
								crib = chosenCrib.Value;
							}
						}
						// Logins open Temporary sessions, whereas RegisterMachine opens Registered
						// ones.
						CMApiSession session =
					   ApiSessionManager.Global.InitiateSession(emp.Id, deviceId.ToUpper(), appId, appRole, siteId,
															   crib, devType, CMApiSession.tokenTypes.Temporary);
						emp = cred.Employee;
						LoginInfo info;
						// Chooses the result in order: a crib that Exists accepts, then a siteId
						// that SiteProfile knows, then the employee's own site with no crib.
						if (crib.HasValue && ValviVik.CribMaster.Data.Crib.Exists(crib))
						{
							info = SetCrib(session, crib.Value);
							//Check CribPermissions for both Issue and Return 
							//and ensures that atleast issue OR return was granted to user else throw exception
							if (devType == DeviceRouting.DeviceTypes.CmScanner
								&& GlobalSettingsCache.Get<bool>("Options", "ATRTransSecurity", false))
							{
								if (!info.Permissions.Issue && !info.Permissions.Return)
								{
									throw new LoginException(Resources.ApiKeywords.pleaseSeeAdministratorForAccessBeforeSigningOn);
								}
							}
						}
						else if (!string.IsNullOrEmpty(siteId) && SiteProfile.Exists(siteId))
						{
							info = SetSite(session, siteId);
						}
						else
						{
							info = new LoginInfo(emp, emp.EmployeeSiteID, null);
						}
						info.Token = ApiSessionManager.GenerateReturnToken(session.Token);
						info.LanguageCode = emp.DefaultLocale;
						return info;
					}
					throw new LoginException(Resources.ApiKeywords.deviceNotRegistered);

				}
				else
				{
					throw new LoginException((cred.BrokenRulesCollection == null || cred.BrokenRulesCollection.Count == 0) ? "Bad Request" : cred.BrokenRulesCollection[0].Description);
				}
			}
			else
				throw new LoginException(Resources.
					ApiKeywords.invalidEmployeeIDorPassword);
		}

        /// <summary>
        /// Logs in an integration client that supplies no device of its own: every successful call
        /// registers a new device under a fresh GUID and opens a Temporary session for it. The
        /// response carries the return token, an expiry time and the GUID as sessionid.
        /// </summary>
        public static IntegrationLogin IntegrationLogin(string userId, string password, int? crib = null, string siteId=null)
        {
            IntegrationLogin response = new IntegrationLogin();
            bool loginSuccessful = false;
            EMPLOYEE emp = EMPLOYEE.Get(userId);
            WxCredential cred = null;
            if (emp != null)
            {
                cred = WxCredential.Create(emp, false);
                if (string.IsNullOrEmpty(emp.DefaultLocale) == false)
                {
                    MultiLanguageHelper.SetUICulture(emp.DefaultLocale);
                }
                cred.Passwd = password;
                cred.ApplicationRole = ContextHelper.ApplicationRoleType.CMIntegration;
                DeviceRouting.DeviceTypes devType = DeviceRouting.DeviceTypes.CmIntegration;

                if (!cred.ExpiredPassword && cred.IsLegal)
                {
                    loginSuccessful = true;
                    var deviceId = Guid.NewGuid().ToString();
                    XmlDataObject.RegisterDevice(deviceId, cred.UserID, cred.Passwd, "Integration", crib.GetValueOrDefault(), x => x.DeviceType = (byte)DeviceRouting.DeviceTypes.CmIntegration, false);
                    // Session OBJECT
                    CMApiSession session = ApiSessionManager.Global.InitiateSession(
                        emp.Id,
                        deviceId.ToUpper(), "Integration", ContextHelper.ApplicationRoleType.CMIntegration, siteId,
                        crib, devType, CMApiSession.tokenTypes.Temporary);

                    // return token and expirationdate
                    response.token = ApiSessionManager.GenerateReturnToken(session.Token);
                    // The expiry is local time plus GetExpirationInterval hours; an interval of 8
                    // at 09:00 gives 17:00.
                    response.expirationdate = DateTime.Now.AddHours(ApiSessionManager.GetExpirationInterval());
                    response.sessionid = deviceId;                    
                }
            }

            // An unknown employee leaves cred null and reports invalidEmployeeIDorPassword; a
            // rejected credential reports its first broken rule when it has one.
            if (!loginSuccessful)
            {
                throw new LoginException((cred != null && cred.BrokenRulesCollection.Any()) ? cred.BrokenRulesCollection.First().Description : Resources.ApiKeywords.invalidEmployeeIDorPassword);
            }
            return response;
        }



        /// <summary>
        /// Moves the session, in place, to siteId and to the first crib found for that site, or to
        /// no crib when the site has none. The result reloads the employee from the updated
        /// session. An unknown site throws ArgumentException.
        /// </summary>
        public static LoginInfo SetSite(CMApiSession session, string siteId)
		{
			if (SiteProfile.Get(siteId) != null)
			{
				session.SiteId = siteId;
				Crib crib = ValviVik.CribMaster.Data.Crib.GetFirst("SITEID = {0}", "CRIB", siteId);
				session.Crib = crib == null ? (int?)null : crib.CribMember;

				return new LoginInfo(session);
			}
			else
				throw new ArgumentException(Resources.ApiKeywords.invalidSiteId);
		}

		/// <summary>
		/// Moves the session to crib and to the site that crib belongs to, then builds a LoginInfo
		/// with permissions for that crib alone. The crib and the employee come through
		/// InMemoryCache under keys built from the session's string form, the crib number and the
		/// user ID, so repeated calls with equal keys reuse the cached objects.
		/// </summary>
		public static LoginInfo SetCrib(CMApiSession session, int crib)
		{
			Crib checkCrib = InMemoryCache.Global.GetOrSet(string.Format("SetCrib-{0}-{1}", session, crib), () => ValviVik.CribMaster.Data.Crib.Get(crib));
			if (checkCrib != null)
			{
				session.Crib = crib;
				session.SiteId = checkCrib.GetSiteID();

				return new LoginInfo(
					InMemoryCache.Global.GetOrSet(string.Format("SetCrib-{0}-emp-{1}", session, session.UserId), () => EMPLOYEE.Get(session.UserId))
				, session.SiteId, crib);
			}
			else
				throw new ArgumentException(Resources.ApiKeywords.invalidCrib);
		}

		[DataMember(Name = "siteid")]
		public string SiteId { get; set; }

		[DataMember(Name = "crib")]
		public int? Crib { get; set; }

		/// <summary>
		/// Set by the login methods after construction, never by the constructors.
		/// </summary>
		[DataMember(Name = "token")]
		public string Token { get; set; }

		[DataMember(Name = "userid")]
		public string UserId { get; set; }

		[DataMember(Name = "userfirstname")]
		public string UserFirstName { get; set; }

		[DataMember(Name = "userlastname")]
		public string UserLastName { get; set; }

		/// <summary>
		/// Stays null when the instance was built with a null employee.
		/// </summary>
		[DataMember(Name = "permissions")]
		public PermissionInfo Permissions { get; set; }

		/// <summary>
		/// Filled from the employee's DefaultLocale by the login methods.
		/// </summary>
		[DataMember(Name = "language")]
		public string LanguageCode { get; set; }

		[DataMember(Name = "applicationrole")]
		public int ApplicationRole { get; set; }

	}

	/// <summary>
	/// Flags that tell clients what the user may do; GetPermissionInfo fills each flag from the key
	/// constant with the same meaning.
	/// </summary>
	[DataContract]
	public class PermissionInfo
	{
		//Permission keys:
		internal const string IssuePermissions = "Transaction:Issue Items";
		internal const string BulkIssuePermissions = "Transaction:Bulk Issue";
		internal const string ReturnPermissions = "Transaction:Return Items";
		internal const string ReturnAllPermissions = "TouchScreen:Return All Items";
		internal const string ReceivePermissions = "Purchasing:Receive Inventory";
		internal const string EditOrdersPermissions = "Purchasing:Edit Purchase Orders";
		internal const string CreatePoPermissions = "Purchasing:Create Purchase Orders";
		/// <summary>
		/// Two keys joined by a comma, passed as a single string for the AdjustBins flag.
		/// </summary>
		internal const string AdjustPermissions = "Transaction:Stock Adjustments,Cycle Counting:Adjust Bins";
		internal const string EmployeePermissions = "Employee:View Employee";
		internal const string CountPermissions = "Cycle Counting:Count Bins";
		internal const string CompleteTransferPermissions = "Transfers:Complete Transfers";
		internal const string InitTransferPermissions = "Transfers:Transfer Items";
		internal const string ATROptionsPermissions = "Misc:ATR Options";
		internal const string EditCribbinsPermission = "Crib/Bin:Edit Crib/Bin";

		[DataMember(Name = "issue")]
		public bool Issue { get; set; }

		[DataMember(Name = "bulkissue")]
		public bool BulkIssue { get; set; }

		[DataMember(Name = "return")]
		public bool Return { get; set; }

		[DataMember(Name = "returnall")]
		public bool ReturnAll { get; set; }

		[DataMember(Name = "receive")]
		public bool Receive { get; set; }

		[DataMember(Name = "editorders")]
		public bool EditOrders { get; set; }

		[DataMember(Name = "createorders")]
		public bool CreateOrders { get; set; }

		[DataMember(Name = "adjustbins")]
		public bool AdjustBins { get; set; }

		[DataMember(Name = "employeepermissions")]
		public bool EmployeePerm { get; set; }

		[DataMember(Name = "cyclecount")]
		public bool CycleCount { get; set; }

		[DataMember(Name = "completetransfers")]
		public bool CompleteTransfers { get; set; }

		[DataMember(Name = "initiatetransfers")]
		public bool InitiateTransfers { get; set; }

		[DataMember(Name = "atroptions")]
		public bool ATROptions { get; set; }

		[DataMember(Name = "editcribbins")]
		public bool EditCribbins { get; set; }
	}

	/// <summary>
	/// Raised for rejected logins, registrations and unregistrations; its message is the reason
	/// shown to the user.
	/// </summary>
	public class LoginException : Exception
	{
		public LoginException(string message) : base(message)
		{

		}
	}
}
