using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The file upload screen, opened by the Dispatcher as a tabbed page: Upload stores the chosen
    /// file in the database as a server data file (a BinaryImage row of type CMServerDataFile, which
    /// the server side reads), and the server data files already uploaded are listed below.
    /// </summary>
    public class FileUploadControl : DelayedBindingControl
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
        private readonly ButtonEdit fileButtonEdit = new ButtonEdit { Width = 360 };
        private readonly TextEdit descriptionTextEdit = new TextEdit { Width = 360 };
        private readonly SimpleButton uploadButton = new SimpleButton { Text = "Upload" };
        private readonly LabelControl statusLabelControl = new LabelControl { Padding = new Padding(8, 6, 0, 0) };
        private readonly ListView filesListView = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };

        public FileUploadControl()
        {
            filesListView.Columns.Add("File", 220);
            filesListView.Columns.Add("Description", 220);
            filesListView.Columns.Add("Size", 80);
            filesListView.Columns.Add("Uploaded", 140);
            _table.Controls.Add(new LabelControl { Text = "File", AutoSize = true, Padding = new Padding(0, 4, 0, 0) });
            _table.Controls.Add(fileButtonEdit);
            _table.Controls.Add(new LabelControl { Text = "Description", AutoSize = true, Padding = new Padding(0, 4, 0, 0) });
            _table.Controls.Add(descriptionTextEdit);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            buttons.Controls.AddRange(new Control[] { uploadButton, statusLabelControl });
            fileButtonEdit.ButtonClick += fileButtonEdit_ButtonClick;
            uploadButton.Click += (s, e) => Upload();
            Controls.Add(filesListView);
            Controls.Add(buttons);
            Controls.Add(_table);
            Size = new Size(640, 420);
        }

        protected override void PrebindControls()
        {
            ShowFiles();
        }

        private void ShowFiles()
        {
            filesListView.Items.Clear();
            foreach (BinaryImage image in BinaryImage.GetList("ImageSourceType = {0}", "DateCreated DESC", (int)BinaryImage.ImageSourceTypes.CMServerDataFile))
                filesListView.Items.Add(new ListViewItem(new[] { image.FileName, image.ImageDescription, image.ImageSize.ToString(), image.DateCreated.ToString() }));
        }

        private void fileButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    fileButtonEdit.Text = dialog.FileName;
            }
        }

        private void Upload()
        {
            if (string.IsNullOrEmpty(fileButtonEdit.Text))
            {
                statusLabelControl.Text = "Choose a file";
                return;
            }
            try
            {
                BinaryImage image = BinaryImage.LoadFile(fileButtonEdit.Text, descriptionTextEdit.Text, BinaryImage.ImageSourceTypes.CMServerDataFile, 0, null);
                image.Save();
                statusLabelControl.Text = string.Format("{0} uploaded ({1} bytes)", image.FileName, image.ImageSize);
            }
            catch (Exception x)
            {
                ExceptionHelper.ShowFriendlyException(x, "File Upload");
                return;
            }
            ShowFiles();
        }
    }
}
