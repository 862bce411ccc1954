using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.SupplierControls;
using ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A supplier's Purchasing Info tab shows and saves its fields, its Blanket PO tab lists the blanket's items (the page opened by the
    /// PropertyPage command as the client does behind its licence check); the work order pages,
    /// which need the refused PM licence, built as PropertyPageHelper builds them, show their
    /// record: the task's information and items (a row added is saved), the work order's location
    /// history, and the template whose ID, left empty, is refused by the template's own rule.
    /// </summary>
    public class SupplierAndWorkOrderPagesTests
    {
        private static T Editor<T>(Control page, string name) where T : BaseEdit
        {
            return IssueReturnTests.Descendants(page).OfType<T>().Single(e => e.Name == name);
        }

        private static void Type(BaseEdit edit, object value)
        {
            edit.EditValue = value;
            edit.DataBindings[0].WriteValue();
        }

        private static PropertyPageControl Open(Form form, PropertyPageControl page, object record)
        {
            form.Controls.Clear();
            page.Dock = DockStyle.Fill;
            page.SetControlData(record);
            form.Controls.Add(page);
            Application.DoEvents();
            return page;
        }

        [Fact]
        public void SupplierAndWorkOrderPagesShowAndSaveTheirRecord()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName, Terms) VALUES ('V251', 'Acme', 'Net 30')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I251', 'Drill')");
            TestDatabase.Execute("INSERT INTO BlanketPO (BlanketNumber, VendorNumber) VALUES ('B251', 'V251')");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, BlanketPONo) SELECT 'I251', 'V251', BlanketPONo FROM BlanketPO WHERE BlanketNumber = 'B251'");
            TestDatabase.Execute("INSERT INTO Task (TaskID, TaskDescription) VALUES ('K251', 'Regrind')");
            TestDatabase.Execute("INSERT INTO WODef (WODefID, WODefDescription) VALUES ('T251', 'Monthly check')");
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo) VALUES ('W251', 'Pump', 0)");
            int woNo = Convert.ToInt32(TestDatabase.Scalar("SELECT WONo FROM WO WHERE WOID = 'W251'"));
            TestDatabase.Execute("INSERT INTO WOLocationHistory (WONo, WOLocationId, WOEmployeeId, WOLocationStartTime) VALUES (@p0, 'L251', 'E251', @p1)", woNo, DateTime.Now);
            Assert.True(WxSystem.LoadDataSource());
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
                {
                    UIController.Attach(main, tabs);
                    main.Show();

                    // The supplier's page opens on its record; the Purchasing Info tab shows its terms and a change is saved by the page.
                    var supplier = WORMapperBusinessBase<VENDOR>.Get("V251");
                    Dispatcher.CommandTable["PropertyPage"].Invoke(null, supplier);
                    var supplierPage = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    supplierPage.SelectPageWithControl(supplierPage.Find(typeof(SupplierPurchasingInfo)));
                    Application.DoEvents();
                    var terms = Editor<TextEdit>(supplierPage, "TermsTextEdit");
                    Assert.Equal("Net 30", terms.EditValue);
                    Type(terms, "Net 45");
                    Assert.True(supplierPage.SaveCurrentObjectWithErrorDisplay(false), dialogs.ToString());
                    Assert.Equal("Net 45", TestDatabase.Scalar("SELECT Terms FROM VENDOR WHERE VendorNumber = 'V251'"));

                    // Its Blanket PO tab lists the blanket's items with their descriptions.
                    var blanket = supplierPage.Find(typeof(SupplierBlanketPo));
                    supplierPage.SelectPageWithControl(blanket);
                    Application.DoEvents();
                    var blanketView = (DevExpress.XtraGrid.Views.Grid.GridView)IssueReturnTests.Descendants(blanket).OfType<WxGrid>().Single().MainView;
                    Assert.Equal("Drill", ((AltVendor)blanketView.GetRow(0)).Description1);

                    using (var form = new Form { Width = 800, Height = 900 })
                    {
                        form.Show();

                        // Task: its information tab shows it; an item added on its items list is saved with it.
                        var task = WORMapperBusinessBase<Task>.GetFirst("TaskID={0}", string.Empty, "K251");
                        var taskPage = Open(form, PropertyPageHelper.CreateTaskControl(), task);
                        Assert.Equal("K251", Editor<TextEdit>(taskPage, "TaskIDTextEdit").EditValue);
                        var items = IssueReturnTests.Descendants(taskPage).OfType<GridWithToolbar>().Single(g => g.ListProperty == "TaskItemList");
                        var added = (TaskItem)items.GridBindingSource.AddNew();
                        added.ItemNumber = "I251";
                        added.TaskQuantity = 2;
                        Assert.True(taskPage.SaveCurrentObjectWithErrorDisplay(false), dialogs.ToString());
                        Assert.Equal(2L, TestDatabase.Scalar("SELECT TaskItemQuantity FROM TaskItem WHERE TaskItemNumber = 'I251' AND TaskNo = @p0", task.TaskNo));

                        // Work order: the Location History tab lists where it has been.
                        var woPage = Open(form, PropertyPageHelper.CreateWorkOrderControl(), WORMapperBusinessBase<WO>.Get(woNo));
                        var history = woPage.Find(typeof(WorkOrderLocationHistory));
                        woPage.SelectPageWithControl(history);
                        Application.DoEvents();
                        var historyView = (DevExpress.XtraGrid.Views.Grid.GridView)IssueReturnTests.Descendants(history).OfType<WxGrid>().Single().MainView;
                        Assert.Equal("L251", ((WOLocationHistory)historyView.GetRow(0)).WOLocationId);

                        // Template: its ID shows; left empty, the template's own rule refuses the save.
                        var templatePage = Open(form, PropertyPageHelper.CreateWOTemplateControl(), WORMapperBusinessBase<WODef>.GetFirst("WODefID={0}", string.Empty, "T251"));
                        var templateID = Editor<TextEdit>(templatePage, "WODefIDTextEdit");
                        Assert.Equal("T251", templateID.EditValue);
                        Type(templateID, string.Empty);
                        Assert.False(templatePage.SaveCurrentObjectWithErrorDisplay(false));
                        Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM WODef WHERE WODefID = 'T251'"));
                    }
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }
    }
}
