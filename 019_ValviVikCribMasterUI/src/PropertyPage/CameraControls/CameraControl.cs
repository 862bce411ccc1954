/*
 * Shows a live view of the camera bound to the page. A 500 ms timer starts a background thread
 * that asks the current CAMERA for an image, and the result is passed back to the picture editor
 * through the NewImage event. The tick handler sets imWorking on the UI thread, and the worker
 * clears it after delivery, so ticks that arrive while a fetch is pending are skipped. Binding a
 * new source restarts the live view, the play/pause button toggles the timer, and the save button
 * stores the shown picture as a JPEG BinaryImage.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing.Imaging;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.PropertyPage;
using ValviVik.CribMaster.UI.Controls;
using System.Drawing;
using ValviVik.CribMaster.UI.Properties;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.PropertyPage.CameraControls
{
    public partial class CameraControl : DelayedBindingControl
    {
        private delegate void NewImageEvent(Image newImage);
        private event NewImageEvent NewImage;
        private delegate void ThreadSafeImageUpdate(Image newImage);
        /// <summary>
        /// At 500 ms, images are requested at most twice a second, and less often when a fetch
        /// outlasts the interval.
        /// </summary>
        Timer NewImageTimer = new Timer { Interval = 500 };
        private System.Threading.Thread imageThread;
        private readonly Image notAccessibleImage = Resources.ImageNotAccessible;

        /// <summary>
        /// Set by the tick handler on the UI thread and cleared by the worker thread once its image
        /// has been handed to the editor.
        /// </summary>
        bool imWorking;
        bool LiveViewRunning;

        public CameraControl()
        {
            InitializeComponent();
            // the timer goes with the page: a closed page's timer no longer fetches images for it
            components.Add(NewImageTimer);
            NewImageTimer.Tick += NewImageTimer_Tick;
            NewImage += CameraControl_NewImage;
        }

        /// <summary>
        /// Called from the worker thread; it re-enters itself through Invoke so that the assignment
        /// to the editor runs on the editor's own thread.
        /// </summary>
        void UpdateImage(Image newImage)
        {
            if (pictureEdit1.InvokeRequired)
            {
                // a fetch that ends after the page is gone has nothing left to show (Mono answers
                // InvokeRequired for a disposed control, then refuses the Invoke)
                if (pictureEdit1.IsDisposed)
                    return;
                ThreadSafeImageUpdate ui = new ThreadSafeImageUpdate(UpdateImage);
                pictureEdit1.Invoke(ui, newImage);
            }
            else
            {
                pictureEdit1.Image = newImage;
            }
        }

        void CameraControl_NewImage(Image newImage)
        {
            UpdateImage(newImage);
        }

        private void GetCamImage()
        {
            // Starts as the placeholder, so a missing camera or a failed fetch still replaces the
            // displayed picture.
            Image newImage = notAccessibleImage;
            CAMERA cam = cAMERABindingSource.Current as CAMERA;
            if (cam != null)
            {
                try
                {
                    newImage = cam.GetCurrentImage();
                }
                catch (Exception)
                {
                    // nothing to do, just won't get new pic
                }
            }

            // Invoke runs synchronously, so the flag is cleared only after the image has been
            // applied, and the next tick cannot start a fetch before then.
            NewImage.Invoke(newImage);
            imWorking = false;
        }

        protected override void PrebindControls()
        {
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            cAMERABindingSource.DataSource = src.Current;
            // Clearing the flag lets the first tick after rebinding start a fetch even if one for
            // the previous camera is still pending.
            imWorking = false;         

            StartLiveImage();
        }

        void  NewImageTimer_Tick(object sender, EventArgs e)
        {
            // Skipping the tick while an earlier fetch is unfinished keeps a slow camera from
            // piling up threads.
            if (imWorking)
            {
                return;
            }
            imWorking = true;

            // Each fetch gets its own thread, so the UI stays responsive while GetCurrentImage
            // blocks.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    GetCamImage();
                });

            thread.Start();
        }

        void StartLiveImage()
        {
            LiveViewRunning = true;
            // The caption names the action the button will take next, not the current state.
            this.button_PlayPause.Text = "Pause Live Video";
            NewImageTimer.Start();
        }

        void StopLiveImage()
        {
            LiveViewRunning = false;
            this.button_PlayPause.Text = "Start Live Video";
            NewImageTimer.Stop();
        }

        private void button_PlayPause_Click(object sender, EventArgs e)
        {
            if (LiveViewRunning)
            {
                StopLiveImage();
            }
            else
            {
                StartLiveImage();
            }
        }

        private void button_SaveImage_Click(object sender, EventArgs e)
        {
            // The placeholder is compared by reference, so only the cached placeholder instance shown
            // after a failed fetch is skipped.
            if (pictureEdit1.Image != null && 
                pictureEdit1.Image != notAccessibleImage)
            {
                var cam = cAMERABindingSource.Current as CAMERA;
                var img = BinaryImage.Create();
                img.ImageSourceType = 0;
                var outputStream = new MemoryStream();
                // Whatever format the editor holds is re-encoded as JPEG, and the byte count
                // becomes ImageSize; for example, 48213 bytes gives ImageSize 48213.
                pictureEdit1.Image.Save(outputStream, ImageFormat.Jpeg);
                img.ImageData = outputStream.ToArray();
                img.ImageDescription = cam.CameraID;
                // For example, a camera ID of DOCK1 gives the file name DOCK1-ManualSnap.jpg, and
                // the same ID is used as the description.
                img.FileName = String.Format("{0}-ManualSnap.jpg", cam.CameraID);
                img.ImageSize = img.ImageData.Length;
                img.Save();
            }
        }        
    }
}
