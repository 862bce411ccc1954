/*
 * Shows the PDFs and images linked to the object in UIController.Global._tempIssueObject, which
 * may be an inventory item, a station bin or a serial-ID display object, and lets the user page
 * through them or issue the item. The parameterless constructor decides whether the issue button
 * is enabled, gathers links from the serial, bin and item tables, and passes them to SetLinks,
 * which shows index 0 through LoadLink. Next and Previous step around that list using _currentIdx,
 * wrapping at both ends. Issuing either hands off to a drawer-opening state transition or issues
 * directly and then picks the next screen state. The screen reads the shared temp object during
 * construction and sets it to null when disposed.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.CribMaster.Localization;
using CommonResources;
using Csla.Validation;
using ValviVik.ATR.BOL.Properties;
using Csla;
using Csla.WORMapper;
using STATION = ValviVik.ATR.Data.STATION;
using LinkedFiles = ValviVik.CribMaster.Data.LinkedFiles;

namespace ValviVik.ATR.Controls.Screens
{
    public partial class ItemInfoScreen : DevExpress.XtraEditors.XtraUserControl, IHaveState
    {
        /// <summary>
        /// Set only by the second constructor when the issue button is hidden, and passed to
        /// SwitchScreens by the Return To button; otherwise it stays null.
        /// </summary>
        object[] _previousParams;
        /// <summary>
        /// Return To target used unless the second constructor replaces it.
        /// </summary>
        Type _previousScreenType = typeof(IssueScreen);

        /// <summary>
        /// Placeholder entry in the link list. LoadLink matches it by exact string equality and
        /// shows the embedded logo instead of reading a file, but only after IsSupportedImage has
        /// accepted the string.
        /// </summary>
        internal static readonly string defaultImageFile = "Resources.cm_logo.png";
        /// <summary>
        /// Copy of the list last given to SetLinks; null until SetLinks receives a non-null list.
        /// </summary>
        List<string> _links;
        /// <summary>
        /// Index of the link last loaded, -1 before any. NextLink and PrevLink step from it, and
        /// LoadLink wraps values that fall outside the list.
        /// </summary>
        int _currentIdx = -1;
        /// <summary>
        /// Re-entrancy guard for IssueSelectedItems.
        /// </summary>
        bool _issuing = false;

        /// <summary>
        /// Does all lookups synchronously while the wait cursor is shown, so building this screen
        /// costs one or more linked-file queries.
        /// </summary>
        public ItemInfoScreen()
        {
            InitializeComponent();

            // Translation is skipped in the designer, where the runtime helpers are not needed.
            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }

            // Both branches of the check below assign Enabled again, so this value is always
            // replaced.
            issueButton.Enabled = UIController.Global._tempIssueObject != null;
            if (Settings.Default.IssueButtonSaysOpen)
            {
                issueButton.Caption = $"{Keywords.Open}";
            }

            // If the user has already opened the door, do not allow them to open again
            AdjustCountScreen.SerialIDDisplayObject sidDisplayObject = UIController.Global._tempIssueObject as AdjustCountScreen.SerialIDDisplayObject;
            STATION binInfo = UIController.Global._tempIssueObject as STATION;
            Inventry itemInfo = null;
            string message = string.Empty;
            // Blocks a second open only when the setting is on, the door was already opened, and
            // RFID or port hardware is present.
            if (Settings.Default.DisableOpenAfterIssue && UIController.Global.AlreadyOpened && (MachineManager.GlobalManager.HaveRFIDMachine() || MachineManager.GlobalManager.HavePort()))
            {
                issueButton.Enabled = false;
            }
            else
            {
                // CanIssue has one overload for bins and one for items; the message it returns is
                // not shown here.
                if (binInfo == null)
                {
                    itemInfo = UIController.Global._tempIssueObject as Inventry;
                    issueButton.Enabled = ATRLiteManager.Global.CanIssue(itemInfo, false, out message);
                }
                else
                {
                    issueButton.Enabled = ATRLiteManager.Global.CanIssue(binInfo, out message);
                }
            }
            // Keys are chosen by priority: serial object, then station, then inventory item. A
            // serial object supplies item, bin and serial; a STATION supplies item and bin; an
            // Inventry supplies only the item number.
            string itemNumber = sidDisplayObject != null ? sidDisplayObject.Item : binInfo != null ? binInfo.Item : itemInfo != null ? itemInfo.ItemNumber : string.Empty;
            string bin = sidDisplayObject != null ? sidDisplayObject.CribBin : binInfo != null ? binInfo.CribBin : string.Empty;
            string sid = sidDisplayObject != null ? sidDisplayObject.SerialId : string.Empty;

            // LoadingRoutineStart and LoadingRoutineDone bracket the link lookups.
            this.Cursor = Cursors.WaitCursor;
            UIController.Global.LoadingRoutineStart();

            // Links are added serial first, then bin, then item, and this is the order Next steps
            // through them.
            List<string> links = new List<string>();
            if (!string.IsNullOrEmpty(sid))
            {
                links.AddRange(ATRLiteManager.Global.GetLinkedFiles(sid, LinkedFiles.TableTypes.Serials, false));
            }

            if (!string.IsNullOrEmpty(bin))
            {
                links.AddRange(ATRLiteManager.Global.GetLinkedFiles(bin, LinkedFiles.TableTypes.CribBins, false));
            }

            if (!string.IsNullOrEmpty(itemNumber))
            {
                // When the temp object was not an Inventry, the item is looked up by its number.
                if (itemInfo == null)
                {
                    itemInfo = Inventry.Get(itemNumber);
                }
                // Special handling for kit items where the first link is the kit itself, 
                // then the links of the component parts
                if (itemInfo != null && itemInfo.ItemType == (int)Inventry.Item_Type.Kit)
                {
                    // A kit and each component add exactly one entry, using the logo placeholder
                    // when no file exists. For example, a kit with a linked file and two
                    // components, the second without a file, gives [kit file, component 1 file,
                    // defaultImageFile].
                    string kitLink = ATRLiteManager.Global.GetLinkedFiles(itemInfo.ItemNumber, LinkedFiles.TableTypes.Item, false).FirstOrDefault();
                    links.Add(!string.IsNullOrEmpty(kitLink) ? kitLink : defaultImageFile);
                    // Reads KIT rows whose KITNUMBER matches this item number.
                    var linksToKitItems = KIT.GetReadOnlyList("KITNUMBER = {0}", "ITEMNUMBER", itemNumber);
                    foreach(KIT kitItem in new List<KIT>(linksToKitItems))
                    {
                        string kitItemLink = ATRLiteManager.Global.GetLinkedFiles(kitItem.ItemNumber, LinkedFiles.TableTypes.Item, false).FirstOrDefault();
                        links.Add(!string.IsNullOrEmpty(kitItemLink) ? kitItemLink : defaultImageFile);
                    }
                }
                else
                {
                    // For a non-kit item, every linked file is added.
                    links.AddRange(ATRLiteManager.Global.GetLinkedFiles(itemNumber, LinkedFiles.TableTypes.Item, false));
                }
            }

            // Each new screen starts fitted, with the full-size toggle released.
            pictureEdit1.Properties.SizeMode = PictureSizeMode.Squeeze;
            fullSizeButton.Down = false;

            SetLinks(links);

            UIController.Global.LoadingRoutineDone();
            this.Cursor = Cursors.Default;

            // Clears the shared temp object when the screen goes away.
            this.Disposed += ItemInfoScreen_Disposed;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so links are already loaded before the buttons
        /// are adjusted. When the issue button is shown, Return To is hidden.
        /// </summary>
        public ItemInfoScreen(bool showIssueButton, Image buttonGlyph, string previousScreenTitle, Type previousScreenType, params object[] previousScreenParams) : this()
        {
            issueButton.Visibility = showIssueButton ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            if (!showIssueButton)
            {
                returnToButton.LargeGlyph = buttonGlyph;
                returnToButton.Caption = string.Format("Return to\r\n{0}", previousScreenTitle);
                this._previousScreenType = previousScreenType;
                this._previousParams = previousScreenParams;
            }
            else
            {
                returnToButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Returns false when item info is turned off in settings; otherwise returns true if any
        /// relevant table has at least one linked file. A STATION with an empty Item checks only
        /// its bin. A serial object checks item, bin and serial, dropping the item check when Item
        /// is empty and also the bin check when CribBin is empty.
        /// </summary>
        public static bool ShowItemInfoButton(object o)
        {
            if (!Settings.Default.AllowItemInfo)
            {
                return false;
            }
            if (o is Inventry)
            {
                Inventry i = o as Inventry;
                if (i != null)
                {
                    return ATRLiteManager.Global.CountLinkedFiles(i.ItemNumber, LinkedFiles.TableTypes.Item) > 0;
                }
            }
            else if (o is STATION)
            {
                STATION s = o as STATION;
                if (s != null)
                {
                    if (!string.IsNullOrEmpty(s.Item))
                    {
                        return ATRLiteManager.Global.CountLinkedFiles(s.Item, LinkedFiles.TableTypes.Item) > 0 || ATRLiteManager.Global.CountLinkedFiles(s.CribBin, LinkedFiles.TableTypes.CribBins) > 0;
                    }
                    else
                    {
                        return ATRLiteManager.Global.CountLinkedFiles(s.CribBin, LinkedFiles.TableTypes.CribBins) > 0;
                    }
                }
            }
            else if (o is AdjustCountScreen.SerialIDDisplayObject)
            {
                AdjustCountScreen.SerialIDDisplayObject s = o as AdjustCountScreen.SerialIDDisplayObject;
                if (s != null)
                {
                    if (!string.IsNullOrEmpty(s.Item))
                    {
                        return ATRLiteManager.Global.CountLinkedFiles(s.Item, LinkedFiles.TableTypes.Item) > 0 || ATRLiteManager.Global.CountLinkedFiles(s.CribBin, LinkedFiles.TableTypes.CribBins) > 0 || ATRLiteManager.Global.CountLinkedFiles(s.SerialId, LinkedFiles.TableTypes.Serials) > 0;
                    }
                    else if (!string.IsNullOrEmpty(s.CribBin))
                    {
                        return ATRLiteManager.Global.CountLinkedFiles(s.CribBin, LinkedFiles.TableTypes.CribBins) > 0 || ATRLiteManager.Global.CountLinkedFiles(s.SerialId, LinkedFiles.TableTypes.Serials) > 0;
                    }
                    else
                    {
                        return ATRLiteManager.Global.CountLinkedFiles(s.SerialId, LinkedFiles.TableTypes.Serials) > 0;
                    }
                }
            }

            // Null and any other type fall through to false.
            return false;
        }

        private void ItemInfoScreen_Disposed(object sender, EventArgs e)
        {
            UIController.Global._tempIssueObject = null;
        }

        #region IHaveState members

        /// <summary>
        /// Used as the source state in the transitions started by the issue button.
        /// </summary>
        public UIController.States MyState { get { return UIController.States.ItemInfoLinks; } }

        #endregion

        #region Screen-specific functionality

        /// <summary>
        /// A null argument is ignored and the previous links remain. An empty list still calls
        /// LoadLink, which hides both viewers and leaves _currentIdx unchanged.
        /// </summary>
        public void SetLinks(IEnumerable<string> links)
        {
            if (links != null)
            {
                _links = new List<string>(links);
                LoadLink(0);
            }
        }

        public int LinksCount { get { return _links.Count; } }

        /// <summary>
        /// Hides both viewers first so that at most one becomes visible. With 3 links, idx 3 wraps
        /// to 0 and idx -1 wraps to 2. A link that is neither a PDF nor a supported image shows
        /// nothing and leaves the full-size button as it was.
        /// </summary>
        void LoadLink(int idx)
        {
            pdfViewer1.Visible = false;
            pictureEdit1.Visible = false;
            if (idx >= _links.Count)
            {
                idx = 0;
            }
            else if (idx < 0)
            {
                idx = _links.Count - 1;
            }

            if (_links != null && _links.Count > 0)
            {
                string link = _links[idx];
                // The extension check ignores case, so ".PDF" also opens in the PDF viewer.
                if (!string.IsNullOrEmpty(link) && link.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    pdfViewer1.Visible = true;
                    // Full-size zoom applies only to the picture editor, so the button is hidden
                    // for PDFs.
                    fullSizeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pdfViewer1.LoadDocument(link);
                }
                else if (ATRLiteManager.Global.IsSupportedImage(link))
                {
                    pictureEdit1.Visible = true;
                    fullSizeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    // The placeholder entry is drawn from embedded resources instead of from disk.
                    if (link.Equals(defaultImageFile))
                    {
                        pictureEdit1.Image = Properties.Resources.cm_logo;
                    }
                    else
                    {
                        pictureEdit1.Image = Image.FromFile(link);
                    }
                    pictureEdit1.Properties.ShowScrollBars = true;
                    pictureEdit1.Refresh();
                }
                // The index is recorded even when the link could not be shown, so the next Next or
                // Previous moves on from it.
                _currentIdx = idx;
            }
        }

        public void NextLink()
        {
            LoadLink(_currentIdx + 1);
        }
        public void PrevLink()
        {
            LoadLink(_currentIdx - 1);
        }

        /// <summary>
        /// With RFID or port hardware it sets AlreadyOpened, which the constructor reads to disable
        /// a reopen, and moves to the Issue state with OpenDrawer. Otherwise it issues directly,
        /// then shows Take if take-after-issue applies to the most recently issued bin, logs out if
        /// LogoutOnIssue is set, or returns to Issue.
        /// </summary>
        private void issueButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MachineManager.GlobalManager.HaveRFIDMachine() || MachineManager.GlobalManager.HavePort())
            {
                UIController.Global.AlreadyOpened = true;
                UIController.Global.TransitionState(UIController.States.Issue, UIController.Transitions.OpenDrawer);
            }
            else
            {
                if (UIController.Global._tempIssueObject != null)
                {
                    IssueSelectedItems();
                    if (ATRLiteManager.Global.TakeAfterIssue != null && !string.IsNullOrEmpty(ATRLiteManager.Global.MostRecentIssueBin) && MachineManager.GlobalManager.CribIsTakeAfterIssue(ATRLiteManager.Global.MostRecentIssueBin))
                    {
                        UIController.Global.TransitionState(MyState, UIController.Transitions.ShowTake);
                    }
                    else if (Settings.Default.LogoutOnIssue)
                    {
                        UIController.Global.TransitionState(MyState, UIController.Transitions.Logout);
                    }
                    else
                    {
                        UIController.Global.TransitionState(MyState, UIController.Transitions.ShowIssue);
                    }
                }
            }
        }

        /// <summary>
        /// The _issuing flag ignores nested calls. Logout and the timeout are suspended while the
        /// issue runs, and the previous timeout setting is restored afterwards.
        /// </summary>
        public void IssueSelectedItems()
        {
            if (!_issuing)
            {
                try
                {
                    _issuing = true;
                    UIController.Global.SetLogoutEnabled(false);
                    bool restoreTimeout = UIController.Global.UseTimeout;
                    UIController.Global.UseTimeout = false;
                    if (UIController.Global._tempIssueObject is Inventry)
                    {
                        Inventry i = UIController.Global._tempIssueObject as Inventry;
                        ATRLiteManager.Global.Issue(i);
                    }
                    else
                    {
                        // Any object that is not a STATION casts to null here and gets the no-item
                        // warning.
                        STATION s = UIController.Global._tempIssueObject as STATION;
                        if (s == null || string.IsNullOrEmpty(s.Item))
                        {
                            ATRLiteManager.Global.OnWarningMessage(ATRMessage.Unable_to_issue_from_bin_No_item_specified, MessageBoxButtons.OK);
                        }
                        else if (s.StopIssue.GetValueOrDefault())
                        {
                            ATRLiteManager.Global.OnWarningMessage(string.Format(ATRMessage.Issue_operations_have_been_disabled_for_bin, s.CribBin), MessageBoxButtons.OK);
                        }
                        else if (s.BinQuantity.GetValueOrDefault() == 0)
                        {
                            ATRLiteManager.Global.OnWarningMessage(ATRMessage.Unable_to_issue_item_no_quantity_available_in_selected_bin, MessageBoxButtons.OK);
                        }
                        else
                        {
                            ATRLiteManager.Global.Issue(s);
                        }
                    }
                    UIController.Global.UseTimeout = restoreTimeout;
                    UIController.Global.SetLogoutEnabled(true);
                }
                finally
                {
                    _issuing = false;
                }
            }

        }

        /// <summary>
        /// Returns an empty string for objects that are neither Inventry nor STATION.
        /// </summary>
        string GetHeaderText()
        {
            string txt = string.Empty;
            if (UIController.Global._tempIssueObject is Inventry)
            {
                Inventry i = UIController.Global._tempIssueObject as Inventry;
                txt = string.Format(ATRMessage.Header_Item_Number, i.ItemNumber);
            }
            else if (UIController.Global._tempIssueObject is STATION)
            {
                STATION s = UIController.Global._tempIssueObject as STATION;
                txt = string.Format(ATRMessage.Header_Bin_Item_Number, s.CribBin, s.Item);
            }
            return txt;
        }

        /// <summary>
        /// While a temp object is set, the header text is built from it instead of from the stored
        /// Text.
        /// </summary>
        public override string Text
        {
            get
            {
                if (UIController.Global._tempIssueObject != null)
                {
                    return GetHeaderText();
                }
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }


        #endregion

        private void returnToButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Restores the screen passed to the second constructor, together with its parameters.
            UIController.Global.SwitchScreens(_previousScreenType, _previousParams);
        }

        private void nextButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            NextLink();
        }

        private void previousButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrevLink();
        }

        private void buttonfullSizeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The button is check-style, so Down reflects the new toggle state: down shows the
            // image at its actual size with clipping, up squeezes it to fit.
            pictureEdit1.Properties.SizeMode = fullSizeButton.Down ? PictureSizeMode.Clip : PictureSizeMode.Squeeze;
        }
    }
}
