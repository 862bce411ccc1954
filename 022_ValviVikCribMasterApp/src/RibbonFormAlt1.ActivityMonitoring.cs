/*
 * Watches the application's Windows messages for user input and calls MainForm.ResetActivityTimer
 * when it sees a left click, a typed character or a mouse move to a new position. The filter only
 * takes effect once it is registered with Application.AddMessageFilter.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Localization;
using DevExpress.XtraLayout.Registrator;
using DevExpress.XtraTreeList;

using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars;
using Csla;

using System.Diagnostics;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.App
{
    public partial class RibbonFormAlt1 : RibbonForm, IBarCodeClient
    {
        private static readonly string StartPage = "Start Page";
        private static readonly string CMSupportPage = "Support Home Page";
        private static readonly string CMSupportUrl = "http://support.example/support.html";

        #region Activity Monitoring

        /// <summary>
        /// To detect bar code scans and mouse movement, install a message filter to check every Windows
        /// message before it is dispatched to the appropriate control in the application.
        /// Reference: http://msdn.microsoft.com/en-us/library/ms157902.aspx
        /// </summary>
        private class GlobalMouseHandler : IMessageFilter
        {
            private const int WM_MOUSEMOVE = 0x0200;
            private const int WM_LBUTTONDOWN = 0x0201;
            private const int WM_CHAR = 0x0102;

            /// <summary>
            /// Holds the lParam of the last mouse move that was counted. It starts at zero, so a
            /// first move at client point (0,0) is not counted.
            /// </summary>
            private IntPtr _lastLParam = IntPtr.Zero;

            public bool PreFilterMessage(ref Message m)
            {
                // Clicks and characters always reset the timer. Other messages, such as right
                // clicks or key-downs that produce no WM_CHAR, are ignored.
                if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_CHAR)
                {
                    MainForm.ResetActivityTimer();
                }
                else if (m.Msg == WM_MOUSEMOVE && m.LParam != _lastLParam)
                {
                    // A repeated WM_MOUSEMOVE with the same lParam, which packs client x in the
                    // low word and y in the high word, is skipped. Only a move to a new point
                    // counts as activity.
                    _lastLParam = m.LParam;
                    MainForm.ResetActivityTimer();
                }

                // Returning false lets every message continue on to its control, so monitoring
                // never consumes input.
                return false;
            }
        }

        #endregion
    }
}
