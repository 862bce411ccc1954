/*
 * Periodically takes snapshots from network cameras configured per crib and stores them as images
 * in the local database. StartImageCapture starts one System.Threading.Timer per crib listed in
 * MyCribs, and each tick fetches an image from that crib's camera URL. After each save, device
 * images beyond ImageStorageLimit are purged. A 15-second watchdog timer is restarted on every
 * start; when it fires, it restarts itself if an employee is logged in and otherwise stops all
 * capture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Timers;
using Csla.WORMapper;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using System.Drawing.Imaging;
using System.Drawing;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;

namespace ValviVik.ATR.BOL
{
    public class CameraManager
    {
        #region Singleton Member Class
        /// <summary>
        /// The instance is built when Creator is first touched through Global; the nested class
        /// keeps construction out of CameraManager's own static initialisation.
        /// </summary>
        private class Creator
        {
            internal static readonly CameraManager _instance = new CameraManager();

            static Creator(){}
            private Creator(){}
        }
        #endregion

        #region Private Members
        
        /// <summary>
        /// The watchdog interval is 15000 ms, or 15 seconds; it fires on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer recTimeout = new System.Timers.Timer(15000);
        #endregion

        #region Private Constructor
        private CameraManager()
        {
            recTimeout.Elapsed += new ElapsedEventHandler(recTimeout_Elapsed);
        }
        #endregion

        #region Global Singleton
        
        public static CameraManager Global { get { return Creator._instance; }}
        #endregion

        #region Private Methods
        private void recTimeout_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A logged-in employee keeps capture running for another 15 seconds.
            if(ATRLiteManager.Global.CurrentEmployee != null && !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                ResetRecordingTimer();
                return;
            }
            StopImageCapture();
        }
        
        private void ResetRecordingTimer()
        {
            recTimeout.Stop();
            // The interval is set back to 15 seconds and counting starts again from zero.
            recTimeout.Interval = 15000;
            recTimeout.Start();
        }

        #endregion

        #region ImageCapture
        /// <summary>
        /// Maps a crib number to its capture timer, holding at most one timer per crib; access in
        /// the per-crib methods is locked on _timerTableSync.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Threading.Timer> _timers = 
            new Dictionary<int, System.Threading.Timer>();
        
        public object _timerTableSync = new object();

        public void StartImageCapture(string imageName)
        {
            if (!Settings.Default.CaptureImages)
            {
                return;
            }

            // Each MyCribs entry must be numeric, or int.Parse throws and the remaining cribs are
            // not started.
            if (Settings.Default.MyCribs != null)
            {
                //create a timer to capture a photo on a certain interval
                foreach (string crib in Settings.Default.MyCribs)
                {
                    StartImageCapture(int.Parse(crib), imageName);
                }
            }
        }

        public void StopImageCapture()
        {
            // The keys are copied first because StopImageCapture(int) removes entries, and
            // changing the dictionary while enumerating it would throw.
            List<int> keys = new List<int>(_timers.Keys);
            foreach (int crib in keys)
            {
                StopImageCapture(crib);
            }
        }

        /// <summary>
        /// Purge images over the limit.  Leave MyPictures 
        /// untouched.
        /// </summary>
        /// <param name="limit"></param>
        private void PurgeOverLimit(int limit)
        {

            // Only images of type TakenOnDevice are counted and deleted. With a limit of 100 and
            // 103 stored, the three oldest by DateCreated are deleted, each fetched and saved one
            // at a time.
            int cur = BinaryImage.Count(
                "ImageSourceType = {0}",
                (int)BinaryImage.ImageSourceTypes.TakenOnDevice);

            if (cur > limit)
            {
                int numToDelete = cur - limit;

                for (int i = 0; i < numToDelete; i++)
                {
                    BinaryImage img = BinaryImage.GetFirst(
                        "ImageSourceType = {0}",
                        "DateCreated",
                        (int)BinaryImage.ImageSourceTypes.TakenOnDevice);

                    img.Delete();
                    img.Save();
                }
            }
        }

        public void StartImageCapture(int crib, string imageName)
        {
            // The watchdog restarts even when this crib is already capturing.
            ResetRecordingTimer();
            lock (_timerTableSync)
            {
                // A crib that already has a timer is left alone and keeps its original image name.
                if (!_timers.ContainsKey(crib))
                {

                    CAMERA c = BinaryImage.GetCameraSettings(crib);
                    if (c != null)
                    {
                        object[] state = new object[2] { c, imageName };

                        // A due time of 0 takes the first picture at once, then repeats every
                        // ImageCaptureInterval milliseconds.
                        System.Threading.Timer t =
                            new System.Threading.Timer(
                            CapturePictureCallback, state, 0, Settings.Default.ImageCaptureInterval);

                        _timers[crib] = t;
                    }
                }
            }
        }

        public void StopImageCapture(int crib)
        {
            // Stopping any single crib also stops the watchdog for all of them.
            recTimeout.Stop();
            lock (_timerTableSync)
            {
                if (_timers.ContainsKey(crib))
                {
                    System.Threading.Timer t = _timers[crib];

                    if (t != null)
                    {
                        // Setting both times to Infinite stops further ticks before disposal; a
                        // callback that is already running can still finish.
                        t.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                        t.Dispose();
                    }

                    _timers.Remove(crib);
                }
            }
        }
        #endregion

        #region Private helper methods
        private void CapturePictureCallback(object state)
        {
            object[] parms = state as object[];

            // The state array is laid out as [camera, image name], matching the array built in
            // StartImageCapture.
            CAMERA c = parms[0] as CAMERA;
            string imageName = parms[1] as string;

            CapturePicture(c, imageName);
        }

        /// <summary>
        /// Fetches one image over HTTP using the camera's user name and password, re-encodes it as
        /// JPEG, and saves it named "&lt;CameraID&gt; &lt;imageName&gt;.JPG". A failed save is
        /// ignored but the purge still runs, and any request or decode failure is swallowed.
        /// </summary>
        public void CapturePicture(CAMERA c, string imageName)
        {
            if (c != null)
            {
                // Defines URL where Camera WebService is located
                WebRequest httpRequest = WebRequest.Create(c.ImageURL);

                // Defines authentication model. If you select user anonymous
                // you don't need to define Username and Password
                httpRequest.Credentials = new NetworkCredential(c.UserName, c.CameraPassword);

                try
                {
                    using (WebResponse response = httpRequest.GetResponse())
                    {
                        // A decoded image that is not a Bitmap gives null and is skipped.
                        using (var bmp = Image.FromStream(response.GetResponseStream()) as Bitmap)
                        {
                            if (bmp != null)
                            {

                                using (System.IO.MemoryStream ms = new MemoryStream())
                                {
                                    bmp.Save(ms, ImageFormat.Jpeg);

                                    BinaryImage img = BinaryImage.Create();
                                    img.EmployeeID = ATRLiteManager.Global.CurrentEmployeeOrDefault;
                                    img.ImageData = ms.ToArray();
                                    img.ImageSourceType = (int)BinaryImage.ImageSourceTypes.TakenOnDevice;
                                    img.ImageSize = (int)ms.Length;
                                    img.DateCreated = LocalDateTimeHelper.CurrentTime;
                                    img.ImageDescription = c.CameraID;
                                    img.FileName = string.Format("{0} {1}.JPG", c.CameraID, imageName);

                                    try
                                    {
                                        img.Save();
                                    }
                                    catch
                                    {
                                        //do nothing
                                    }

                                    PurgeOverLimit(Settings.Default.ImageStorageLimit);
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
            }
        }
        #endregion
    }
}
