/*
 * Asks an external authorization service over HTTP whether an employee may take an item from a
 * crib, and later reports the taken item back to that service. Requests are sent only when the
 * ThirdPartyAuthorization setting equals the name of the CEPA enum member; with any other setting
 * Validate returns true without sending anything and Submit does nothing. Validate sends a GET and
 * then polls a flag set by the response continuation, for up to TIMEOUT milliseconds, before
 * returning the success flag and message that continuation wrote. Submit posts a JSON body and
 * returns at once, and its continuation only logs failures. Error bodies from both calls are read
 * from either a "detail" field or a "fault.faultstring" field.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Text;
using System.Diagnostics;
using ValviVik.CribMaster.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CommonResources;

namespace ValviVik.ATR.BOL
{
    public class ThirdPartyAuthorize
    {
        /// <summary>
        /// 10 * 1000 = 10000 ms, so Validate waits at most about ten seconds for a response before
        /// returning whatever success and errMessage hold at that moment.
        /// </summary>
        private const int TIMEOUT = 10 * 1000; //milli seconds
        
        /// <summary>
        /// Members are matched by their ToString() name against the ThirdPartyAuthorization setting
        /// with an ordinal, case-sensitive Equals. Only CEPA is tested, so "None" or any other text
        /// takes the no-validation path.
        /// </summary>
        public enum ThirdParty
        {
            None,
            CEPA,
        }

        // thread safe singleton
        private class Creator
        {
            //explicit static constructor tells compiler not to make type beforef
            //field initialized
            static Creator() { }

            /// <summary>
            /// Because Creator has a static constructor, this instance is built the first time
            /// Global reads it rather than at an earlier, unspecified point.
            /// </summary>
            internal static readonly ThirdPartyAuthorize _instance = new ThirdPartyAuthorize();
        }

        /// <summary>
        /// The constructor stays public, so instances other than Global can exist. The class holds
        /// no instance fields, so every instance behaves the same.
        /// </summary>
        public ThirdPartyAuthorize() { }

        /// <summary>
        /// A static global instance of the third party authorizer.
        /// </summary>
        public static ThirdPartyAuthorize Global
        {
            get { return Creator._instance; }
        }

        /// <summary>
        /// Validate item for third party authorization request
        /// </summary>
        /// <returns>True if 3rd party authorization request successful or false otherwise with error message</returns>
        public  bool Validate(string employeeid, string itemnumber, int qty, int crib, out string message)
        {
            // The generic "error contacting server" text also serves as a marker. If errMessage
            // still equals it after the wait, no response path replaced it, and the failure goes
            // to the event log below.
            string errMessage = String.Format(ATRMessage.Error_contacting_0_server, Properties.Settings.Default.ThirdPartyAuthorization);
            message = errMessage;
            // The prefix ends in "Error:" so that each error text can be appended directly to it.
            string logMsg = string.Format("Error Getting Third Party Authorization - Emp.: {0} Item:{1} Crib:{2} Url:{3} Error:", employeeid, itemnumber, crib, Properties.Settings.Default.ThirdPartyUrl);
            bool success = false;
            // The continuation or the outer catch clears this flag. The wait loop below polls it
            // to learn that a result is ready.
            bool processing = true;

            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                if (Properties.Settings.Default.ThirdPartyAuthorization.Equals(ThirdParty.CEPA.ToString()))
                {
                    client.DefaultRequestHeaders.Add("apiKey", Properties.Settings.Default.ThirdPartyToken);
                    // Values are inserted as given. For example, employee "1001", item "ABC" and
                    // crib 3 give ?personnelNumber=1001&kindTypeSize=ABC&vendingMachineId=3,
                    // appended after "/buy".
                    string reqParam = String.Format("?personnelNumber={0}&kindTypeSize={1}&vendingMachineId={2}", employeeid, itemnumber, crib);

                    HttpRequestMessage getMsg = new HttpRequestMessage(HttpMethod.Get, Properties.Settings.Default.ThirdPartyUrl + "/buy" + reqParam);
                    ATRLiteManager.Logger.Debug(string.Format("Third Party Authorize Validate: {0} ", getMsg.RequestUri));
                    // SendAsync returns at once. The continuation runs later on a thread-pool
                    // thread and writes success, errMessage and processing, which this method
                    // reads after the wait loop.
                    client.SendAsync(getMsg).ContinueWith(responseTask =>
                    {
                        try
                        {
                            // Only 200 OK counts as authorization. Any other status, including
                            // other 2xx codes, goes to the error branch.
                            success = (responseTask.Result.StatusCode == System.Net.HttpStatusCode.OK);
                            if (success)
                            {
                                errMessage = String.Empty;
                            }
                            else
                            {
                                // The body must parse as a JSON object, otherwise JObject.Parse
                                // throws into the catch below. If neither known field is present,
                                // errMessage keeps the generic text.
                                using (HttpContent content = responseTask.Result.Content)
                                {
                                    string rep = content.ReadAsStringAsync().Result;
                                    JObject results = JObject.Parse(rep);
                                    if (results != null)
                                    {
                                        if (results["detail"] != null)
                                        {
                                            //Bad request response
                                            //{"detail":"Requester not found"}
                                            errMessage = results["detail"].ToString();
                                        }
                                        else if (results["fault"] != null)
                                        {
                                            //authentication exception response
                                            //{"fault":{"faultstring":"Invalid ApiKey","detail":{"errorcode":"oauth.v2.InvalidApiKey"}}}
                                            errMessage = results["fault"]["faultstring"].ToString();
                                        }
                                    }
                                    
                                }
                                ATRLiteManager.Logger.Error(logMsg + errMessage);
                            }

                        }
                        catch (Exception ex)
                        {
                            // A faulted request surfaces here when Result is read, as does a body
                            // that cannot be parsed. Its message replaces the generic text, so
                            // this path is not logged to the event log a second time.
                            success = false;
                            errMessage = ex.Message;
                            processing = false;
                            ATRLiteManager.Logger.Error(logMsg, ex);
                        }
                        // Runs after both the success and the failure paths, which releases the
                        // wait loop.
                        processing = false;
                    });
                }
                else // 3rd party not setup; return successful without validate
                {
                    // Callers must rely on the return value here, because message still holds the
                    // generic text set above.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A failure while building the request, such as a malformed URL, clears
                // processing, so the wait loop ends immediately.
                success = false;
                errMessage = ex.Message;
                processing = false;
                ATRLiteManager.Logger.Error(logMsg, ex);
            }

            //Wait for response with some time limit
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // The loop ends when processing is cleared or 10000 ms have elapsed. After a timeout,
            // success stays false unless the continuation has already set it.
            while (processing && stopwatch.ElapsedMilliseconds < TIMEOUT)
            {
                //wait
            }
            stopwatch.Stop();
            
            // The text is still unchanged after a timeout, and after a non-OK reply that carries
            // neither detail nor fault. Those two cases get the extra event-log entry.
            if (message.Equals(errMessage, StringComparison.OrdinalIgnoreCase) == true)
            {
                EventLogger.Log(logMsg, EventLogTypes.ERROR, "THIRD PARTY GET AUTHORIZATION FAILED", ATRLiteManager.Global.CurrentEmployee);
                ATRLiteManager.Logger.Error(logMsg + errMessage);
            }
            // On success this is the empty string set by the continuation.
            message = errMessage;
            return success;
        }

        /// <summary>
        /// Reports the taken item to the service without waiting for a reply. The method returns
        /// before the response arrives, and failures are only logged, never returned to the caller.
        /// </summary>
        public void Submit(string employeeid, string itemnumber, int qty, int crib)
        {
            string logMsg = string.Format("Error Posting Third Party Authorization - Emp.: {0} Item:{1} Crib:{2} Url:{3} Error:", employeeid, itemnumber, crib, Properties.Settings.Default.ThirdPartyUrl);
            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                if (Properties.Settings.Default.ThirdPartyAuthorization.Equals(ThirdParty.CEPA.ToString()))
                {
                    client.DefaultRequestHeaders.Add("apiKey", Properties.Settings.Default.ThirdPartyToken);
                    HttpRequestMessage postMsg = new HttpRequestMessage(HttpMethod.Post, Properties.Settings.Default.ThirdPartyUrl + "/buy");
                    // Doubled braces produce literal braces. Employee "1001", item "ABC" and crib
                    // 3 give { "personnelNumber":1001, "kindTypeSize":"ABC", "vendingMachineId":3
                    // }, so employeeid must be numeric text for the body to be valid JSON.
                    string postContent = String.Format("{{ \"personnelNumber\":{0}, \"kindTypeSize\":\"{1}\", \"vendingMachineId\":{2} }}", employeeid, itemnumber, crib);
                    postMsg.Content = new StringContent(postContent, Encoding.UTF8, "application/json");
                    
                    ATRLiteManager.Logger.Debug(string.Format("Third Party Authorize Submit: {0} ", postMsg.RequestUri));
                    client.SendAsync(postMsg).ContinueWith(responseTask =>
                    {
                        try
                        {
                            // Non-OK replies are decoded the same way as in Validate. errMessage
                            // starts empty here, so an unrecognized body logs only the prefix.
                            if (responseTask.Result.StatusCode != System.Net.HttpStatusCode.OK)
                            {
                                string errMessage = String.Empty;
                                using (HttpContent content = responseTask.Result.Content)
                                {
                                    string rep = content.ReadAsStringAsync().Result;
                                    JObject results = JObject.Parse(rep);
                                    if (results != null)
                                    {
                                        if (results["detail"]!=null)
                                        {
                                            errMessage = results["detail"].ToString();
                                        }
                                        else if (results["fault"] != null)
                                        {
                                            errMessage = results["fault"]["faultstring"].ToString();
                                        }
                                    }
                                }
                                ATRLiteManager.Logger.Error(logMsg + errMessage);
                                EventLogger.Log(logMsg + errMessage, EventLogTypes.ERROR, "THIRD PARTY POST AUTHORIZATION FAILED", ATRLiteManager.Global.CurrentEmployee);
                            }
                        }
                        catch(Exception ex)
                        {
                            // This catches a faulted send or an unparsable error body inside the
                            // continuation. Nothing is rethrown, because no caller is waiting.
                            ATRLiteManager.Logger.Error(logMsg, ex);
                            EventLogger.Log(logMsg, EventLogTypes.ERROR, "THIRD PARTY POST AUTHORIZATION FAILED", ATRLiteManager.Global.CurrentEmployee);
                        }
                    });
                }
            }
            catch(Exception ex)
            {
                // This catches failures while building the request. As in the continuation, the
                // error is logged and not reported to the caller.
                ATRLiteManager.Logger.Error(logMsg, ex);
                EventLogger.Log(logMsg, EventLogTypes.ERROR, "THIRD PARTY POST AUTHORIZATION FAILED", ATRLiteManager.Global.CurrentEmployee);
            }
        }
    }
}
