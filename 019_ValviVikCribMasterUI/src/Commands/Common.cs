/*
 * Command classes and static command handlers for the CribMaster shell. The command classes open a
 * control type in a tabbed MDI child form through UIController.AddTabbedControl and find the
 * hosted control with ControlFactory.FindControl. Subclasses or delegates then customise it
 * through OnCreateControl. The report variant instead builds a RangerButtonsControl shell and puts
 * the report control into its General page. The static methods match the invoke or enable delegate
 * signatures. Most of them check args.Target for the expected entity, then open a dialog, a tab,
 * or a property page through Dispatcher.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using ViewTechnologies;

namespace ValviVik.CribMaster.UI.Commands
{
    public partial class Common
    {
        #region .. Generic Types And Handlers ..
        /// <summary>
        /// An extended UICommand object that loads a control into a child form on the first
        /// request, toggles between opening that form or bringing it to the front on
        /// subsequent requests, and performs standard authorization checks (permissions).
        /// </summary>
        public class TabbedControlWithPermissions : UICommand
        {
            /// <summary>
            /// Constructs a new instance of TabbedControlWithPermissions and initializes the
            /// individual properties as specified.
            /// </summary>
            public TabbedControlWithPermissions(
                    string commandName, Type controlType, string description)
                : base(commandName, OnInvoke, DefaultOnEnable, description, description)
            {
                // The same type is used both to create the tab and to find the created instance
                // inside the resulting form.
                ControlType = controlType;
            }

            /// <summary>
            /// Gets the user control type that is loaded within new mdi tab pages
            /// to perform the functionality of this command.
            /// </summary>
            public Type ControlType { get; internal set; }

            /// <summary>
            /// Gets a delegate that, if specified, is called when this command's OnCreateControl
            /// method is called.
            /// </summary>
            public Action<Control> ControlCreated { get; internal set; }

            /// <summary>
            /// Runs after the tab form exists and its control has been found. Overrides should call
            /// the base method, or the ControlCreated delegate will no longer run.
            /// </summary>
            public virtual void OnCreateControl(Control c)
            {
                if (ControlCreated != null)
                    ControlCreated(c);
            }

            // ReSharper disable once SuggestBaseTypeForParameter
            private static void OnInvoke(object sender, InvokeEventArgs args)
            {
                // Ignore the sender; we just want the command for declarative purposes...
                var command = (TabbedControlWithPermissions)args.Command;
                Type type = command.ControlType;
                string title = command.Description;

                // The tab's tag is the whole InvokeEventArgs when the invocation carries a target,
                // so the hosted control can reach that target. Without a target, the command
                // itself is the tag.
                var tag = (args.Target != null) ? args : (object)command;
                var form = UIController.AddTabbedControl(type, title, tag, false);
                // The hook runs only when an instance of ControlType is found in the form. The
                // form is shown afterwards, so any changes made by the hook are in place before it
                // is displayed.
                var c = ControlFactory.FindControl(form, command.ControlType);
                if (c != null)
                {
                    command.OnCreateControl(c);
                }

                ControlHelper.ReduceCheckEditArea(c);
                form.Show();
            }

        }

        /// <summary>
        /// Report command. It opens a RangerButtonsControl tab titled with the command's
        /// description and, on first open, places a new instance of ControlType on that control's
        /// General page.
        /// </summary>
        public class ReportTabbedControlWithPermissions : TabbedControlWithPermissions
        {
            public ReportTabbedControlWithPermissions(
                string commandName, Type controlType, string description) : base(commandName,
                controlType, description)
            {
                // Replaces the handler that the base constructor registered, so invoking this
                // command runs the report OnInvoke below instead of the generic tab logic.
                InvokeHandler = OnInvoke;
            }

            /// <summary>
            /// Optional last step of setup. It receives the new report control, the invoke
            /// arguments and the buttons control's RangerBO1, so a caller can preset report
            /// settings.
            /// </summary>
            public Action<Control, InvokeEventArgs, RangerBO> ConfigureReportControl
            {
                get;
                internal set;
            }

            private static void OnInvoke(object sender, InvokeEventArgs args)
            {
                var rptArgs = (ReportTabbedControlWithPermissions)args.Command;
                // The open-tab check uses the description as it stands before the renaming below.
                // On the second invocation the description already holds the renamed title, so the
                // existing tab is found.
                bool isOpen = UIController.FindMdiTabPage(rptArgs.Description) != null;
                
                // The six user-table report commands take their title from the matching entry of
                // UserTableInfoList.GlobalList, using indexes 0 to 5. For example, User3Reports
                // reads entry 2 and becomes that entry's Name followed by " Reports". The tool tip
                // is set to the same text. The global list must hold at least as many entries as
                // the index used.
                switch (args.Command.CommandName)
                {
                    case "User1Reports":
                        args.Command.Description =
                            UserTableInfoList.GlobalList[0].Name + " Reports";
                        args.Command.ToolTip = args.Command.Description;
                        break;
                    case "User2Reports":
                        args.Command.Description =
                            UserTableInfoList.GlobalList[1].Name + " Reports";
                        args.Command.ToolTip = args.Command.Description;
                        break;
                    case "User3Reports":
                        args.Command.Description =
                            UserTableInfoList.GlobalList[2].Name + " Reports";
                        args.Command.ToolTip = args.Command.Description;
                        break;
                    case "User4Reports":
                        args.Command.Description =
                            UserTableInfoList.GlobalList[3].Name + " Reports";
                        args.Command.ToolTip = args.Command.Description;
                        break;
                    case "User5Reports":
                        args.Command.Description =
                            UserTableInfoList.GlobalList[4].Name + " Reports";
                        args.Command.ToolTip = args.Command.Description;
                        break;
                    case "User6Reports":
                        args.Command.Description =
                            UserTableInfoList.GlobalList[5].Name + " Reports";
                        args.Command.ToolTip = args.Command.Description;
                        break;
                }
                
                // The description is passed as both title and tag. The result is cast to XtraForm,
                // so AddTabbedControl must return one for this path.
                var form = (XtraForm) UIController.AddTabbedControl(
                    typeof( RangerButtonsControl ), rptArgs.Description, rptArgs.Description );

                // If the window is open this will be our instance
                if (isOpen)
                {
                    return;
                }

                // The report control is built through reflection, so ControlType needs a public
                // parameterless constructor. Its name follows the same type-name-plus-"1" pattern
                // used to find the buttons control.
                Control userControl = (Control)Activator.CreateInstance(rptArgs.ControlType);
                userControl.Name = rptArgs.ControlType.Name + "1";
                string buttonName = typeof (RangerButtonsControl).Name + "1";
                // The buttons control is searched for recursively by its conventional name. If no
                // match is found, the tab lacks the expected shell and InvalidOperationException
                // is thrown.
                Control[] controls = form.Controls.Find( buttonName, true );
                
                if (controls.Length != 0)
                {
                    var control = (RangerButtonsControl) controls[0];

                    ( (RangerButtonsControl) controls[0] ).XXtraTabControl
                        .TabPages.Remove( control.SchedulePage );

                    // Every report loses the Schedule page and the Execute button. The report
                    // control fills the General page, which is then selected.
                    userControl.Dock = DockStyle.Fill;
                    control.GeneralPage.Controls.Add( userControl );
                    control.HideExecuteButton();
                    // Controls[0] is read as the report control just added, which assumes the
                    // General page held no other control beforehand. The schedule button stays
                    // only when the report reports that it can schedule.
                    if (!( (IRptControl) control.GeneralPage.Controls[0] ).CanSchedule())
                    {
                        control.HideScheduleButton();
                    }
                    control.XXtraTabControl.SelectedTabPage = control.GeneralPage;

                    // Reports that use the More dialog get a RangerMoreControl bound to the same
                    // RangerBO1 as the buttons control, so both pages edit one set of settings.
                    // All other reports lose the More page and the tab header, which leaves only
                    // the General page.
                    if (( (IRptControl) control.GeneralPage.Controls[0] ).UsesMoreDialog())
                    {
                        var rangerMore = (Control) Activator.CreateInstance( typeof (RangerMoreControl));
                        rangerMore.Dock = DockStyle.Fill;
                        rangerMore.Name = rangerMore.GetType().Name + "1";
                        control.MorePage.Controls.Add( rangerMore );
                        ((RangerMoreControl)rangerMore).SetRangerBO( control.RangerBO1 );
                    }
                    else
                    {
                        ( (RangerButtonsControl) controls[0] ).XXtraTabControl.TabPages.Remove(
                            control.MorePage );
                        ( (RangerButtonsControl)controls[0] ).HideTabHeader();
                    }

                    // The base hook and its ControlCreated delegate run before
                    // ConfigureReportControl, so the delegate sees a control that has already been
                    // customised.
                    rptArgs.OnCreateControl( userControl );

                    if (rptArgs.ConfigureReportControl != null)
                    {
                        rptArgs.ConfigureReportControl(userControl, args, control.RangerBO1 );
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }

        }

        /// <summary>
        /// A command that is always enabled and, when invoked, closes UIController's main form.
        /// </summary>
        public class ApplicationExitCommand : UICommand 
        {
            public ApplicationExitCommand( ) 
                : base("ApplicationExit",
                       OnInvoke,
                       OnEnable )
            {
                
            }

            private static void OnEnable( object sender, EnableEventArgs e )
            {
                e.Enabled = true;
            }

            private static void OnInvoke( object sender, InvokeEventArgs e)
            {
                UIController.MainForm.Close();     
            }

        }

        /// <summary>
        /// Generic host command. AddTabbedControl creates the ControlType container, and this
        /// command then creates a fresh T, lets the hook adjust it, and docks it to fill that
        /// container.
        /// </summary>
        public class TabbedControlHostWithPermissions<T> : UICommand
            where T : Control 
        {
            public TabbedControlHostWithPermissions(
                string commandName, Type controlType, string description) 
                : base(commandName, OnInvoke, DefaultOnEnable, description, description)
            {
                ControlType = controlType;
            }

            public Type ControlType { get; internal set; }

            public Action<T> ControlCreated { get; internal set; }

            public virtual void OnCreateControl(T c)
            {
                if (ControlCreated != null)
                    ControlCreated(c);
            }

            /// <summary>
            /// Optional override for the tab tag. Without it, OnGetTag returns the command itself,
            /// even when the invocation has a target; this differs from
            /// TabbedControlWithPermissions.
            /// </summary>
            public Func<InvokeEventArgs, object> GetTag { get; internal set; }

            public virtual object OnGetTag(InvokeEventArgs args)
            {
                return (GetTag != null) ? GetTag(args) : args.Command;
            }

            private static void OnInvoke(object sender, InvokeEventArgs args)
            {
                var command = (TabbedControlHostWithPermissions<T>)(args.Command);
                object tag = command.OnGetTag(args);
                var form = UIController.AddTabbedControl(command.ControlType, command.Description, tag);
                var control = ControlFactory.FindControl(form, command.ControlType);
                if (control != null)
                {
                    // T is created through Activator, so it needs a public parameterless
                    // constructor. OnCreateControl runs before Dock is set and before the control
                    // is added, so during the hook the new control has no parent.
                    var c = Activator.CreateInstance<T>();
                    command.OnCreateControl(c);
                    c.Dock = DockStyle.Fill;
                    control.Controls.Add(c);
                }
            }
        }

        #endregion .. Generic Types And Handlers ..

        /// <summary>
        /// The data source dialog is modal and disposed by the using block. The data source is
        /// reloaded only when the user closes the dialog with OK.
        /// </summary>
        public static void DisplayDataSourceForm( object sender, UICommand.InvokeEventArgs e )
        {
            using ( FormDataSource frm = new FormDataSource() )
            {
                if ( frm.ShowDialog( ) == DialogResult.OK ) 
                {
                    WxSystem.LoadDataSource(  );
                }
            }
        }

        /// <summary>
        /// Generic invoke handler that creates a new form of type F, centres it on its parent and
        /// shows it modally. The form is released when the handler returns.
        /// </summary>
        public static void DisplayForm<F>( object sender, UICommand.InvokeEventArgs e ) 
            where F : Form, new() 
        {
            using ( F f = new F() )
            {
                f.StartPosition = FormStartPosition.CenterParent;
                using ( f )
                {
                    f.ShowDialog( );
                }
            }
        }

        /// <summary>
        /// Enable handler for kit-assembly commands. The target may be an item number string, an
        /// INVENTRY or a STATION; any other target, including null, leaves the command disabled.
        /// </summary>
        public static void KitAssemblyAllowedForTarget( 
            object sender, 
            UICommand.EnableEventArgs args )
        {
            bool enabled = false;

            // The specified async. item number must be of ItemType = KitAssembly, 
            // and must NOT be marked InactiveItem
            if ( args.Target is string )
            {
                // For an item number, the command is enabled when the filtered count finds at
                // least one row. A NULL INACTIVEITEM counts as active.
                enabled = INVENTRY.Count(
                    "ITEMNUMBER={0} AND ITEMTYPE=4 and (INACTIVEITEM IS NULL OR INACTIVEITEM=0)",
                    args.Target ) > 0;
            }
            else if ( args.Target is INVENTRY )
            {
                INVENTRY item = (INVENTRY) args.Target;
                // Comparing the nullable InactiveItem with true treats both null and false as
                // active.
                enabled = item.IsItemType( ItemTypes.KitAssembly ) &&
                          !( item.InactiveItem == true );
            }
            else if ( args.Target is STATION )
            {
                STATION station = (STATION) args.Target;
                // A station with no inventory item disables the command before the item checks
                // run.
                enabled = station.InventoryItem != null &&
                          station.InventoryItem.IsItemType( ItemTypes.KitAssembly ) &&
                          !( station.InventoryItem.InactiveItem == true );
            }

            args.Enabled = enabled;
        }

        /// <summary>
        /// Lets the user pick a View Technologies zone and link it to the target crib. The link is
        /// made by writing the zone name to the crib's UDFVTZONENAME custom field and assigning a
        /// CribZone. If another crib already holds the zone, the user is asked whether to move it;
        /// answering No changes nothing.
        /// </summary>
        public static void DisplayViewTechnologyZonesList( object sender, UICommand.InvokeEventArgs args )
        {
            var viewTechZoneFrm = new ViewTechnologyZonesForm( );
             
            UIController.ShowModalDialog( viewTechZoneFrm, "View Technologies Zone", args.Command.Description );

            if ( viewTechZoneFrm.DialogResult == DialogResult.OK )
            {
                ViewTechnologies.Zone selectedZone = viewTechZoneFrm.selectedZone;
                Crib targetCrib = args.Target as Crib;
                // The current crib is re-read by its key, so the edits below are made to a freshly
                // loaded Crib rather than to args.Target itself.
                Crib currentCrib = Crib.GetFirst( "Crib={0}", string.Empty, targetCrib.ToString() );
                // A crib already holding this zone is found through its custom field. A null
                // result means the zone is unassigned and takes the else branch.
                Crib crib = Crib.GetFirst( "UDFVTZONENAME={0}", string.Empty, selectedZone.name );

                if ( crib != null )
                {
                    if ( MessageBox.Show(
                        $"Zone {selectedZone.name} is assigned to Crib {crib} \n\nWould you like to re-assign to Crib {currentCrib}?",
                        "Crib to Zone Association", MessageBoxButtons.YesNo ) == DialogResult.Yes )
                    {
                        ((IWxCustomFields)crib)["UDFVTZONENAME"] = null;
                        // The old crib is cleared and saved, and its CribZone is deleted, before
                        // the zone is assigned and saved on the current crib.
                        crib.Save();

                        ((IWxCustomFields)currentCrib)["UDFVTZONENAME"] = selectedZone.name;

                        new CribZone( (int)crib.CribMember, selectedZone.id ).Delete();

                        new CribZone( (int)currentCrib.CribMember, selectedZone.id ).Assign();
                        currentCrib.Save();
                    }
                }
                else
                {
                    ((IWxCustomFields)currentCrib)["UDFVTZONENAME"] = selectedZone.name;
                    new CribZone( (int)currentCrib.CribMember, selectedZone.id ).Assign();
                    currentCrib.Save();
                }
            }
        }

        /// <summary>
        /// Opens the DataDictionary split screen and tags its delete button with the
        /// DeleteCustomFieldCommand name. It also restricts editing of rows that carry a lookup
        /// table: such a row stays editable only in ColumnLabel, DisplayOption and Category, while
        /// a row with an empty LookupTable is editable in every column.
        /// </summary>
        public static void DisplayCustomFieldsList(object sender, UICommand.InvokeEventArgs args)
        {
            Form form = UIController.OpenSplitScreenEntityForm(args.Command, "DataDictionary", args.Command.Description);
            if (form != null)
            {
                var dataDictionaryHost = ControlFactory.FindControl<WxGridHost>(form);
                if (dataDictionaryHost != null)
                {
                    dataDictionaryHost.GenericDeleteButton.Tag = "DeleteCustomFieldCommand";
                    //  Find the associated grid
                    var grid = ControlFactory.FindControl<WxGrid>(dataDictionaryHost);
                    if (grid != null)
                    {
                        // Change readonly state of rows based on whether the row represents an association field
                        grid.MainGridView.RowCellReadOnly += (s2, e) =>
                        {
                            // Each cell starts as editable, and only the lookup-table case below
                            // marks it read-only.
                            e.ReadOnly = false;
                            var dataDictionary = grid.MainGridView.GetRow(e.RowHandle) as DataDictionary;
                            if (dataDictionary != null && !string.IsNullOrEmpty(dataDictionary.LookupTable)
                                && e.Column.FieldName != "ColumnLabel" && e.Column.FieldName != "DisplayOption"
                                && e.Column.FieldName != "Category")
                            {
                                e.ReadOnly = true;
                            }
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Opens an AuthorizePurchasing control for the given action type in a new tab. The control
        /// is supplied through a factory delegate, and the tag follows the same rule as
        /// TabbedControlWithPermissions: the args when a target exists, otherwise the command. The
        /// cast requires the invoking command to be a TabbedControlWithPermissions.
        /// </summary>
        public static void CustomPurchaseScreen(object sender, UICommand.InvokeEventArgs args, PurchaseActionType actionType)
        {
            var command = (TabbedControlWithPermissions)(args.Command);
            Func<Control> redirectControl = () =>
            {
                return new AuthorizePurchasing() {ActionType = actionType};
            };

            string commandDescription = command.Description;
            var argOrCommand = (args.Target != null) ? args : (object)command;

            UIController.AddTabbedControl(redirectControl, commandDescription, argOrCommand);
        }

        /// <summary>
        /// Same pattern as CustomPurchaseScreen, but the tab hosts a GaugeCalSelectionControl built
        /// for the given gauge action type.
        /// </summary>
        public static void CustomGaugeItemSelectScreen(object sender, UICommand.InvokeEventArgs args, SerialItemManager.GaugeItemActionType actionType)
        {
            var command = (TabbedControlWithPermissions)(args.Command);
            Func<Control> redirectControl = () =>
            {
                return new GaugeCalSelectionControl(actionType);
            };

            string commandDescription = command.Description;
            var argOrCommand = (args.Target != null) ? args : (object)command;

            UIController.AddTabbedControl(redirectControl, commandDescription, argOrCommand);
        }

        /// <summary>
        /// Open an adhoc STATION object propertypage so the user can create a rework item as though it were a regular
        /// station object
        /// </summary>
        /// <param name="sender">object that sent the command</param>
        /// <param name="args">UICommand arguments</param>
        public static void CreateReworkBin(object sender, UICommand.InvokeEventArgs args)
        {
            // Non-station targets and stations that are not reworkable are ignored. Each later
            // prompt aborts the whole operation unless the user answers Yes.
            STATION targetStation = args.Target as STATION;
            if (targetStation == null || !targetStation.IsReworkable)
            {
                return;
            }

            // Check for an existing bin for this item before adding a new one
            if (!string.IsNullOrEmpty(targetStation.InventoryItem.ReworkedItemNumber))
            {
                // Looks in the same crib for a station that already holds the configured reworked
                // item number. A match needs an extra confirmation before continuing.
                STATION existingReworkedStation = STATION.GetFirst("ITEM={0} AND CRIB={1}", "CRIBBIN", targetStation.InventoryItem.ReworkedItemNumber, targetStation.Crib);
                if (existingReworkedStation != null)
                {
                    //Bin "{0}" already exists and is configured as the reworked bin for "{1}". Would you like to continue?
                    if (DialogResult.Yes != WxMessageBox.Show(Resources.IDS_REWORKBINALREADYEXISTS, MessageBoxButtons.YesNo, MessageBoxIcon.Error, existingReworkedStation.CribBin, targetStation.InventoryItem.ReworkedItemNumber))
                    {
                        return;
                    }
                }
            }

            // Check if this is already a reworked bin before adding a new one
            if (targetStation.InventoryItem.IsReworkedItem())
            {
                if (WxMessageBox.Show(Resources.IDS_WARNINGTHISBINMAYALREADYBEAREWORKBIN, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }
            }

            // If this item is toolrequired and reworkable, show a warning about a rework bin associated with this item
            // that doesn't exist
            if (DialogResult.Yes != WxMessageBox.Show(Resources.IDS_CREATEANEWREWORKEDBINTO, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                return;
            }

            // Add a new object, copied from the original
            INVENTRY parentInventory;
            // When no rework item exists yet, one is created from a freshly refreshed copy of the
            // parent item. Its number gets an "R" suffix and its descriptions get " REWORKED"; for
            // example, item "ABC" with description "Drill" becomes "ABCR" with "Drill REWORKED".
            // All other listed fields are copied unchanged.
            if (targetStation.InventoryItem.ReworkItem == null)
            {
                //The reworked item has not been created. Create an item for the reworked item? 
                if (WxMessageBox.Show(Resources.IDS_THEREWORKITEMHASNOTBEENCREATED, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                // Get the inventory item refreshed
                parentInventory = targetStation.InventoryItem.Refresh();
                
                INVENTRY newInventory = INVENTRY.Create();
                newInventory.AccessCode = parentInventory.AccessCode;
                newInventory.AccessCodeEx = parentInventory.AccessCodeEx;
                newInventory.Description1 = parentInventory.Description1;

                // SetReworkableItemProperties
                newInventory.Description1 += " REWORKED";
                // SetReworkableItemProperties
                newInventory.Description2 = parentInventory.Description2;
                newInventory.ItemClass = parentInventory.ItemClass;
                newInventory.ItemNumber = parentInventory.ItemNumber;

                // setReworkableItemProperties
                newInventory.ItemNumber += "R";
                newInventory.ItemType = parentInventory.ItemType;
                newInventory.Price = parentInventory.Price;
                newInventory.ShortDesc = parentInventory.ShortDesc;
                
                // SetReworkableItemProperties
                newInventory.ShortDesc += " REWORKED";
                newInventory.UPCCode = parentInventory.UPCCode;

                // Need to call save method explicitly here so that parent is persisted in database. Reworkable newInventory save
                // will fail if save method is not called explicitly
                if (ExceptionHelper.ShowWarningsOrErrors(newInventory))
                {
                    newInventory = newInventory.Save();
                }
                else
                {
                    return;
                }

                // The parent records the new item number, and the saved instance returned by Save
                // replaces the local reference.
                parentInventory.ReworkedItemNumber = newInventory.ItemNumber;
                parentInventory = parentInventory.Save();
            }
            // The new station is not saved here. Its bin and item are the target's values with "R"
            // appended, for example bin "A1" becomes "A1R", and the user completes and saves it in
            // the property page.
            STATION newStation = STATION.Create();
            newStation.CribBin = targetStation.CribBin + "R";
            newStation.Item = targetStation.Item + "R";
            UIController.OpenPropertyPageInForm(typeof(STATION), newStation);
        }

        /// <summary>
        /// Asks for confirmation, showing the reservation number and line count, then opens the
        /// copy from CreateLike in a property page.
        /// </summary>
        public static void CreateLikeReservation(object sender, UICommand.InvokeEventArgs args)
        {
            if (args.Target is Reservation)
            {
                var reservation = (Reservation)args.Target;
                if (DialogResult.Yes == WxMessageBox.Show("Create copy of Reservation #{0} with {1} line items?",
                    MessageBoxButtons.YesNo, reservation.ReservationNo, reservation.ReservationDetailList.Count))
                {
                    var newres = reservation.CreateLike();
                    // The SuspendAutoSave flag is held as true only while the property page
                    // command is dispatched. The copy is not saved by this method.
                    using (new AutoLocalContext<bool>(true, "SuspendAutoSave"))
                    {
                        Dispatcher.ExecuteCommand("PropertyPage", sender, newres);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as CreateLikeReservation, applied to a Request and its detail lines.
        /// </summary>
        public static void CreateLikeRequest(object sender, UICommand.InvokeEventArgs args)
        {
            if (args.Target is Request)
            {
                Request request = (Request)args.Target;
                if (DialogResult.Yes == WxMessageBox.Show("Create copy of Request #{0} with {1} line items?",
                    MessageBoxButtons.YesNo, request.ReqNo, request.RequestDetailList.Count))
                {
                    Request newreq = request.CreateLike();
                    using (new AutoLocalContext<bool>(true, "SuspendAutoSave"))
                    {
                        Dispatcher.ExecuteCommand("PropertyPage", sender, newreq);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the employee for a new labor entry: the current user if they already have any
        /// labor line on this WO, otherwise the WO's assigned employee. An open entry of the
        /// current user is reused; an open entry is one whose duration is null or 0. For example,
        /// if the current user has a line with duration 0, that line is refreshed and opened
        /// instead of creating a new one.
        /// </summary>
        public static void LogLabor(object sender, UICommand.InvokeEventArgs args)
        {
            if (args.Target is WO)
            {
                WO wo = (WO)args.Target;
                string empId = string.Empty;
                if (wo.WOLaborList.Count(x => string.Equals(x.WOLaborEmployeeID, EMPLOYEE.GetCurrentUserId())) > 0)
                {
                    empId = EMPLOYEE.GetCurrentUserId();
                }
                else
                {
                    empId = wo.AssignedToEmployee;
                }

                WOLabor labor = wo.WOLaborList.FirstOrDefault(x => string.Equals(x.WOLaborEmployeeID, EMPLOYEE.GetCurrentUserId()) && x.WOLaborDuration.GetValueOrDefault(0) == 0);
                if (labor == null)
                {
                    // A new labor line is created for the chosen employee. The open-entry search
                    // above matches only the current user, whatever empId holds.
                    labor = WOLabor.Create(wo, false);
                    labor.WOLaborEmployeeID = empId;
                }
                else
                {
                    labor = labor.Refresh();
                }
                using (new AutoLocalContext<bool>(true, "SuspendAutoSave"))
                {
                    Dispatcher.ExecuteCommand("PropertyPage", sender, labor);
                }
            }
        }

        /// <summary>
        /// Creates a pending order prefilled with the work order's number and opens it in a
        /// property page without saving it.
        /// </summary>
        public static void RequestWOPurchase(object sender, UICommand.InvokeEventArgs args)
        {
            if (args.Target is WO)
            {
                WO wo = (WO)args.Target;
                PendingOrder po = PendingOrder.Create();
                po.WONo = wo.WONo;

                // Launch PO Property Page
                Dispatcher.ExecuteCommand("PropertyPage", sender, po);
            }
        }

        /// <summary>
        /// Opens the WO split screen and groups its grid by AssignedToEmployee. If the host or the
        /// column is missing, the grid is left ungrouped.
        /// </summary>
        public static void DisplayWOAssignments(object sender, UICommand.InvokeEventArgs args)
        {
            Form form = UIController.OpenSplitScreenEntityForm(args.Command, "WO", args.Command.Description);
            if (form != null)
            {
                var woHost = ControlFactory.FindControl<WxGridHost>(form);
                if (woHost != null)
                {
                    var column = woHost.Grid.MainGridView.Columns.ColumnByFieldName("AssignedToEmployee");
                    if (column != null)
                    {
                        column.Group();
                    }
                }
            }
        }

        /// <summary>
        /// Same copy-and-open flow as the other CreateLike handlers. The prompt shows the work
        /// order ID with its task and line-item counts.
        /// </summary>
        public static void CreateLikeWorkOrder(object sender, UICommand.InvokeEventArgs args)
        {
            if (args.Target is WO)
            {
                WO wo = (WO)args.Target;
                if (DialogResult.Yes == WxMessageBox.Show("Create copy of Work Order '{0}' with {1} tasks and {2} line items?",
                    MessageBoxButtons.YesNo, wo.WOID, wo.WOTaskList.Count, wo.WOTaskItemList.Count))
                {
                    var newWO = wo.CreateLike();
                    using (new AutoLocalContext<bool>(true, "SuspendAutoSave"))
                    {
                        Dispatcher.ExecuteCommand("PropertyPage", sender, newWO);
                    }
                }
            }
        }

        /// <summary>
        /// The stored file name is passed through PrepareLinkName and then opened with the shell
        /// "open" verb, so the system's default handler for that file is used.
        /// </summary>
        public static void OpenLink(object sender, UICommand.InvokeEventArgs args)
        {
            var link = args.Target as LinkedFiles;
            if (link != null)
            {
                Shell.Execute(LinkedFiles.PrepareLinkName(link.FileName), "open", string.Empty);
            }
        }

        /// <summary>
        /// Backs up SQL Server or SQL Server CE databases to a file chosen by the user. Any other
        /// provider throws NotSupportedException before a dialog is shown.
        /// </summary>
        public static void BackupDatabase(object sender, UICommand.InvokeEventArgs args)
        {
            //used for SQL Express
            Wilson.ORMapper.Provider provider = DatabaseHelper.GetProvider( ).Provider;

            if (provider == Wilson.ORMapper.Provider.MSSqlServer ||
                provider == Wilson.ORMapper.Provider.MSSqlServerCE)
            {
                string dbName = Cfg.GetDatabaseName(SchemaCategory.IndustryPro.ToString( ));
                
                // The suggested name is the database name plus the current FILETIME value, for
                // example "name_133000000000000000.bak", so repeated backups get distinct default
                // names.
                var ofd = new SaveFileDialog
                {
                    FileName = $@"{dbName}_{DateTime.Now.ToFileTime()}.bak",
                    Filter = "(SQL Server Backup files) *.bak | *.bak"
                };

                var result = ofd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    var databasePath = ofd.FileName;
                    try
                    {
                        // Closing brackets are doubled inside the bracketed identifier and single
                        // quotes are doubled inside the string literal. For example, the path
                        // C:\a'b.bak becomes C:\a''b.bak.
                        string safeDbName = dbName?.Replace("]", "]]");
                        string safePath = databasePath.Replace("'", "''");
                        // WITH INIT makes SQL Server overwrite any backup sets already in the
                        // target file instead of appending to them.
                        SQLCommand<int, SQLCommand>.Execute(
                            $@"BACKUP DATABASE [{safeDbName}] TO DISK='{safePath}' WITH INIT");
                        WxMessageBox.Show("Backup was succesful");
                    }
                    catch (Exception exc)
                    {
                        // Reports the message nested two levels deep when present, otherwise the
                        // outer exception's message.
                        string message = exc.InnerException?.InnerException?.Message ?? exc.Message;
                        WxMessageBox.Show( $@"Backup database failed: {message}");
                    }
                }
            }
            else
            {
                throw new NotSupportedException("Cannot create a backup of non-SQL databases");
            }
        }

        /// <summary>
        /// Resets the computer name associated with this crib.  No combination of devices may be associated
        /// with the same crib number.  Resetting the computer name, without changing the device, will
        /// cause the device to no longer be associated with the crib, and a new crib will need to be
        /// selected when the device is subsequently used.
        /// </summary>
        /// <param name="sender">What sent this command</param>
        /// <param name="args">Arguments to the command. In this case, a crib</param>
        public static void ResetDeviceComputerName(object sender, UICommand.InvokeEventArgs args)
        {
            // The device name is cleared only after two separate Yes answers; No or Cancel at
            // either prompt leaves the crib unchanged. Targets that are not Crib instances are
            // ignored.
            if (args.Target is Crib)
            {
                var crib = (Crib)args.Target;
                if (WxMessageBox.Show( "Crib {0} is currently associated with vending device '{1}'. Press Yes to reset the device name. Press No to keep the current device name.",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, crib.CribMember, crib.DeviceComputerName ) ==
                    DialogResult.Yes)
                {
                    if (WxMessageBox.Show("Warning! Incorrectly resetting the device name can result in data exposure. Press Yes to confirm the device name reset. Press No to keep the current device name",
                     MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        crib.DeviceComputerName = null;

                        if (EditManager.Save(crib, false) == null) // Check warnings and errors
                            crib.Save(); // Save if there were no warnings or errors
                    }
                }
            }
        }
        /// <summary>
        /// Hosts the merge control for this form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="UICommand.InvokeEventArgs"/> instance containing the event data.</param>
        public static void MergeRecord(object sender,
                                       UICommand.InvokeEventArgs args)
        {
            // Targets that do not implement IMergable are ignored. Otherwise the merge control is
            // opened in a tab titled "Merge Selection".
            object mergable = args.Target;
            if ( !( mergable is IMergable ) )
            {
                return;
            }

            #region split control instance creation and setup

            var mergeControl = new MergeControl2((IMergable)mergable);

            Form mergeForm =
            UIController.AddTabbedControl(mergeControl, "Merge Selection");

            // The control's Done event closes the hosting tab form, so finishing a merge removes
            // its tab.
            mergeControl.Done += (a, b) => mergeForm.Close();

            #endregion split control instance creation and setup
        }

        /// <summary>
        /// Targets without IPrimaryKey are ignored. The rename control is shown in a modal form
        /// that closes when the control raises Done and is disposed when ShowDialog returns.
        /// </summary>
        public static void RenameRecord( object sender,
                                                UICommand.InvokeEventArgs args )
        {
            object primaryKey = args.Target;
            if ( !( primaryKey is IPrimaryKey ) )
            {
                return;
            }

            #region split control instance creation and setup

            var renameRecordControl = new RenameRecordControl( (IPrimaryKey)primaryKey );

            XtraForm renameRecordForm =
                ControlFactory.CreateControlForm( "Rename Record", renameRecordControl, true, true );

            renameRecordControl.Done += (a, b) => renameRecordForm.Close();
            // The form is half the width and half the height of the working area of the screen
            // showing the main form; for example, a 1920 by 1040 working area gives a 960 by 520
            // form.
            renameRecordForm.Size = new Size( Screen.GetWorkingArea( UIController.MainForm ).Width / 2,
                                       Screen.GetWorkingArea( UIController.MainForm ).Height / 2 );
            using ( renameRecordForm )
            {
                renameRecordForm.ShowDialog( );
            }

            #endregion split control instance creation and setup
        }
    }
}
