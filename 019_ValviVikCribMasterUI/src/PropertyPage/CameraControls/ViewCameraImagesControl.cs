/*
 * Shows the stored images for one camera. When the delayed-binding base hands in a source, its
 * current item is read as a CAMERA: its ID and crib fill the header box, and the grid is loaded
 * with that camera's BinaryImage records. Focusing a grid row decodes that record's bytes into the
 * picture box. The Play button toggles a timer that moves the focus row by row, so each tick
 * redraws the picture through the focus handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CameraControls
{
    public partial class ViewCameraImagesControl : DelayedBindingControl
    {
        /// <summary>
        /// True while playback runs. Only StartImageScroll and StopImageScroll change it, and the
        /// button click reads it to choose between them.
        /// </summary>
        bool ScrollingImages;

        BindingSource CameraBindingSource = new BindingSource();
        Timer NextImageTimer = new Timer();

        public ViewCameraImagesControl()
        {
            InitializeComponent();
            // Half a second between images during playback.
            NextImageTimer.Interval = 500;
            NextImageTimer.Tick += new EventHandler(NextImageTimer_Tick);
            
        }

        /// <summary>
        /// This must be overriden to set up the data bindings
        /// so that the DelayedBindingControl will work.
        /// </summary>
        protected override void PrebindControls()
        {
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src != null)
            {
                //hold on to these seperately so can't be arbitrarily messed with.
                //closing this dialog won't actually change the Camera Dictionary 
                //if user decides to cancel
                CameraBindingSource.DataSource = src.Current;

                // The camera's ID both labels the header and is the value matched against each
                // image's ImageDescription.
                CAMERA cam = src.Current as CAMERA;

                this.textEdit1.Text = string.Format("{0} - (Crib {1})", cam.CameraID, cam.Crib);

                // Keeps images with ImageSourceType 0 whose description equals the camera ID,
                // ordered by DateCreated; {0} is filled from cam.CameraID.
                this.gridControl1.DataSource = ObjectListFactory.GetLookupList(typeof(BinaryImage), "ImageSourceType = 0 AND ImageDescription = {0}", "DateCreated", cam.CameraID);
            }
            else
            {
                // Only the picture is cleared here; the header text and grid keep their last
                // contents.
                this.pictureEdit1.Image = null;
            } 
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The cast yields null when no row is focused, which blanks the picture.
            BinaryImage img = gridView1.GetFocusedRow() as BinaryImage;
            if (img != null)
            {
                this.pictureEdit1.Image = (Bitmap)Bitmap.FromStream(new System.IO.MemoryStream(img.ImageData));
            }
            else
            {
                this.pictureEdit1.Image = null;
            }
        }


        void StartImageScroll()
        {
            ScrollingImages = true;
            button_PlayImages.Text = "Stop";
            NextImageTimer.Start();
        }

        void StopImageScroll()
        {
            ScrollingImages = false;
            button_PlayImages.Text = "Play";
            NextImageTimer.Stop();
        }

        private void NextImageTimer_Tick(object sender, EventArgs e)
        {
            // With 3 rows, focus steps 0→1→2 and then wraps to 0, so playback loops.
            if (gridView1.FocusedRowHandle < this.gridView1.RowCount - 1)
                gridView1.FocusedRowHandle++;
            else
                gridView1.FocusedRowHandle = 0;
        }

        private void button_PlayImages_Click(object sender, EventArgs e)
        {
            if (!ScrollingImages)
            {
                StartImageScroll();
            }
            else
            {
                StopImageScroll();
            }
        }

    }
}
