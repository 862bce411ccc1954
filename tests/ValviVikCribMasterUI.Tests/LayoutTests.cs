using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A collapsed layout group opens by its button; layouts keep their designed sizes.</summary>
    public class LayoutTests
    {
        internal static object Field(object target, string name, Type declaring = null) { return (declaring ?? target.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target); }

        static void Raise(Control c, string method, EventArgs e) { typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e }); }

        /// <summary>A key pressed as the window system sends it: its messages are queued for the box.</summary>
        internal static void Press(Control box, Keys key)
        {
            var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            var post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            foreach (int m in new[] { 0x100, 0x101 }) post.Invoke(null, new object[] { box.Handle, Enum.ToObject(msg, m), (IntPtr)key, IntPtr.Zero }); // WM_KEYDOWN, WM_KEYUP
        }

        /// <summary>A click into the box as the window system sends it (it also closes a menu another screen left open, which would take the keys).</summary>
        internal static void Click(Control box)
        {
            var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            var post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            foreach (int m in new[] { 0x201, 0x202 }) post.Invoke(null, new object[] { box.Handle, Enum.ToObject(msg, m), (IntPtr)(m == 0x201 ? 1 : 0), (IntPtr)(5 << 16 | 5) }); // WM_LBUTTONDOWN, WM_LBUTTONUP at (5, 5)
        }

        /// <summary>Runs the steps from the application's message loop (the keys they queue pass its keyboard routing), one a tick.</summary>
        internal static void FromLoop(params Action[] steps)
        {
            var loop = new ApplicationContext();
            Exception error = null;
            int next = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    try { steps[next++](); } catch (Exception x) { error = x; next = steps.Length; }
                    if (next == steps.Length) { timer.Stop(); loop.ExitThread(); }
                };
                timer.Start();
                Application.Run(loop);
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Runs the step on the tabs of a client's main window, the superuser signed in.</summary>
        internal static void OnMain(Action<DevExpress.XtraTabbedMdi.XtraTabbedMdiManager> step)
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = false;
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new Size(1000, 700) })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    step(tabs);
                }
            }
            finally { Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = true; }
        }

        internal static Control Open(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs, string command, object args = null)
        {
            Dispatcher.CommandTable[command].Invoke(null, args);
            Application.DoEvents();
            return tabs.SelectedPage.MdiChild;
        }

        /// <summary>Order Details opens by a click on its expand button, below the supplier and above the orders; the Terms typed there are the new PO's.</summary>
        [Fact]
        public void ItemsToOrder_OrderDetailsOpensByItsButton_AndTheTypedTermsReachTheNewPO()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (51, 'I51', 'S51')");
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I51', 'Drill 51')");
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('51-A', 51, 'A', 'I51', 12)");
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName, Terms) VALUES ('V51', 'Supplier 51', 'Net 10')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V51', 'I51', '51-A', 2.5, 5, 5, 51, 0)");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 51;
            using (new PurchasingTests.DialogCloser())
                OnMain(tabs =>
                {
                    var control = IssueReturnTests.Descendants(Open(tabs, "AuthorizePurchasing")).OfType<AuthorizePurchasing>().Single();
                    var layout = (LayoutControl)Field(control, "layoutControl1");
                    var terms = (TextEdit)Field(control, "termsTextEdit");
                    Assert.False(terms.Visible);
                    Raise(IssueReturnTests.Descendants(layout).OfType<Label>().Single(l => l.Text == "+" && l.Visible), "OnClick", EventArgs.Empty); // the group's expand button
                    IssueReturnTests.Descendants(layout).OfType<TabControl>().Single(t => t.Visible).SelectedIndex = 1; // Order Instructions
                    Application.DoEvents();
                    var grid = (Control)Field(control, "allItemsOrderGrid");
                    var termsCaption = IssueReturnTests.Descendants(layout).OfType<Label>().Single(l => l.Text == "Terms:");
                    Assert.True(terms.Visible && termsCaption.Visible && termsCaption.Right <= terms.Left);
                    Assert.True(terms.Bottom <= grid.Top && ((Control)Field(control, "vendorEditLookup")).Bottom <= terms.Top, terms.Bounds + " " + grid.Bounds);
                    terms.MaskBox.Text = "Net 61"; // typed
                    ((BindingSource)Field(control, "ordersBindingSource")).List.Cast<EachOrderData>().Single(o => o.VendorNumber == "V51").OrderQuantity = 5; // the order grid shows no columns to type it in
                    ((BarItem)Field(control, "purchaseBarButton")).PerformClick();
                });
            Assert.Equal("Net 61", TestDatabase.Scalar("SELECT Terms FROM PO WHERE PONumber = (SELECT MAX(PONumber) FROM PO WHERE Vendor = 'V51')"));
        }

        /// <summary>
        /// Purchase Order and RFID Label Reports show their one-row Printer part whole, RFID Label Reports its
        /// four choices whole, and a report list its ticks as check boxes beside the report names; the Pending Order
        /// page's supplier box is wider than its buttons; the camera's Play/Pause button and Search Table's buttons
        /// are as wide as their text.
        /// </summary>
        [Fact]
        public void LayoutsShowTheirControlsWhole()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (5101, @p0, 'PO 51', 'PO51.Rpt', 1)", (int)ValviVik.CribMaster.Data.Ranger.RptDlg.PoPicker);
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V51', 'Supplier 51')");
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I51', 'Drill 51')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, Quantity, PendingOrderType) VALUES ('V51', 'I51', 1, 0)");
            object pending = TestDatabase.Scalar("SELECT MAX(Id) FROM PendingOrder");
            TestDatabase.Execute("INSERT OR REPLACE INTO CAMERA (CameraID, Crib, ImageURL) VALUES ('CAM51', 1, 'http://127.0.0.1:9/cam51.jpg')");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E51', 'Jo')");
            var searchButtons = new System.Collections.Generic.List<string>();
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                OnMain(tabs =>
                {
                    WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("E51"), true)); // the report pages' employee
                    foreach (string command in new[] { "POReports", "RFIDLabelReports" })
                    {
                        var page = IssueReturnTests.Descendants(Open(tabs, command)).ToList();
                        var range = page.OfType<RangerBaseNoSequenceControl>().Single();
                        var layout = (LayoutControl)Field(range, "mainLayoutControl", typeof(RangerBaseControl));
                        var printer = (Control)Field(range, "comboBoxPrinter", typeof(RangerBaseControl));
                        Assert.False(layout.HorizontalScroll.Visible || layout.VerticalScroll.Visible, command);
                        Assert.True(printer.Visible && layout.ClientRectangle.Contains(printer.Bounds), command + " " + printer.Bounds);
                        var choices = page.OfType<RadioGroup>().SelectMany(g => IssueReturnTests.Descendants(g).OfType<RadioButton>()).ToList();
                        Assert.True(command == "POReports" || choices.Count == 4 && choices.All(b => b.Visible && b.Parent.ClientRectangle.Contains(b.Bounds)), string.Join(" ", choices.Select(b => b.Text + b.Bounds)));
                    }
                    var reports = IssueReturnTests.Descendants(tabs.Pages.Cast<DevExpress.XtraTabbedMdi.XtraMdiTabPage>().First().MdiChild).OfType<RangerReportListControl>().Single();
                    var ticks = IssueReturnTests.Descendants(reports).OfType<DataGridView>().Single();
                    Assert.IsType<DataGridViewCheckBoxColumn>(ticks.Columns[0]);
                    Assert.Equal(CheckState.Checked, ticks.Rows[0].Cells[0].Value);
                    Assert.Equal(new object[] { "Report Name", "PO 51" }, new[] { ticks.Columns[1].HeaderText, ticks.Rows[0].Cells[1].Value });

                    var supplier = IssueReturnTests.Descendants(Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(PendingOrder), Convert.ToInt32(pending))))
                        .OfType<ButtonEdit>().First(e => e.Parent.Name == "vendorNumberPopupGridEdit");
                    Assert.True(supplier.MaskBox.Width > supplier.Width / 2, supplier.MaskBox.Width + " of " + supplier.Width);

                    var camera = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(CAMERA), "CAM51"));
                    var play = IssueReturnTests.Descendants(camera).OfType<SimpleButton>().Single(b => b.Name == "button_PlayPause");
                    var save = IssueReturnTests.Descendants(camera).OfType<SimpleButton>().Single(b => b.Name == "button_SaveImage");
                    Assert.True(play.Width >= TextRenderer.MeasureText(play.Text, play.Font).Width && play.Right <= save.Left, play.Text + " " + play.Bounds);

                    var list = Open(tabs, "SupplierObjectList");
                    InventoryMaintenanceTests.AnswerDialogs(() => ((BarItem)Field(IssueReturnTests.Descendants(list).OfType<WxGridHost>().Single(), "searchTableButton")).PerformClick(), f =>
                    {
                        foreach (string name in new[] { "okButton", "applyButton", "cancelButton" })
                        {
                            var b = (SimpleButton)Field(f, name);
                            int text = TextRenderer.MeasureText(b.Text, b.Font).Width;
                            if (b.Width < text || b.Width >= text + 20) searchButtons.Add(name + " " + b.Width + " for " + text);
                        }
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                });
            }
            finally { WxSystem.UserManager.LogOffAll(false); GridViewManager.IsAutoPopulate = false; }
            Assert.Empty(searchButtons);
        }

        /// <summary>On a Serial ID page, after a status picked from the list F4 opened, F4 in Reason Code opens its list.</summary>
        [Fact]
        public void SerialPage_F4InReasonCodeOpensItsList()
        {
            TestDatabase.EnsureCreated();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL519', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('519-A1', 1, 'TL519', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, CribBin, Status) VALUES ('TL519-1', 'TL519', 1, '1', '519-A1', 1)");
            TestDatabase.Execute("INSERT INTO StatusReasonCode VALUES ('R519', 'Damaged'); INSERT INTO StatusReasonCodeExt VALUES ('R519', 3)");
            OnMain(tabs =>
            {
                var page = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL519-1"));
                var information = IssueReturnTests.Descendants(page).OfType<ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls.SerialInformation>().Single();
                var status = (LookUpEdit)Field(information, "statusLookUpEdit");
                var reason = (LookUpEdit)Field(information, "statusReasonCodeLookUpEdit");
                FromLoop(
                    () => Click(status.MaskBox),
                    () => Press(status.MaskBox, Keys.F4),
                    () =>
                    {
                        Assert.True(status.IsPopupOpen, "Status list");
                        var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("dropDown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(status);
                        var choices = (ListBox)((ToolStripControlHost)drop.Items[0]).Control;
                        choices.SelectedIndex = choices.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("In Calibration");
                        Raise(choices, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); // clicked
                    },
                    () => { Assert.Equal(GaugeStatuses.InCalibration, status.EditValue); Click(reason.MaskBox); },
                    () => Press(reason.MaskBox, Keys.F4),
                    () => { Assert.True(reason.IsPopupOpen, "Reason Code list"); reason.ClosePopup(); }); // closed, else its drop-down keeps the keyboard for the next test
            });
        }
    }
}
