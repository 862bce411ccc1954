/*
 * Defines the menu and context commands that open entity lists, Explorer views, system status
 * details, label dialogs and Crystal reports. Each class passes its static OnInvoke and OnEnable
 * handlers to the UICommand base. The enable handler decides availability from the target's type,
 * often together with a Browse permission check through SecurityMgrProxy. The invoke handler then
 * opens a split-screen form through UIController, shows an RptDialog, or prints or exports a
 * report through CmCrystal. SystemStatusCommand stores a DataGenerator delegate on itself before
 * it opens its form, so the generator is already in place when the form is created.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

using log4net;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Custom;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.Crystal.Interface;

using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Forms;
using static ValviVik.CribMaster.UI.Explorer;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Controls;

using DevExpress.Data.Linq;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTab;


namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Opens a split-screen entity form for the entity type T. The ViewCaption argument is passed
    /// to the base for both caption parameters.
    /// </summary>
    public class ObjectListViewCommand<T> : UICommand, IDataGenerator
    {
        public ObjectListViewCommand(string CommandName, string ViewCaption)
            : base(CommandName, OnInvoke, OnEnable, ViewCaption, ViewCaption)
        {
            // Nothing in this class assigns the generator again; because the setter is public, any
            // generator comes from code that holds the command.
            DataGenerator = null;
        }

        /// <summary>
        /// Delegate that generates the data for a grid
        /// </summary>
        public DataGeneratorHandler DataGenerator { get; set; }

        /// <summary>
        /// Delegate for specifying Form created handling
        /// </summary>
        public Action<Form> FormCreated { get; internal set; }

        /// <summary>
        /// Enable check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void OnEnable(object sender, EnableEventArgs args)
        {
            // Availability depends only on the Browse permission for T; the target object is never
            // looked at.
            args.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(T), Csla.WORMapper.Util.PermissionType.Browse);
        }

        /// <summary>
        /// Invoke this command
        /// </summary>
        /// <param name="sender">caller</param>
        /// <param name="args">invoke arguments</param>
        private static void OnInvoke(object sender, InvokeEventArgs args)
        {
            // The form is opened first and then handed to the optional FormCreated callback, so
            // the callback receives the finished form and can adjust it.
            Form f = OpenSplitScreenEntityForm(args);
            // The handler is bound by this class's constructor, so the command is expected to be
            // this closed generic type; any other command type would throw InvalidCastException.
            var command = (ObjectListViewCommand<T>)args.Command;
            if(command.FormCreated != null)
            {
                command.FormCreated(f);
            }
        }

        /// <summary>
        /// Uses the command's Description as the form caption and typeof(T) as the entity to show;
        /// the static helper lets other code open the same form without going through OnInvoke.
        /// </summary>
        internal static Form OpenSplitScreenEntityForm(InvokeEventArgs args)
        {
            return UIController.OpenSplitScreenEntityForm(args.Command, typeof(T), args.Command.Description);
        }
    }

    /// <summary>
    /// Opens the list for one user-defined table, selected by a 1-based position in
    /// UserTableInfoList.GlobalList.
    /// </summary>
    public class UserTableListViewCommand : UICommand
    {
        /// <summary>
        /// Empty captions are passed to the base because the caption is read from the table info
        /// when the command is invoked.
        /// </summary>
        public UserTableListViewCommand(string CommandName, int nIndex)
            : base(CommandName, OnInvoke, OnEnable, string.Empty, string.Empty)
        {
            // TableNumber is 1-based: a value of 1 reads GlobalList[0], while 0 maps to index -1
            // and falls outside the list.
            TableNumber = nIndex;
        }

        public int TableNumber { get; protected set; }

        private static void OnEnable(object sender, EnableEventArgs args)
        {
            var info = UserTableInfoList.GlobalList[((UserTableListViewCommand)args.Command).TableNumber - 1];
            // Entries that are not table entries are always disabled; table entries need Browse
            // permission on their object type.
            if (info.IsTableEntry)
            {
                args.Enabled = SecurityMgrProxy.HasObjectPermission(info.TableObjectType, Csla.WORMapper.Util.PermissionType.Browse);
            }
            else
            {
                args.Enabled = false;
            }
        }

        private static void OnInvoke(object sender, InvokeEventArgs args)
        {
            var info = UserTableInfoList.GlobalList[((UserTableListViewCommand)args.Command).TableNumber - 1];

            // The menu text of the table entry becomes the tab caption, and info.Table identifies
            // what to open.
            var caption = info.MenuItemText;
            UIController.OpenSplitScreenEntityForm(args.Command, info.Table, caption);
        }

    }

    /// <summary>
    /// Runs against an ExplorerNode passed as the target, opening either a plain view, a saved SQL
    /// query grid, or a customized table view.
    /// </summary>
    public class ExplorerNodeCommand : UICommand
    {
        public ExplorerNodeCommand(string name)
            : base(name, OnInvoke, OnEnable)
        {
        }

        private static void OnEnable(object sender, EnableEventArgs args)
        {
            // Direct cast: a target that is not an ExplorerNode throws InvalidCastException.
            ExplorerNode node = (ExplorerNode)args.Target;
            // Folder-like nodes that are not views are always enabled; views need Browse
            // permission on the entity type resolved from ViewName.
            if (node.IsView)
            {
                Type entityType = WxSystem.DataHelper.GetEntityType(node.ViewName);
                args.Enabled = SecurityMgrProxy.HasObjectPermission(entityType, Csla.WORMapper.Util.PermissionType.Browse);
            }
            else
            {
                args.Enabled = true;
            }
        }

        private static void OnInvoke(object sender, InvokeEventArgs args)
        {
            ExplorerNode node = (ExplorerNode)args.Target;
            // Invoking a node that is not a view does nothing.
            if (node.IsView)
            {
                string viewName;
                BinaryImageDictionary dictionary = null;
                // A custom view stores a serialized dictionary whose CLASSNAME entry names the
                // view; the CUSTOMCRITERIA, SQLQUERY and LAYOUT entries steer the rest of this
                // method.
                if (node.IsCustomView)
                {
                    dictionary = BinaryImageHelper<BinaryImage>.DeserializeBinary<BinaryImageDictionary>(node.CustomViewData);
                    viewName = (string)dictionary["CLASSNAME"];
                }
                else
                {
                    viewName = node.ViewName;
                }

                Form mdiChild = null;
                // Because && binds tighter than ||, this branch runs when there is no dictionary
                // or when it has neither CUSTOMCRITERIA nor SQLQUERY; a dictionary with both keys
                // goes to the SQLQUERY branch.
                if (dictionary == null || !dictionary.Contains("CUSTOMCRITERIA") && !dictionary.Contains("SQLQUERY"))
                {
                    // Non customized views after here
                    Type viewType = WxSystem.DataHelper.GetEntityType(viewName);
                    // When no entity type resolves, the raw view name is passed instead; the node
                    // name serves as the caption.
                    mdiChild = UIController.OpenSplitScreenEntityForm(node, viewType == null ? viewName : viewType.Name, node.Name);
                }
                else if (dictionary.Contains("SQLQUERY"))
                {
                    // Open result grid
                    string sqlSelect = dictionary["SQLQUERY"] as string;
                    // A SQLQUERY value that is not a string leaves mdiChild null, which ends in
                    // the exception below.
                    if (sqlSelect != null)
                    {
                        // The query runs only after the result tab and its grid are found; the
                        // grid's columns are then built from the returned table.
                        mdiChild = UIController.AddTabbedControl(typeof(GridViewResult), node.Name, node.Name);
                        if (mdiChild != null)
                        {
                            var gridControl = mdiChild.FindControl<WxGrid>();
                            if (gridControl != null)
                            {
                                var table = Csla.WORMapper.SQLCommandDataTable.Execute(sqlSelect);
                                gridControl.DataSource = table;
                                gridControl.MainGridView.PopulateColumns(table);
                            }
                        }
                    }
                }
                else
                {
                    // Customized views
                    var criteria = dictionary["CUSTOMCRITERIA"] as CustomTableData.Criteria;
                    if (criteria != null)
                    {
                        // The criteria's table name selects the registered command that owns that
                        // custom table list.
                        var reference = CustomFieldTableDataListCommand.FindCommand(criteria.TableName);
                        if (reference != null)
                        {
                            var mdiTabPage = UIController.FindMdiTabPage(reference);
                            // If no tab for that command is open, the command is run through the
                            // Dispatcher and the tab is looked up again to reach its form. If a
                            // tab already exists, it is only selected and the method returns, so
                            // the saved LAYOUT is not applied to it.
                            if (mdiTabPage == null)
                            {
                                Dispatcher.ExecuteCommand(reference.CommandName, sender);
                                // Success! now we can find windows form 
                                mdiTabPage = UIController.FindMdiTabPage(reference);
                                if (mdiTabPage != null)
                                {
                                    mdiChild = mdiTabPage.MdiChild;
                                }
                            }
                            else
                            {
                                UIController.MdiMgr.SelectedPage = mdiTabPage;
                                return;
                            }
                        }
                    }
                }

                // Every branch that fails to open a form leaves mdiChild null and ends here with
                // the view name in the message.
                if (mdiChild == null)
                {
                    throw new System.InvalidOperationException("Unable to open view " + viewName);
                }

                // See if there are optional grid settings
                if (dictionary != null && dictionary.Contains("LAYOUT"))
                {
                    // The layout can only be applied after a form has been opened, because it
                    // needs that form's WxGrid.
                    WxGrid gridControl = mdiChild.FindControl<WxGrid>();
                    if (gridControl != null)
                    {
                        var serializedData = dictionary["LAYOUT"] as byte[];
                        if (serializedData != null)
                        {
                            using (var stream = new System.IO.MemoryStream(serializedData))
                            {
                                // OnLoadingCustomView receives the whole dictionary before any
                                // layout is restored; the stream is created before this check and
                                // disposed whichever way it goes.
                                if (gridControl.MainGridView.OnLoadingCustomView(dictionary) == false)    // If it returns true - do not load control postion
                                {
                                    gridControl.MainGridView.RestoreLayoutFromStream(stream);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the detail rows behind one system status entry, supplying them through the command's
    /// DataGenerator.
    /// </summary>
    public class SystemStatusCommand : UICommand, IDataGenerator
    {
        public SystemStatusCommand()
            : base("SystemStatus", OnInvoke, OnEnable)
        {
        }

        public DataGeneratorHandler DataGenerator { get; set; }

        private static void OnEnable(object sender, EnableEventArgs args)
        {
            // Enabled only for a SystemStatusObject target whose ListType the user may browse.
            var item = args.Target as SystemStatusObject;
            args.Enabled = item != null && SecurityMgrProxy.HasObjectPermission(item.ListType, Csla.WORMapper.Util.PermissionType.Browse);
        }

        private static void OnInvoke(object sender, InvokeEventArgs args)
        {
            var item = args.Target as SystemStatusObject;
            // Without a detail list there is nothing to show, so the method returns quietly.
            if (item == null || item.DetailList == null)
            {
                return; // Not implemented
            }

            SystemStatusCommand command = (SystemStatusCommand)args.Command;
            // The element type of the detail list decides the generic WORMapperEditableRootList
            // type built on the next line.
            Type itemType = ControlFactory.GetDataSourceListObjectType(item.DetailList);
            Type listType = typeof(Csla.WORMapper.WORMapperEditableRootList<>).MakeGenericType(new Type[] { itemType });
            string primaryKey = DataHelper.GetPrimaryKey(itemType);
            // The detail collection is used directly when it is an IListServer, is already the
            // editable root list type, or its element type has no primary key. Otherwise the
            // static Get method of the list type is called with the list and key, and a result
            // that is not an IList becomes null.
            if ((item.DetailList is DevExpress.Data.IListServer) || item.DetailList.GetType().Equals(listType) || string.IsNullOrEmpty(primaryKey))
            {
                // We use collection for list
                command.DataGenerator = delegate() { return item.DetailList; };
            }
            else
            {
                // We use WORMapper for list
                command.DataGenerator = delegate()
                {
                    return MethodCaller.CallMethod(listType, "Get", BindingFlags.Static | BindingFlags.Public, new object[] { item.DetailList, primaryKey }) as System.Collections.IList;
                };
            }

            // No entity type is passed; the caption is StatusDescription, and the generator has to
            // be assigned before this call.
            UIController.OpenSplitScreenEntityForm(item, (Type)null, item.StatusDescription);
        }
    }

    /// <summary>
    /// Previews the kit status report for one serialized item.
    /// </summary>
    internal class PrintKitStatusCommand : UICommand
    {
        public PrintKitStatusCommand()
            : base("PrintKitStatusReport", OnInvoke, OnEnable)
        {
            Permissions = "Reports:Kits";
            Description = "Kit Status Report";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is ItemSerial;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            ItemSerial serial = e.Target as ItemSerial;
            if (serial == null)
            {
                // OnEnable already restricts the command to ItemSerial targets; any other target
                // reaching invoke throws here.
                throw new ArgumentException("ITEMSERIAL object required");
            }

            // The trailing arguments come in name and value pairs: TheItem gets the item and
            // TheSerialID gets the serial ID, each as a string.
            CmCrystal.PrintAReport("Kit Status.Rpt",
                                    PrintCode.PreviewModal,
                                    "",
                                    "",
                                    "",
                                    "TheItem",
                                    serial.Item.ToString(),
                                    "TheSerialID",
                                    serial.SerialID.ToString());
        }
    }

    /// <summary>
    /// Generates the labels that used to be only generated by a kit issue.
    /// </summary>
    internal class PrintKitComponentLabelsCommand : UICommand
    {
        public PrintKitComponentLabelsCommand()
            : base("PrintKitComponentLabels", OnInvoke, OnEnable)
        {
            Description = "Kit Component labels";
            Permissions = "Reports:Kits";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            // Both targets yield an item number: an ItemSerial through its Item, an INVENTRY
            // directly.
            e.Enabled = e.Target is INVENTRY || e.Target is ItemSerial;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            string theItemNumber = null;
            if (e.Target is ItemSerial)
            {// if it's a ItemSerial make it an Item as they are both dynamic objects.
                theItemNumber = (e.Target as ItemSerial).Item.ItemNumber;
            }
            else if (e.Target is INVENTRY)
            {
                theItemNumber = (e.Target as INVENTRY).ItemNumber;
            }
            else
            {
                throw new NotImplementedException("Kit Component Labels not implemented here");
            }
            using (RptDialog dlg = new RptDialog() { Text = "Kit Component Labels " + theItemNumber })
            {
                // A fresh RangerBO is created for each dialog, and OneItemKey limits the report to
                // the chosen item number.
                dlg.RangerButtons.SetRangerBO(RangerBO.Create());
                dlg.RangerButtons.RangerBO1.OneItemKey = theItemNumber;

                // The one report is custom and ranger buttons not cope well with single reports.
                dlg.RangerButtons.HideExecuteButton();
                dlg.RangerButtons.HideScheduleButton();
                dlg.RangerButtons.AddGeneralTabOnly(typeof(RptKitComponentLabelsControl));
                dlg.RangerButtons.HideTabHeader();
                // The dialog's report list holds only the kit component label report, and the
                // preview, print and send buttons are enabled by hand.
                dlg.RangerButtons.RangerBO1.ReportsChoosen.Add(ChosenReport.Get("Label Kit Component.Rpt", "Kit Component Labels"));

                // Now make the buttons appropriate.
                dlg.RangerButtons.BarLargeButtonPreview.Enabled = true;
                dlg.RangerButtons.BarLargeButtonPrint.Enabled = true;
                dlg.RangerButtons.BarLargeButtonSend.Enabled = true;
                dlg.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Generates the RFID labels from an item or station bin object.
    /// </summary>
    internal class PrintRFIDLabelCommand : UICommand
    {
        public PrintRFIDLabelCommand()
            : base("PrintRFIDTags", OnInvoke, OnEnable)
        {
            Description = "RFID Labels";
            Permissions = "Database Utilities:RFID Definitions,Misc:RFID Assignments";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is STATION || e.Target is INVENTRY || e.Command is PrintRFIDLabelCommand;
        }

        /// <summary>
        /// Builds the RFID label dialog for one item, one station bin, or a batch of received
        /// items.
        /// </summary>
        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            string theKey = string.Empty;           // Attribute name is either Item or CribBin.
            string theAttribute = string.Empty;     // value for above key
            short theItemType = 0;                  // Type code for labels. 0 is used to indicate it is read from the key.
            bool isMultiItemLabels = false;

            using (RptDialog dlg = new RptDialog())
            {
                dlg.RangerButtons.SetRangerBO(RangerBO.Create());
                if (e.Target is INVENTRY)
                {
                    theKey = (e.Target as INVENTRY).ItemNumber;
                    theAttribute = "Item";
                    // Item targets use type code 3, while station targets keep the default 0.
                    theItemType = 3;
                }
                else if (e.Target is STATION)
                {
                    theKey = (e.Target as STATION).CribBin;
                    theAttribute = "CribBin";
                }
                else if (e.Target is IEnumerable<ReceiveOneItem>)
                {
                    isMultiItemLabels = true;
                    IEnumerable<ReceiveOneItem> theReceivedItems = e.Target as IEnumerable<ReceiveOneItem>;
                    var labelCount = new Dictionary<string, int>();
                    foreach (ReceiveOneItem receivedItem in theReceivedItems)
                    {
                        if (labelCount.ContainsKey(receivedItem.CribBin))
                        {
                            labelCount[receivedItem.CribBin] += receivedItem.RecdQuantity;
                        }
                        else
                        {
                            labelCount.Add(receivedItem.CribBin, receivedItem.RecdQuantity);
                        }
                    }
                    dlg.RangerButtons.RangerBO1.RFIDMultiItemKeys = labelCount;
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Target type '{0}' not supported in this context", e.Target.GetType()));
                }

                // Multi-item labels use a fixed title and the per-bin counts; single targets set
                // the title from the attribute and key, plus the one key and its type code.
                if (isMultiItemLabels)
                {
                    dlg.Text = ValviVik.CribMaster.BOL.Properties.Resources.IDS_RFIDLABELSFORRXITEMS;
                }
                else
                {
                    dlg.Text = string.Format(ValviVik.CribMaster.BOL.Properties.Resources.IDS_RFIDLABELSFOR_0_1, theAttribute, theKey);
                    dlg.RangerButtons.RangerBO1.RFIDOneItemKey = theKey;
                    dlg.RangerButtons.RangerBO1.RFIDOneItemType = theItemType;
                }

                // The one report is custom and ranger buttons not cope well with single reports.
                dlg.RangerButtons.HideExecuteButton();
                dlg.RangerButtons.HideScheduleButton();
                dlg.RangerButtons.AddGeneralTabOnly(typeof(RptRFIDLabelControl));
                dlg.RangerButtons.HideTabHeader();
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Opens the PO label dialog for a whole purchase order or for one of its detail lines.
    /// </summary>
    internal class PrintPOLabelsCommand : UICommand
    {
        public PrintPOLabelsCommand()
            : base("PrintPOLabels", OnInvoke, OnEnable)
        {
            Description = "PO Labels";
            Permissions = "Purchasing:Print Purchase Orders";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is PO || e.Target is PODETAIL;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            string vendorPONumber = string.Empty;
            int poNumber = 0;
            int detailNumber = 0;
            if (e.Target is PO)
            {
                PO thePO = e.Target as PO;
                vendorPONumber = thePO.VendorPO;
                poNumber = thePO.PONumber;
            }
            else if (e.Target is PODETAIL)
            {
                PODETAIL thePODetail = e.Target as PODETAIL;
                vendorPONumber = thePODetail.VendorPONumber;
                // A detail line without a PO number yields 0.
                poNumber = thePODetail.PONumber.GetValueOrDefault();
                // Only detail targets set detailNumber, so a PO target leaves PODetailNo untouched
                // below.
                detailNumber = thePODetail.Id;
            }
            else
            {
                throw new NotImplementedException("PO Labels not implemented here");
            }
            using (RptDialog dlg = new RptDialog() { Text = "PO Labels for PO number " + vendorPONumber })
            {
                dlg.RangerButtons.SetRangerBO(RangerBO.Create());
                // The key is the internal PO number as a string, while the title shows the vendor
                // PO number.
                dlg.RangerButtons.RangerBO1.OneItemKey = poNumber.ToString();

                // The one report is custom and ranger buttons not cope well with single reports.
                dlg.RangerButtons.HideExecuteButton();
                dlg.RangerButtons.HideScheduleButton();
                dlg.RangerButtons.AddGeneralTabOnly(typeof(RptPOLabelsControl));
                dlg.RangerButtons.HideTabHeader();
                dlg.StartPosition = FormStartPosition.CenterParent;

                if (detailNumber != 0)
                {
                    // The label control is looked up only after
                    // AddGeneralTabOnly(typeof(RptPOLabelsControl)) has run.
                    dlg.RangerButtons.FindControl<RptPOLabelsControl>().PODetailNo = detailNumber;
                }

                dlg.ShowDialog();
            }
        }
    }

    internal class ReprintIssueReturnLabelsCommand : UICommand
    {
        public ReprintIssueReturnLabelsCommand()
            : base("ReprintIssueReturnLabels", OnInvoke, OnEnable)
        {
            Permissions = "Transaction:Issue Items";
            Description = "Reprint issue/return receipt";
        }

        /// <summary>
        /// Transaction types for which a reprint is offered, compared with TRANS.TypeDescription.
        /// </summary>
        private static String[] theTranses = new string[] { "ISSUE", "ISSKT", "ISSRT", "RETN", "RETKT" };

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            TRANS theTR = e.Target as TRANS;
            bool theValue = false;
            if (theTR != null)
            {
                if (theTranses.Contains(theTR.TypeDescription))
                {
                    theValue = true;
                }
            }
            e.Enabled = theValue;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // Direct cast; a transaction without a BatchId prints nothing.
            TRANS trans = (TRANS)e.Target;
            string[] tranIssueTypes = { "RETN", "RETKT" };
            if (trans.BatchId.HasValue)
            {
                // RETN and RETKT print the receipt reports, and the other allowed types print the
                // pick reports. The second report is printed with a selection formula: a BatchId
                // of 42 gives "{Trans.BatchId} = 42", because the doubled braces escape
                // string.Format.
                if (tranIssueTypes.Contains(trans.TypeDescription))
                {
                    CmCrystal.PrintOneRecordReport("TranRect.rpt", "Trans.BatchID", trans.BatchId.Value, PrintCode.PreviewModal);
                    CmCrystal.PrintAReportIfExists("TranRec2.Rpt", PrintCode.PreviewModal, string.Format("{{Trans.BatchId}} = {0}", trans.BatchId));
                }
                else
                {
                    CmCrystal.PrintOneRecordReport("TranPick.rpt", "Trans.BatchID", trans.BatchId.Value, PrintCode.PreviewModal);
                    CmCrystal.PrintAReportIfExists("TranPic2.Rpt", PrintCode.PreviewModal, string.Format("{{Trans.BatchId}} = {0}", trans.BatchId));
                }
            }
        }
    }

    /// <summary>
    /// Previews the work order report; PrintWOCommand differs only by PrintCode and by an extra
    /// access check in its enable handler.
    /// </summary>
    internal class PreviewWOCommand : UICommand
    {
        public PreviewWOCommand()
            : base("PreviewWO", OnInvoke, OnEnable)
        {
            Description = "Preview";
            Permissions = "Reports:Work Orders";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is WO;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            WO workOrder = (WO)e.Target;
            CmCrystal.PrintOneRecordReport("WorkOrdr.Rpt", "WO.WONo", workOrder.WONo, PrintCode.Preview);
        }
    }

    internal class PrintWOCommand : UICommand
    {
        public PrintWOCommand()
            : base("PrintWO", OnInvoke, OnEnable)
        {
            Description = "Print";
            Permissions = "Reports:Work Orders";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            // Besides the target type, the current user must have access to the same right that is
            // listed in Permissions.
            e.Enabled = e.Target is WO && ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Reports:Work Orders");
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            WO workOrder = (WO)e.Target;
            CmCrystal.PrintOneRecordReport("WorkOrdr.Rpt", "WO.WONo", workOrder.WONo, PrintCode.Print);
        }
    }

    internal class PreviewPOCommand : UICommand
    {
        public PreviewPOCommand()
            : base("PreviewPO", OnInvoke, OnEnable)
        {
            Description = "Preview";
            Permissions = "Purchasing:Print Purchase Orders";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is PO || e.Target is PODETAIL;
        }

        /// <summary>
        /// A detail line is resolved to its purchase order through PO.Get with its PONumber; if no
        /// purchase order is found, nothing is printed.
        /// </summary>
        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            PO thePO = null;
            if (e.Target is PO)
            {
                thePO = (PO)e.Target;
            }
            else if (e.Target is PODETAIL)
            {
                thePO = PO.Get(((PODETAIL)e.Target).PONumber);
            }
            if (thePO != null)
            {
                CmCrystal.PrintReportRequest(new CmReportRequest(thePO.PONumber, PrintCode.Preview));
            }
        }
    }

    internal class PrintPOCommand : UICommand
    {
        public PrintPOCommand()
            : base("PrintPO", OnInvoke, OnEnable)
        {
            Description = "Print";
            Permissions = "Purchasing:Print Purchase Orders";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is PO || e.Target is PODETAIL;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            PO thePO = null;
            if (e.Target is PO)
            {
                thePO = (PO)e.Target;
            }
            else if (e.Target is PODETAIL)
            {
                thePO = PO.Get(((PODETAIL)e.Target).PONumber);
            }
            if (thePO != null)
            {
                CmCrystal.PrintReportRequest(new CmReportRequest(thePO.PONumber, PrintCode.Print));
            }
        }
    }

    /// <summary>
    /// Lets the user send a purchase order now, or queue a server print or a server e-mail job.
    /// </summary>
    internal class SendPOCommand : UICommand
    {
        public SendPOCommand()
            : base("SendPO", OnInvoke, OnEnable)
        {
            Description = "Send";
            Permissions = "Purchasing:Print Purchase Orders";
        }

        private static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is PO || e.Target is PODETAIL;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            PO thePO = null;
            if (e.Target is PO)
            {
                thePO = (PO)e.Target;
            }
            else if (e.Target is PODETAIL)
            {
                thePO = PO.Get(((PODETAIL)e.Target).PONumber);
            }
            // The default address for the PO is looked up and parsed into a Windows-scheme
            // manager, which is then bound to SendForm so the dialog edits the manager's settings.
            TransportManager theManager = TransportManager.Create(TransportScheme.windows);
            TransportManager.GetPOEMailAddressArgs theArgs = new TransportManager.GetPOEMailAddressArgs(thePO.PONumber);

            TransportManager.GetPOEMailAddress(theArgs, true);
            theManager.ParseRawAddress(theArgs.RawAddress);
            using (SendForm dialog = new SendForm() { StartPosition = FormStartPosition.CenterParent })
            {
                BindingSource theSource = new BindingSource();
                theSource.DataSource = theManager;
                dialog.SetBindingSource(theSource);
                // The three checkboxes act independently, so one confirmation can send locally and
                // also queue both server jobs.
                if (dialog.ShowDialog(UIController.MainForm) == DialogResult.OK)
                {
                    if (dialog.SendDataControl1.SendCheckBox.CheckState == CheckState.Checked)
                    {
                        if (theManager != null)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            CmReportRequest request = new CmReportRequest(thePO.PONumber, PrintCode.Export);
                            // The report names are split on '+': for "A.rpt + B.rpt", A is
                            // exported to the decorated file name, and B is exported after
                            // OutputFileName has been cleared.
                            theManager.ParseRawAddress(theManager.DecoratedFileName);
                            request.OutputFileName = theManager.DecoratedFileName;
                            foreach (string repName in theArgs.theRptName.Split('+'))
                            {
                                request.RptName = repName.Trim();
                                theManager.AddFiles(CmCrystal.ExportReportRequest(request));
                                request.OutputFileName = string.Empty;
                            }
                            if (theManager.Scheme != TransportScheme.clipboard)  // Keep the files until the manager is disposed. See D6948.
                            {
                                theManager.Send();
                            }
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    if (dialog.SendDataControl1.ServerPrintCheckBox.CheckState == CheckState.Checked)
                    {
                        // Server work is stored as a saved PersistantJob: the print job uses
                        // PrintCode.Server, and the e-mail job takes its address from
                        // DecoratedFileName.
                        PersistantJob job = PersistantJob.Create(ProcessingCodes.ReportExport);
                        job.TheReportRequest = new CmReportRequest(thePO.PONumber, PrintCode.Server);
                        job.TheReportRequest.AgentDescription = "Server Print PO " + thePO.VendorPO;
                        job.Save();
                    }
                    if (dialog.SendDataControl1.ServerSendCheckBox.CheckState == CheckState.Checked)
                    {
                        PersistantJob job = PersistantJob.Create(ProcessingCodes.ReportEMail);
                        job.TheReportRequest = new CmReportRequest(thePO.PONumber, PrintCode.Email);
                        job.TheReportRequest.AgentDescription = "Server Send PO " + thePO.VendorPO;
                        job.TheReportRequest.EMailAddress = theManager.DecoratedFileName;
                        job.Save();
                    }
                }
            }
        }
    }
}
