/*
 * Lists each .dll in the site's bin folder, with its file version and last write time, in the
 * server table Table1. Page_Load does nothing. ShowFileVersions first calls InitializeTable to
 * reset the table to one bold header row, then appends one bordered row per matching file.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;

namespace CribMasterWebService
{
    public partial class CMVersion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void ShowFileVersions()
        {
            // MapPathSecure turns the virtual path into a physical directory; GetFiles returns
            // only top-level files, not those in subfolders.
            string[] files = Directory.GetFiles(this.MapPathSecure("~/bin"));

            // This must run before the loop so the header is the first row and rows from any
            // earlier call are discarded.
            InitializeTable();

            for (int i = 0; i < files.Length; i++)   
            {
                // Version info is read for every file, including non-DLL files that the check
                // below then skips.
                FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(files[i]);
                FileInfo fileInfo = new FileInfo(files[i]);

                // The check ignores case, so "Data.DLL" matches, while files such as "Data.pdb" or
                // "Web.config" get no row.
                if ( versionInfo.FileName.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                {
                    TableCell cell1 = new TableCell();
                    cell1.BorderStyle = BorderStyle.Solid;
                    cell1.BorderWidth = new Unit(1);
                    cell1.Text = fileInfo.Name;

                    TableCell cell2 = new TableCell();
                    cell2.BorderStyle = BorderStyle.Solid;
                    cell2.BorderWidth = new Unit(1);
                    cell2.Text = versionInfo.FileVersion;

                    TableCell cell3 = new TableCell();
                    cell3.BorderStyle = BorderStyle.Solid;
                    cell3.BorderWidth = new Unit(1);
                    // LastWriteTime is local time, formatted with the current culture.
                    cell3.Text = fileInfo.LastWriteTime.ToString();


                    TableRow row = new TableRow();


                    row.Cells.AddRange(new TableCell[] { cell1, cell2, cell3 });

                    Table1.Rows.Add(row);
                }
            }


        }

        private void InitializeTable()
        {
            // Clearing first keeps repeated calls from stacking duplicate headers and rows.
            Table1.Rows.Clear();
            TableCell cell1 = new TableCell();
            cell1.BorderStyle = BorderStyle.Solid;
            cell1.BorderWidth = new Unit(2);
            cell1.Text = "Filename:";
            cell1.Font.Bold = true;

            TableCell cell2 = new TableCell();
            cell2.BorderStyle = BorderStyle.Solid;
            cell2.BorderWidth = new Unit(2);
            cell2.Text = "File Version:";
            cell2.Font.Bold = true;


            TableCell cell3 = new TableCell();
            cell3.BorderStyle = BorderStyle.Solid;
            cell3.BorderWidth = new Unit(2);
            cell3.Text = "File Creation Date:";
            cell3.Font.Bold = true;


            TableRow row = new TableRow();


            row.Cells.AddRange(new TableCell[] { cell1, cell2, cell3 });

            Table1.Rows.Add(row);
        }
    }
}
