/*
 * Builds a clickable tile from an image, a bold caption and a description, and forwards a click on
 * any part of it as ButtonClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Controls.ReportDesigner
{
    /// <summary>
    /// A template button of the report designer page: an image with a caption and a description;
    /// a click anywhere on it raises ButtonClick.
    /// </summary>
    public class RptImageButton : XtraUserControl
    {
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Left, Width = 48, SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label descriptionLabel = new Label { Dock = DockStyle.Fill };

        public event EventHandler ButtonClick;

        public RptImageButton(Image image, string caption, string description)
        {
            picture.Image = image;
            captionLabel.Text = caption;
            descriptionLabel.Text = description;
            // Docking works from the last added control backwards. The picture therefore takes the
            // left edge, the caption the top of what remains, and the description fills the rest.
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
            Controls.Add(picture);
            Cursor = Cursors.Hand;
            // Child controls receive their own clicks, so each one is wired; the sender passed on
            // is always the tile.
            foreach (Control c in new Control[] { this, picture, captionLabel, descriptionLabel })
                c.Click += (s, e) => { if (ButtonClick != null) ButtonClick(this, e); };
        }
    }
}
