using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A PO's Send dialog opens whole and centred on the client and takes a typed
    /// address; the Purchase Orders list and a serial's Status History show named columns.
    /// </summary>
    public class DialogColumnTests
    {
        private static void InMainWindow(Action<DevExpress.XtraTabbedMdi.XtraTabbedMdiManager> step)
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            Dispatcher.Enabled = true;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new Size(1250, 950) })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    step(tabs);
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
            }
        }

        /// <summary>A mouse click as the window system sends it: the press moves the focus, then the release clicks.</summary>
        private static void Click(Control c)
        {
            var at = (IntPtr)((c.Height / 2 << 16) | (c.Width / 2));
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            wndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x0201, (IntPtr)1, at) });
            wndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x0202, IntPtr.Zero, at) });
            Application.DoEvents();
        }

        [Fact]
        public void SendOpensWholeAndCentredAndTheTypedAddressIsSent()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName, EMailAddress) VALUES ('V52', 'Supplier 52', 'buy@v52.example')");
            TestDatabase.Execute("INSERT INTO PO (VendorPO, Vendor, POStatusNo, Type) VALUES ('A-521', 'V52', 0, 2)");
            int po = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO"));
            Rectangle dialog = Rectangle.Empty, owner = Rectangle.Empty;
            string[] cutOff = null;
            InMainWindow(tabs => InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["SendPO"].Invoke(null, PO.Get(po)), form =>
            {
                if (!(form is SendForm))
                    return false;
                dialog = form.Bounds;
                owner = form.Owner == null ? Rectangle.Empty : form.Owner.Bounds;
                var control = ((SendForm)form).SendDataControl1;
                // every field of the dialog lies inside it
                cutOff = IssueReturnTests.Descendants(control).Where(c => c.Visible && !form.ClientRectangle.Contains(form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)))).Select(c => c.Name).ToArray();
                var address = (TextEdit)PurchasingTests.Field(control, "EMailAddrPopupEdit");
                Click(address.MaskBox);
                address.MaskBox.SelectAll();
                foreach (char key in "orders@v52.example")
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(address.MaskBox, new object[] { Message.Create(address.MaskBox.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
                Click(control.SendCheckBox.Controls[0]); // the check box inside the editor
                Click(control.ServerSendCheckBox.Controls[0]);
                Click((Control)PurchasingTests.Field(form, "okButton"));
                return true;
            }));

            Assert.Empty(cutOff);
            Assert.True(Math.Abs(dialog.X + dialog.Width / 2 - (owner.X + owner.Width / 2)) <= 1 && Math.Abs(dialog.Y + dialog.Height / 2 - (owner.Y + owner.Height / 2)) <= 1, dialog + " over " + owner);
            var job = PersistantJob.LoadPersistantJobStream(new MemoryStream((byte[])TestDatabase.Scalar("SELECT ImageData FROM BinaryImage WHERE ImageDescription = 'Server Send PO A-521'")));
            Assert.Equal("orders@v52.example", job.TheReportRequest.EMailAddress);
        }

        [Fact]
        public void ThePOListAndAStatusHistoryShowNamedColumns()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL52', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, Status) VALUES ('TL52-1', 'TL52', 1, '1', 4)");
            TestDatabase.Execute("INSERT INTO SerialStatusHistory (SerialId, EmployeeId, Status, StatusDate) VALUES ('TL52-1', 'E52', 4, '2026-12-19 10:00:00')");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = false;
            try
            {
                InMainWindow(tabs =>
                {
                    Dispatcher.CommandTable["PoObjectList"].Invoke(null, null);
                    Application.DoEvents();
                    var list = (GridView)IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<WxGrid>().First().MainView;
                    Assert.Equal(new[] { "PO No.|VendorPO", "Seq|PONumber", "Supplier|VendorNumber", "Status|POStatusNo", "Date Ordered|PODate", "Date Required|DateRequired" },
                        list.VisibleColumns.Take(6).Select(c => c.Caption + "|" + c.FieldName));

                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL52-1"));
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    var history = page.Find(typeof(ItemSerialStatusHistoryControl));
                    page.SelectPageWithControl(history);
                    Application.DoEvents();
                    var view = (GridView)IssueReturnTests.Descendants(history).OfType<GridControl>().Single().MainView;
                    Assert.Equal(new[] { "Status", "Status Date", "Reason Code", "Employee ID" }, view.VisibleColumns.Take(4).Select(c => c.Caption));
                    Assert.DoesNotContain("IsRoot", view.VisibleColumns.Select(c => c.FieldName));
                });
            }
            finally
            {
                Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = true;
            }
        }
    }
}
