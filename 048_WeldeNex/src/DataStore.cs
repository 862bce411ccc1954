/*
 * Fetches this gateway's configuration from a remote HTTP service and keeps its list of readers in
 * memory. Refresh makes two POSTs in order: the first exchanges a device-auth payload for a device
 * token, and the second sends that token as a header to the gateway init service. From the second
 * reply it writes the MQTT publish topics into Settings.Default and keeps the reader array.
 * DeviceIds and GetReaderSetting look readers up by IP address in that array. The token and topics
 * it stores are read later by Messaging, so Refresh has to succeed before messages are sent.
 */
using WeldeNex.Models;
using WeldeNex.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace WeldeNex
{
    /// <summary>
    /// Initializes the configuration at runtime
    /// </summary>
    public class DataStore
    {
        /// <summary>
        /// Built once in the constructor, so later changes to the URL or system key in settings do
        /// not reach Refresh.
        /// </summary>
        private string _deviceAuthUrl;
        /// <summary>
        /// Replaced on each successful Refresh. The constructor rethrows any Refresh failure, so a
        /// constructed instance has completed one Refresh.
        /// </summary>
        private GatewayConfigResponse.Results.ReaderSettings[] _readerSettings;

        public DataStore()
        {
            _deviceAuthUrl = $"{Settings.Default.DorlaViaUrl}/api/v/2/devices/{Settings.Default.SystemKey}/auth";
            try
            {
                Refresh();
            }
            catch (Exception ex)
            {
                // Any failure is written to the console, logged as fatal, then rethrown, so the
                // constructor fails.
                Console.WriteLine(ex.Message);
                LPRManagement.LPRManager.Logger.Fatal($"FATAL EXCEPTION", ex);
                throw ex;
            }
        }
        public void Refresh()
        {
            // Retrieve the device auth token for the gateway
            var deviceAuthPayload = JsonConvert.SerializeObject(new DeviceAuth());

            // Authorize ourselves with DorlaVia and retrieve configuration settings
            var webRequest = WebRequest.CreateHttp(_deviceAuthUrl);
            webRequest.Method = "POST";
            var bytes = Encoding.UTF8.GetBytes(deviceAuthPayload);
            using (Stream stream = webRequest.GetRequestStream())
            {
                webRequest.ContentType = "application/json";
                stream.Write(bytes, 0, bytes.Length);
            }
            var response = webRequest.GetResponse();

            // The buffer is sized from Content-Length, or the stream is read to its end when the
            // length is unknown. The loop stops early if the stream ends, leaving trailing zero bytes.
            var data = new byte[Math.Max(response.ContentLength, 0)];
            using (Stream responseStream = response.GetResponseStream())
            {
                int offset = 0, read;
                while (offset < data.Length && (read = responseStream.Read(data, offset, data.Length - offset)) > 0)
                    offset += read;
                // Example: with no Content-Length (ContentLength -1), data starts empty, the loop
                // does not run, and CopyTo reads the whole body. With Content-Length 512, the loop
                // fills the 512-byte buffer and this branch is skipped.
                if (response.ContentLength < 0)
                    using (var buffer = new MemoryStream()) { responseStream.CopyTo(buffer); data = buffer.ToArray(); }
            }

            var authResponse = JsonConvert.DeserializeObject<AuthResponse>(Encoding.UTF8.GetString(data));
            // Messaging.Connect later passes this token as the MQTT username.
            Settings.Default.AuthToken = authResponse.DeviceToken;

            // This second request is a different endpoint, named by GatewayInitServiceName, and is
            // authorised by the token header below rather than by the auth payload.
            webRequest = WebRequest.CreateHttp($"{Settings.Default.DorlaViaUrl}/api/v/1/code/{Settings.Default.SystemKey}/{Settings.Default.GatewayInitServiceName}");
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json";
            webRequest.Headers.Add("DorlaVia-UserToken", authResponse.DeviceToken);
            webRequest.Headers.Add("Accept-Charset", "UTF-8");

            var gatewayConfigRequest = new GatewayConfigRequest() { Environment = "Dev" };
            var configPayload = JsonConvert.SerializeObject(gatewayConfigRequest);
            bytes = Encoding.UTF8.GetBytes(configPayload);
            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }

            response = webRequest.GetResponse() as HttpWebResponse;
            // The same length-or-read-to-end logic as the auth reply applies here.
            data = new byte[Math.Max(response.ContentLength, 0)];

            using (Stream responseStream = response.GetResponseStream())
            {
                int offset = 0, read;
                while (offset < data.Length && (read = responseStream.Read(data, offset, data.Length - offset)) > 0)
                    offset += read;
                if (response.ContentLength < 0)
                    using (var buffer = new MemoryStream()) { responseStream.CopyTo(buffer); data = buffer.ToArray(); }
            }
            var gatewayConfigResponse = JsonConvert.DeserializeObject<GatewayConfigResponse>(Encoding.UTF8.GetString(data));
            // A null result or success == false stops Refresh before any settings or reader data
            // are overwritten.
            if (gatewayConfigResponse == null || !gatewayConfigResponse.success)
                throw new Exception("Unable to query DorlaVia server for device settings");

            // Messaging builds its data and monitor topics from these two values.
            Settings.Default.MQTTPubDataTopic = gatewayConfigResponse.results.MQTTPubDataTopic;
            Settings.Default.MQTTPubMonitorTopic = gatewayConfigResponse.results.MQTTPubMonitorTopic;
            _readerSettings = gatewayConfigResponse.results.Devices;
        }

        public IEnumerable<string> DeviceIds
        {
            get
            {
                // Select captures the array that is current when the getter runs. An enumerable
                // taken before a later Refresh keeps reading the old readers.
                return _readerSettings.Select(r => r.IpAddress);
            }
        }

        public GatewayConfigResponse.Results.ReaderSettings GetReaderSetting(string readerId)
        {
            // Uses ordinal, case-sensitive equality. It returns null when no reader matches and
            // the first one when several share an address.
            return _readerSettings.Where(r => string.Equals(r.IpAddress, readerId)).FirstOrDefault();
        }
    }
}
