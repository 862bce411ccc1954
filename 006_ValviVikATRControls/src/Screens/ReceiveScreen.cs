/*
 * Shows open purchase order lines in a grid and lets the operator set how much of each line is
 * being received, then posts the receipt to the machines and the database. Quantities are set by
 * buttons, by barcode scans, by RFID tag reads or assignments, by ASN data, or from scale weights.
 * Receive prepares the lines on the UI thread and starts receiveBackgroundWorker. DoWork screens
 * the lines and asks the machine manager to receive their bins, which report back per bin through
 * GlobalManager_ReceiveReporter. RunWorkerCompleted zeroes lines whose bins were not reported,
 * saves the rest and reloads through GetData. Background code changes bound lines only through
 * _context.Send, and _poList, _poTags, _reportedReceives and cribBins are shared along that path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;

using ValviVik.ATR.BOL;
using static ValviVik.ATR.BOL.DataDownloader;
using ValviVik.ATR.Controls.Properties;
using ValviVik.ATR.MachineManagement;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Localization;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using Csla;
using ValviVik.CribMaster.Util;
using ValviVik.ATR.Data.Util;
using ValviVik.ATR.Hardware;
using ATRHardware = ValviVik.ATR.Hardware.Hardware;
using ATRHardwareBL = ValviVik.ATR.Hardware.MachineSpecificBL;
using Settings = ValviVik.ATR.BOL.Properties.Settings;
using LinkedFiles = ValviVik.CribMaster.Data.LinkedFiles;

namespace ValviVik.ATR.Controls.Screens
{
  public partial class ReceiveScreen : XtraUserControl, IHaveState, IHandleBarcodes, ISearchBar, Hardware.MachineSpecificBL.IPortAdminVisitor
  {
    #region Fields

    /// <summary>
    /// Relative path of the grid layout file. The constructor restores the layout from it when the
    /// file exists, and every grid Layout event writes it again unless column layouts are locked
    /// down.
    /// </summary>
    private static readonly string layoutFile = "ReceiveScreenLayout.xml";
    private BindingSource _bindingSource;
    /// <summary>
    /// The synchronization context current when the control is created. Worker code uses Send on it
    /// to run grid-bound and control updates synchronously on that thread.
    /// </summary>
    private SynchronizationContext _context = SynchronizationContext.Current;
    /// <summary>
    /// The receive lines bound to the grid through _bindingSource. GetData replaces the whole list,
    /// so references to old lines stop matching the grid after a reload.
    /// </summary>
    private ReceiveOneItemList _poList;
    /// <summary>
    /// Exposed through POListSyncObject. Inside this class it is taken only when a failed bin
    /// report zeroes its lines.
    /// </summary>
    private object _poListLock = new object();
    /// <summary>
    /// Set true by receiveBackgroundWorker_DoWork and false at the end of RunWorkerCompleted.
    /// m_EndIssue waits while it is true.
    /// </summary>
    private bool _receiving;
    /// <summary>
    /// The line the operator has picked. Most line buttons return early or stay disabled while it
    /// is null.
    /// </summary>
    private ReceiveOneItem _selectedItem;
    /// <summary>
    /// Inventory records cached by item number, filled in bulk by GetData and one at a time by
    /// GetInventry. A null result is cached as well, so a missing item is not fetched again.
    /// </summary>
    private Dictionary<string, Inventry> _inventrys = new Dictionary<string, Inventry>();
    /// <summary>
    /// Crib bins the machine manager has already reported for the current receive. Receive
    /// recreates it, and completion zeroes every line whose bin is not in it.
    /// </summary>
    private List<string> _reportedReceives = new List<string>();
    private object _reportedLocker = new object();
    /// <summary>
    /// Grid images cached by crib bin. The image tooltip reads this cache directly.
    /// </summary>
    private Dictionary<string, Image> _images = new Dictionary<string, Image>();
    /// <summary>
    /// Preferred item descriptions cached by item number for the unbound description column.
    /// </summary>
    private Dictionary<string, string> _altDescs = new Dictionary<string, string>();
    /// <summary>
    /// Written as a side effect of ReceiveNotALlowed through the out parameter of IsSerialized.
    /// EnableButtons reads it right after that call to choose the tooltip reason.
    /// </summary>
    private Inventry _localItem;
    /// <summary>
    /// RFID records counted toward each line, keyed by PO detail id. A line's received quantity is
    /// its tag count times the bin's default issue quantity. A manual adjust removes the line's
    /// entry, and ClearValidation empties the whole map.
    /// </summary>
    private Dictionary<int, List<RFID>> _poTags = new Dictionary<int, List<RFID>>();
    /// <summary>
    /// Default issue quantity per target bin, cached by ValidateTags. Receive reads it again when
    /// it splits tags into lots.
    /// </summary>
    private Dictionary<string, int> _defaultBinIssueQtys = new Dictionary<string, int>();
    /// <summary>
    /// Tag numbers already handled in this validation session, so a tag that shows up in several
    /// reads is counted only once.
    /// </summary>
    private List<string> _tagsIveAlreadyCounted = new List<string>();
    /// <summary>
    /// Serializes ValidateTags. A caller that cannot get it within two seconds skips its tag list.
    /// </summary>
    private object _listLocker = new object();
    /// <summary>
    /// Barcode ids this screen accepts, filled the first time BarCodesIWant is read. The list is
    /// static and shared by every instance.
    /// </summary>
    private static List<string> _barCodesIWant = new List<string>();
    /// <summary>
    /// Mirrors the RFID validation toggle button. Tag reports are ignored while it is false.
    /// </summary>
    private bool _validating;
    /// <summary>
    /// Set after a manual tag assignment, so the next Receive takes its quantities from tag counts,
    /// as validation does.
    /// </summary>
    private bool _wasAssigning;
    /// <summary>
    /// Target bins set by weight validation, each mapped to whether the operator adjusted the line
    /// by hand afterwards. Receive offers to set the scale count only for bins whose value is true.
    /// </summary>
    private Dictionary<string, bool> _validatedAndAdjusted = new Dictionary<string, bool>();
    #endregion Fields

    #region Constructors

    public ReceiveScreen()
    {
      // Constant machine polling is stopped while the screen exists, and the Disposed handler
      // below starts it again.
      UIController.Global.LoadingRoutineStart();
      Cursor = Cursors.WaitCursor;
      MachineManager.GlobalManager.StopConstantPolling();
      Disposed += new EventHandler(delegate (object o, EventArgs e) { this.HideAllToolTips(); MachineManager.GlobalManager.StartConstantPolling(); });

      InitializeComponent();
      if (!DesignMode)
      {
        MultiLanguageHelper.Translate(this);
        MultiLanguageHelper.Translate(barManager1);
      }
      UIController.Global.ConfigureToolTip(toolTipController1);
      UIController.Global.ConfigureToolTip(imageToolTipController);
      UIController.Global.CustomizeBinColumns(gridView1, false);
      // A layout file that fails to load is ignored, so the grid keeps its designer layout.
      if (File.Exists(layoutFile))
      {
        try
        {
          gridView1.RestoreLayoutFromXml(layoutFile);
        }
        catch { }
      }
      UIController.Global.CustomizeColumns(gridColumn14);
      _bindingSource = new BindingSource();
      // The whole-PO select and reset buttons are shown only when receiving by PO is enabled.
      if (!Settings.Default.ReceiveByPO)
      {
        selectPoButton.Visibility = resetPoButton.Visibility = BarItemVisibility.Never;
      }
      closeAllPOsButton.Visibility = Settings.Default.AllowCloseAllPOs
          ? BarItemVisibility.Always
          : BarItemVisibility.Never;
      ClearSearch();
      // Every layout change is saved straight away unless layouts are locked down.
      if (!ATRLiteOptions.LockDownColumnLayouts())
      {
        gridView1.Layout += (s,e)=> { gridView1.SaveLayoutToXml(layoutFile); };
      }
      gridView1.Appearance.Row.Font = Settings.Default.ListFont;
      gridControl1.DataSource = _bindingSource;

      UIController.Global.UseTimeout = false;

      // RFID validation needs a port machine, tag assignment needs an RFID machine or a port, and
      // weight validation needs a machine with scales.
      if (MachineManager.GlobalManager.HavePort())
      {
        rfidValidationButton.Visibility = BarItemVisibility.Always;
      }
      else
      {
        rfidValidationButton.Visibility = BarItemVisibility.Never;
      }
      if (MachineManager.GlobalManager.HaveRFIDMachine() || MachineManager.GlobalManager.HavePort())
      {
        assignItemButton.Visibility = assignBinButton.Visibility = BarItemVisibility.Always;
      }
      else
      {
        assignItemButton.Visibility = assignBinButton.Visibility = BarItemVisibility.Never;
      }
      validateWeightsButton.Visibility = MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(ATRHardware.IHaveScales))
        ? BarItemVisibility.Always
        : BarItemVisibility.Never;
      this.Disposed += new EventHandler(ReceiveScreen_Disposed);

      // Rows are made 100 pixels tall only when the image column is shown, so the pictures have
      // room.
      gridColumn15.Visible = Settings.Default.ReceiveScreenImages;
      if (gridColumn15.Visible)
      {
        gridView1.RowHeight = 100;
      }

      // GetData loads the list in the background. Each port machine then enters admin state with
      // this screen as its visitor, so the visitor callbacks in this class, such as
      // TagListChanged, reach the screen.
      GetData();
      if (MachineManager.GlobalManager.HavePort())
      {
        foreach (var machine in MachineManager.GlobalManager.Machines.Where(p => p is ATRHardwareBL.IPortMachine).Select(p => p as ATRHardwareBL.IPortMachine))
        {
          machine.EnterAdminState(this);
        }
      }
    }

    /// <summary>
    /// Gives each port machine back to PreviousVisitor, after taking this screen off as its admin
    /// visitor.
    /// </summary>
    private void ReceiveScreen_Disposed(object sender, EventArgs e)
    {
      if (MachineManager.GlobalManager.HavePort())
      {
        foreach (var machine in MachineManager.GlobalManager.Machines.Where(p => p is ATRHardwareBL.IPortMachine).Select(p => p as ATRHardwareBL.IPortMachine))
        {
          machine.LeaveAdminState(this);
          machine.EnterAdminState(PreviousVisitor);
        }
      }
    }


    /// <summary>
    /// Runs synchronously on the UI context. The object array carries the screen and the flag
    /// through the untyped callback state. Buttons that act on a line turn on only when enabled is
    /// true and a line is selected; the others simply follow the flag.
    /// </summary>
    private void ToggleEnabled(bool enabled)
    {
      _context.Send(state => {
        object[] state_ = (object[])state; // Need 'this' reference to easily access GUI members, and unable to use generic type
        ReceiveScreen self = (ReceiveScreen)state_[0];
        bool enabled_ = (bool)state_[1];

        self.gridControl1.Enabled = enabled_;
        bool poEnabled = self._selectedItem != null && enabled_;
        self.adjustButton.Enabled = poEnabled;
        self.clearSearchButton.Enabled = enabled_;
        self.newBinButton.Enabled = poEnabled;
        self.openButton.Enabled = poEnabled;
        self.pageDownButton.Enabled = enabled_;
        self.pageUpButton.Enabled = enabled_;
        self.receiveButton.Enabled = poEnabled;
        self.resetButton.Enabled = enabled_;
        self.resetItemButton.Enabled = poEnabled;
        self.resetPoButton.Enabled = poEnabled;
        self.searchButton.Enabled = enabled_;
        self.selectItemButton.Enabled = poEnabled;
        self.selectPoButton.Enabled = poEnabled;
        self.closeAllPOsButton.Enabled = enabled_;
      }, new object[] { this, enabled });
    }

    /// <summary>
    /// Lock object that outside code can use to coordinate with the failed-report path, which holds
    /// it while zeroing lines.
    /// </summary>
    public object POListSyncObject
    {
      get { return _poListLock; }
    }

    public ReceiveOneItemList POList { get { return _poList; } }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// A new BackgroundWorker is created on each call and disposed along with the control. The list
    /// load itself runs on the UI thread through Send, so the binding source changes only there;
    /// the worker only orders the steps. Afterwards the selection is cleared, the buttons are
    /// enabled, the cursor is restored and logout is allowed again. If anything fails, the error is
    /// shown and the same UI is restored.
    /// </summary>
    private void GetData()
    {
      this.Cursor = Cursors.WaitCursor;
      UIController.Global.LoadingRoutineStart();
      var worker = new BackgroundWorker();
      this.Disposed += new EventHandler(delegate(object o, EventArgs ee) { worker.Dispose(); });
      worker.DoWork += new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs args)
      {
        try
        {
          UIController.Global.LoadingRoutineStart();
          _context.Send(new SendOrPostCallback(delegate(object state)
          {
            ReceiveScreen self = (ReceiveScreen)state; // Need an object reference in order to set fields os screen
            self._bindingSource.DataSource = self._poList = ATRLiteManager.GetReceiveList();
            // One bulk read fetches the inventory for the distinct item numbers on the new list.
            // Entries already in the cache are kept rather than replaced.
            foreach (var item in WORMapperBusinessBase<Inventry>.GetReadOnlyList(self._poList.Select(p => p.Item).Distinct(), "ITEMNUMBER"))
            {
              if (!_inventrys.ContainsKey(item.ItemNumber))
              {
                self._inventrys[item.ItemNumber] = item;
              }
            }
          }), this);

          // The old selection belongs to the replaced list, so it is cleared. With no selection,
          // ToggleEnabled leaves the line buttons off until EnableButtons runs.
          _selectedItem = null;
          ToggleEnabled(true);
          _context.Send(new SendOrPostCallback(delegate(object state)
          {
            ((ReceiveScreen)state).EnableButtons();
          }), this);
          UIController.Global.LoadingRoutineDone();
          _context.Send(new SendOrPostCallback(delegate(object state)
          {
            ((ReceiveScreen)state).Cursor = Cursors.Default; // Need an object reference in order change form's state
          }), this);
          UIController.Global.SetLogoutEnabled(true);
        }
        catch (Exception ex)
        {
          ATRLiteManager.Global.OnErrorMessage(ex.Message, ex);
          UIController.Global.LoadingRoutineDone();
          _context.Send(new SendOrPostCallback(delegate(object state)
          {
            ((ReceiveScreen)state).Cursor = Cursors.Default;
          }), this);
          ToggleEnabled(true);
          UIController.Global.SetLogoutEnabled(true);
        }
      });
      worker.RunWorkerAsync();
    }

    public UIController.States MyState
    {
      get { return UIController.States.Receiving; }
    }

    /// <summary>
    /// Chooses one of three paths. Keyed issue without a port starts a passive issue and keeps this
    /// button disabled until m_EndIssue. A port machine unlocks its door. Otherwise the selected
    /// line's crib bin is issued with zero quantities.
    /// </summary>
    private void openButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (MachineManager.GlobalManager.IssueMode == IssueMode.KeyedIssue || MachineManager.GlobalManager.HavePort())
      {
        if (!MachineManager.GlobalManager.HavePort())
        {
          openButton.Enabled = false;
          UIController.Global.SetLogoutEnabled(false);
          UIController.Global.EndPassiveIssue += new Action<PassiveIssueManager>(m_EndIssue);
          UIController.Global.BeginPassiveIssue(true, false);
        }
        else
        {
          MachineManager.GlobalManager.UnlockDoor();
        }
      }
      else
      {
        if (_selectedItem == null) return;

        string cribBin = _selectedItem.CribBin;
        if (!String.IsNullOrEmpty(cribBin))
        {
          MachineManager.GlobalManager.Issue(cribBin, 0, 0);
        }
      }
    }

    /// <summary>
    /// Blocks its calling thread in one-second steps while a receive is running, showing an
    /// indefinite progress bar. It then unsubscribes itself and re-enables the open button.
    /// </summary>
    private void m_EndIssue(PassiveIssueManager mgr)
    {
      while (_receiving)
      {
        ProgressBarForm.ShowIndefinite("Receiving...");
        Thread.Sleep(1000);
      }
      UIController.Global.EndPassiveIssue -= new Action<PassiveIssueManager>(m_EndIssue);
      openButton.Enabled = true;
    }

    /// <summary>
    /// The getter always returns the fixed caption, and values given to the setter go only to the
    /// base control.
    /// </summary>
    public override string Text
    {
      get
      {
        return "Receive Mode";
      }
      set
      {
        base.Text = value;
      }
    }

    /// <summary>
    /// Asks for a new received quantity for the selected line. When the value is zero or below the
    /// ordered quantity, the operator may mark the line complete; for example, ordering 10 and
    /// entering 4 brings up the prompt. The change is logged before it is applied.
    /// </summary>
    private void adjustButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      HideAllToolTips();
      if (_selectedItem == null) return;

      int newQty = -1;
      if (UiUtilities.GetNewAdjustQuantity(_selectedItem.RecdQuantity, out newQty))
      {
        if (newQty < _selectedItem.Quantity || newQty == 0)
        {
          string msg = String.Format(CommonResources.ATRMessage.The_quantity_of_0_is_less_than_the_purchase_order_quantity_of_1_for_item_number_2_Do_you_want_to_mark_the_item_COMPLETE, newQty, _selectedItem.Quantity, _selectedItem.Item);
          if (UIController.Global.UserInteractionRequest(
            msg,
            CommonResources.ATRMessage.Mark_PO_Complete,
            MessageBoxButtons.YesNo,
            false) == DialogResult.Yes)
          {
            _selectedItem.MarkedComplete = true;
          }
        }
        LogRecdQtyChanging(
          _selectedItem,
          _selectedItem.RecdQuantity,
          newQty);
        _selectedItem.RecdQuantity = newQty;
        // The line's RFID tags are dropped so that a later tag count does not overwrite the manual
        // quantity.
        if (_poTags != null && _poTags.ContainsKey(_selectedItem.PODetailID))
        {
          _poTags.Remove(_selectedItem.PODetailID);
        }
        var cb = !string.IsNullOrEmpty(_selectedItem.AlternateCribBinForReceive)
               ? _selectedItem.AlternateCribBinForReceive
               : _selectedItem.CribBin;
        // Flags the bin only when weight validation already added it, so Receive then offers to
        // set the scale count for that bin.
        if (!string.IsNullOrEmpty(cb) && _validatedAndAdjusted != null && _validatedAndAdjusted.ContainsKey(cb))
        {
          _validatedAndAdjusted[cb] = true;
        }
        // When the line is now zero and marked complete and no line has anything to receive, the
        // whole list is saved through a new ReceiveSelector and reloaded.
        if (newQty == 0 && _selectedItem.MarkedComplete)
        {
          if (!_poList.Any(r => r.RecdQuantity > 0))
          {
            _poList.Manager = ReceiveSelector.Create();
            _poList.Manager.ReceiveList = _poList;
            if (_poList != null && _poList.Manager != null)
            {
              _poList.Manager = _poList.Manager.Save();
            }
            GetData();
          }
        }
      }

      EnableButtons();
    }

    /// <summary>
    /// After the operator confirms, every line with zero received is marked complete. The whole
    /// list is then saved through a new ReceiveSelector and reloaded. The cursor is restored at
    /// once while GetData finishes in the background and re-enables the controls.
    /// </summary>
    private void closeAllPOsButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (UIController.Global.UserInteractionRequest(CommonResources.ATRMessage.Confirm_Close_all_POs,
        CommonResources.ATRMessage.Warning,
        MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        this.Cursor = Cursors.WaitCursor;
        ToggleEnabled(false);

        for (int i = 0; i < _poList.Count; i++)
        {
          ReceiveOneItem item = _poList[i];
          if (item.RecdQuantity == 0) item.MarkedComplete = true;
        }

        _poList.Manager = ReceiveSelector.Create();
        _poList.Manager.ReceiveList = _poList;
        if (_poList != null && _poList.Manager != null)
        {
          _poList.Manager = _poList.Manager.Save();
        }
        GetData();

        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Shows a modal AlternateBinControl for the selected line. On OK the line is sent to the
    /// chosen alternate bin with its full ordered quantity. The Done handler closes and disposes
    /// the form.
    /// </summary>
    private void newBinButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (_selectedItem == null) return;

      var form = new XtraForm();
      form.TopMost = true; // Touch keyboard is in a separate modal window when not using touch input
      var binControl = new AlternateBinControl(_selectedItem);
      binControl.Dock = DockStyle.Fill;
      binControl.Done += delegate(DialogResult result, string newCrib)
      {
        if (result == DialogResult.OK)
        {
          _selectedItem.AlternateCribBinForReceive = newCrib;
          LogRecdQtyChanging(
          _selectedItem,
          _selectedItem.RecdQuantity,
          _selectedItem.Quantity);
          _selectedItem.RecdQuantity = _selectedItem.Quantity;
        }
        form.Close();
        form.Dispose();
      };

      form.Controls.Add(binControl);
      form.ShowDialog(UIController.Global.MainForm);

      EnableButtons();
    }

    /// <summary>
    /// Sets the full ordered quantity on the selected line, unless that line cannot be received.
    /// </summary>
    private void selectItemButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (ReceiveNotALlowed(_selectedItem))
      {
        return;
      }
      LogRecdQtyChanging(_selectedItem, _selectedItem.RecdQuantity, _selectedItem.Quantity);
      _selectedItem.RecdQuantity = _selectedItem.Quantity;
      EnableButtons();
    }

    private void resetItemButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (_selectedItem == null) return;

      LogRecdQtyChanging(_selectedItem, _selectedItem.RecdQuantity, 0);
      _selectedItem.RecdQuantity = 0;

      EnableButtons();
    }

    /// <summary>
    /// Sets the full ordered quantity on every line that shares the selected line's PO number.
    /// </summary>
    private void selectPoButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (_selectedItem == null) return;

      foreach (var item in GetWholePo(_selectedItem.PONumber))
      {
        LogRecdQtyChanging(item, item.RecdQuantity, item.Quantity);
        item.RecdQuantity = item.Quantity;
      }

      EnableButtons();
    }

    /// <summary>
    /// Clears the received quantity of every line that shares the selected line's PO number.
    /// </summary>
    private void resetPoButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (_selectedItem == null) return;
      foreach (var item in GetWholePo(_selectedItem.PONumber))
      {
        LogRecdQtyChanging(item, item.RecdQuantity, 0);
        item.RecdQuantity = 0;
      }
      EnableButtons();
    }

    /// <summary>
    /// A linear scan of the current list for lines whose PONumber matches.
    /// </summary>
    private List<ReceiveOneItem> GetWholePo(int poNumber)
    {
      List<ReceiveOneItem> results = new List<ReceiveOneItem>();
      foreach (var item in _poList)
      {
        if (item.PONumber == poNumber)
        {
          results.Add(item);
        }
      }
      return results;
    }

    private void receiveButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      Receive(false);
    }
    /// <summary>
    /// Prepares the lines on the UI thread and then starts receiveBackgroundWorker. List change
    /// events stay suspended until completion, or until an early return puts them back. When the
    /// RFID toggle is on or tags were assigned, quantities come from tag counts and the lot checks
    /// are skipped; the toggle is also released.
    /// </summary>
    internal void Receive(bool logoutAfterReceive)
    {
      var isValidating = _validating || _wasAssigning;
      if (_validating)
      {
        rfidValidationButton.Down = false;
      }
      // A fresh list, so completion sees only the bin reports from this receive.
      _reportedReceives = new List<string>();
      _bindingSource.RaiseListChangedEvents = false;
      this.Cursor = Cursors.WaitCursor;
      UIController.Global.SetLogoutEnabled(false);
      ToggleEnabled(false);

      // When any line being received tracks lot numbers, the receive is refused if more than one
      // line has a quantity, counting lines with or without lot tracking. With a single line whose
      // bin is some station's primary crib bin, the operator must confirm a single lot instead.
      if (!isValidating)
      {
        if (_poList.Where(p => p.RecdQuantity > 0)
          .Select(p => new { p = p, i = GetInventry(p.Item) })
          .Where(a => a.i != null)
          .Where(a => a.i.TrackLotNumber.GetValueOrDefault())
          .Select(a => a.p)
          .Count() > 0)
        {
          if (_poList.Count(p => p.RecdQuantity > 0) > 1)
          {
            this.Cursor = Cursors.Default;
            UIController.Global.UserInteractionRequest(
                CommonResources.ATRMessage.Unable_to_receive_multiple_lots,
                CommonResources.ATRMessage.Warning,
                MessageBoxButtons.OK);
            _bindingSource.RaiseListChangedEvents = true;
            UIController.Global.SetLogoutEnabled(true);
            ToggleEnabled(true);
            return;
          }
          else if (_poList.Where(p => p.RecdQuantity > 0)
              .Where(p => WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Count("PRIMARYCRIBBIN = {0}", p.CribBin) > 0).Count() > 0)
          {
            DialogResult dr = UIController.Global.UserInteractionRequest(
                    CommonResources.ATRMessage.Confirm_single_lot,
                    CommonResources.ATRMessage.Warning,
                    MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
            {
              this.Cursor = Cursors.Default;
              _bindingSource.RaiseListChangedEvents = true;
              UIController.Global.SetLogoutEnabled(true);
              ToggleEnabled(true);
              // The receive is abandoned; the user may adjust the quantity and receive again.
              adjustButton_ItemClick(this, null);
              return;
            }
          }
        }
      }
      else
      {
        if (_poTags == null) _poTags = new Dictionary<int, List<RFID>>();
        // Tags on a PO line are grouped by lot number. The first lot stays on the original line;
        // each further lot gets its own added line, e.g. 4 tags of lot A and 2 of lot B give
        // quantities 4 and 2 on two lines when the bin's default issue quantity is 1.
        foreach (var poTagList in _poTags)
        {
          var groupedTags = poTagList.Value.GroupBy(r => r.LotNo);
          var group = groupedTags.First();
          var po = _poList.Where(p => p.PODetailID == poTagList.Key).First();
          var binKey = !string.IsNullOrEmpty(po.AlternateCribBinForReceive) ? po.AlternateCribBinForReceive : po.CribBin;
          int defQty = 1;
          // defQty stays 1 unless the cache filled by ValidateTags holds a non-zero value for the
          // target bin.
          if (binKey != null && _defaultBinIssueQtys.ContainsKey(binKey) && _defaultBinIssueQtys[binKey] != 0) defQty = _defaultBinIssueQtys[binKey];
          po.LotNo = group.Key.GetValueOrDefault(0);
          po.RecdQuantity = group.Count() * defQty;
          // Each line now carries exactly one lot, so the single-lot rule is turned off for it.
          po.EnforceSingleLotNum = false;

          if (groupedTags.Count() > 1)
          {
            foreach (var groupKind in groupedTags.Skip(1))
            {
              // Each added line comes from the same PO detail and copies the original line's crib
              // bin, with its own lot and quantity.
              var additionalPO = ReceiveOneItem.Create(po.GetPODetail());
              additionalPO.CribBin = po.CribBin;
              additionalPO.RecdQuantity = groupKind.Count() * defQty;
              additionalPO.LotNo = groupKind.Key.GetValueOrDefault(0);
              additionalPO.EnforceSingleLotNum = false;
              _poList.Add(additionalPO);
            }
          }
        }
      }
      // Handles received quantities above the ordered quantity. The PO detail's quantity is raised
      // to the received amount and saved; for example, 5 ordered and 8 received saves the detail
      // with 8, and the new line receives 8 of 8.
      for (int i = 0; i < _poList.Count; i++)
      {
        ReceiveOneItem item = _poList[i];
        if (item.RecdQuantity > item.Quantity)
        {
          PODETAIL poDetail = item.GetPODetail();
          poDetail.Quantity = item.RecdQuantity;
          ReceiveOneItem preserveRecdqty = ReceiveOneItem.Create(poDetail.Save());
          preserveRecdqty.RecdQuantity = preserveRecdqty.Quantity;
          preserveRecdqty.AlternateCribBinForReceive = item.AlternateCribBinForReceive;
          preserveRecdqty.LotNo = item.LotNo;
          preserveRecdqty.EnforceSingleLotNum = item.EnforceSingleLotNum;
          preserveRecdqty.ASNValueSet = item.ASNValueSet;
          preserveRecdqty.ASNUnitCost = item.ASNUnitCost;
          preserveRecdqty.ASNDetailID = item.ASNDetailID;
          // The line is replaced by one built from the saved detail, keeping its bin, lot and ASN
          // values, and its received quantity is set equal to the new ordered quantity.
          _poList[i] = preserveRecdqty;
        }
      }

      // For each bin the operator adjusted after weight validation, the scale machine in that
      // bin's crib is found. The expected count is the system bin quantity plus everything now
      // being received into the bin, and the operator is asked whether to set the scale to it. For
      // example, 20 in the system and 6 being received gives a prompt to adjust to 26, whatever
      // the scale reads.
      if (_validatedAndAdjusted != null)
      {
        if (_validatedAndAdjusted.Any(p => p.Value))
        {
          foreach (var cb in _validatedAndAdjusted.Where(p => p.Value).Select(p=>p.Key))
          {
            var crib = ValviVik.ATR.MachineManagement.Utilities.CribOf(cb);
            var machine = MachineManager.GlobalManager.Machines.Where(m => m is ATRHardware.IHaveScales && m.Crib == crib).Select(m => m as ATRHardware.IHaveScales).FirstOrDefault();
            if (machine != null && machine.IsScaleBin(cb))
            {
              var qtyOnScale = machine.GetMeasuredBinQuantity(cb);
              var qtyInSystem = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetField<int?>("BinQuantity", cb).GetValueOrDefault(0);
              var qtyToReceive = _poList.Where(p =>
                  {
                    return string.Equals(!string.IsNullOrEmpty(p.AlternateCribBinForReceive) ? p.AlternateCribBinForReceive : p.CribBin, cb);
                  }).Sum(a => a.RecdQuantity) + qtyInSystem;
              var msg = string.Format(CommonResources.ATRMessage.WeightValidationAdjustmentConfirmation, cb, qtyOnScale, qtyToReceive);
              if (UIController.Global.UserInteractionRequest(msg, CommonResources.ATRMessage.Confirm, MessageBoxButtons.YesNo) == DialogResult.Yes)
              {
                machine.Adjust(cb, qtyToReceive);
              }
            }
          }
        }
      }
      // The weight flags are spent. The worker gets a tuple of whether quantities came from RFID
      // and whether to log out, and DoWork passes that tuple on as its result for completion.
      _validatedAndAdjusted.Clear();
      cribBins = null;
      receiveBackgroundWorker.RunWorkerAsync(new Tuple<bool, bool>(isValidating, logoutAfterReceive));
    }

    /// <summary>
    /// Fetches the record on first use and caches it, including a null result.
    /// </summary>
    private Inventry GetInventry(string item)
    {
      if (!_inventrys.ContainsKey(item))
      {
        _inventrys[item] = WORMapperBusinessBase<Inventry>.Get(item);
      }
      return _inventrys[item];
    }

    /// <summary>
    /// For each received bin in a crib that has a scale machine, sets the bin's LastTransWeight to
    /// -1.0 and saves it.
    /// </summary>
    private void SetWeighStationReceiveRefWeight(System.Collections.Generic.IEnumerable<string> cribBins)
    {
      var cribs = new List<int>(ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Where(m => m is ATRHardware.IHaveScales).Select(m => m.Crib));
      if (cribs != null && cribs.Count() > 0)
      {
        foreach (var cb in cribBins)
        {
          if (cribs.Contains(ValviVik.ATR.MachineManagement.Utilities.CribOf(cb)))
          {
            var binItem = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cb);
            if (binItem != null)
            {
              binItem.LastTransWeight = -1.0m;
              binItem = binItem.Save();
            }
          }
        }
      }
    }

    /// <summary>
    /// Called by the machine manager for each bin in a receive. Under _reportedLocker, a bin
    /// already reported in this receive is ignored. Matching lines are those with a quantity whose
    /// alternate bin, if set, or else whose crib bin equals the reported bin. A failure zeroes
    /// those lines on the UI thread. A success adds each line's quantity to the bin quantity in SQL
    /// and stamps the receipt time without milliseconds; for example, lines of 3 and 2 run two
    /// updates adding 3 and then 2.
    /// </summary>
    private void GlobalManager_ReceiveReporter(string cribBin, bool successful)
    {
      lock (_reportedLocker)
      {
        if (_reportedReceives.Contains(cribBin))
        {
          return;
        }
        var stackTrace = new System.Diagnostics.StackTrace();
        ATRLiteManager.Logger.InfoFormat("Receive reporter stacktrace:\r\n{0}", stackTrace.ToString());
        var receivedList = new List<ReceiveOneItem>(_poList
          .Where(o => o.RecdQuantity > 0 && (!string.IsNullOrEmpty(o.AlternateCribBinForReceive) ? o.AlternateCribBinForReceive.Equals(cribBin) : o.CribBin.Equals(cribBin))));
        if (!successful)
        {
          lock (_poListLock)
          {
            foreach (var item in receivedList)
            {
              ATRLiteManager.Logger.InfoFormat("Zeroing out Receive into cribbin {0} (Alternate : {1}) REPORTED UNSUCCESFUL", item.CribBin, item.AlternateCribBinForReceive);
              _context.Send(new SendOrPostCallback(delegate(object state) { (state as ReceiveOneItem).RecdQuantity = 0; }), item);
            }
          }
        }
        else
        {
          foreach (ReceiveOneItem item in receivedList)
          {
            DateTime now = LocalDateTimeHelper.CurrentTime;
            ValviVik.ATR.Data.Util.Utilities.StripMilliseconds(ref now);
            LocalSQLCommand.Execute(new SQLFilterBuilder(
              @"UPDATE STATION SET DATELASTRECEIPT = {0}, BINQUANTITY = BINQUANTITY + {1} WHERE CRIBBIN = {2}",
              new object[] {
                now,
                item.RecdQuantity,
                        (!string.IsNullOrEmpty(item.AlternateCribBinForReceive) ? item.AlternateCribBinForReceive : item.CribBin) }));
            ATRLiteManager.Logger.InfoFormat("Receive into cribbin {0} REPORTED SUCCESS!", cribBin);
          }
        }

        _reportedReceives.Add(cribBin);
      }
    }

    private void resetButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      GetData();
    }

    /// <summary>
    /// Keeps the selection and the buttons in step with the focused grid row.
    /// </summary>
    private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      _selectedItem = gridView1.GetRow(e.FocusedRowHandle) as ReceiveOneItem;
      EnableButtons();
    }

    /// <summary>
    /// Returns true when the item record is missing, so unknown items are treated as not
    /// receivable.
    /// </summary>
    private bool IsSerialized(string ItemNumber, out Inventry item)
    {
      item = GetInventry(ItemNumber);
      if (item != null) return item.Serialized.GetValueOrDefault() == 1;
      else return true;
    }

    /// <summary>
    /// Sets the enabled state of the buttons and returns tooltip text for the selected line.
    /// Receive is enabled when any line has a quantity. ReceiveNotALlowed sets _localItem just
    /// before it is read. The checks on null line, PO detail, item and serialized follow the same
    /// order as its short-circuit tests, so the value read is current when the tooltip reason is
    /// chosen.
    /// </summary>
    private string EnableButtons()
    {
      StringBuilder toolTip = new StringBuilder();

      receiveButton.Enabled = _poList != null && _poList.Any(i => i.RecdQuantity > 0);
      if (!receiveButton.Enabled)
      {
        toolTip.AppendLine(CommonResources.ATRMessage.Enter_quantity_to_receive);
      }

      barLargeButtonItem1.Enabled = _selectedItem != null && ItemInfoScreen.ShowItemInfoButton(WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(_selectedItem.CribBin));

      if (ReceiveNotALlowed(_selectedItem))
      {
        // For a line that cannot be received, the open button still works when a port, RFID or
        // passive-issue machine is present.
        openButton.Enabled = MachineManager.GlobalManager.HavePort() || MachineManager.GlobalManager.HaveRFIDMachine() || MachineManager.GlobalManager.HavePassiveIssueMachine();
        
        adjustButton.Enabled = false;
        resetItemButton.Enabled = false;
        resetPoButton.Enabled = false;
        selectItemButton.Enabled = false;
        selectPoButton.Enabled = false;
        newBinButton.Enabled = false;
        assignBinButton.Enabled = false;
        assignItemButton.Enabled = false;
        if (_selectedItem == null)
        {
          toolTip = new StringBuilder(CommonResources.ATRMessage.No_line_item_selected);
        }
        else if (_selectedItem.GetPODetail() == null)
        {
          toolTip = new StringBuilder(CommonResources.ATRMessage.Unable_to_retrieve_PO_Detail_for_line_item);
        }
        else if (_localItem == null)
        {
          toolTip = new StringBuilder(CommonResources.ATRMessage.Invalid_item_number_for_selected_line_item);
        }
        else if (_localItem.Serialized.GetValueOrDefault() == 1)
        {
          toolTip = new StringBuilder(CommonResources.ATRMessage.Unable_to_receive_serialized_items);
        }
      }
      else
      {
        openButton.Enabled = true;
        adjustButton.Enabled = true;
        resetItemButton.Enabled = true;
        resetPoButton.Enabled = true;
        selectItemButton.Enabled = true;
        selectPoButton.Enabled = true;
        newBinButton.Enabled = true;
        assignBinButton.Enabled = true;
        assignItemButton.Enabled = true;

        // When the line can be received, the tooltip lists its bin, description, ordered quantity
        // and, when the station record exists, its issue quantity and current bin quantity.
        toolTip.AppendLine(_selectedItem.CribBin);
        toolTip.AppendLine(_selectedItem.ItemDescription);
        toolTip.AppendLine(string.Format("Ordered Quantity = {0}",_selectedItem.Quantity));
        var stat = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(_selectedItem.CribBin);
        if (stat != null)
        {
          toolTip.AppendLine(string.Format("Issue Quantity = {0}", stat.EffectiveDefaultQty));
          toolTip.AppendLine(string.Format("Current Bin Quantity = {0}", stat.BinQuantity));
        }
      }
      if (MachineManager.GlobalManager.HaveOpenableMachine())
      {
        openAllButton.Visibility = BarItemVisibility.Always;
      }
      else
      {
        openAllButton.Visibility = BarItemVisibility.Never;
      }
      return toolTip.ToString();
    }

    /// <summary>
    /// Sends a scanned barcode to the matching selector by id, ignoring case. Each selector gives
    /// every matching line its full quantity and leaves focus on the last match. The "-" id carries
    /// the OPEN and RECEIVE commands, which reuse the button handlers.
    /// </summary>
    public void HandleBarcode(string id, string barCode)
    {
      gridView1.ClearSelection();
      switch (id.ToUpper())
      {
        case "$O":
          SelectOriginalSeq(barCode);
          break;

        case "$P":
          SelectPOSeq(barCode);
          break;

        case "$A":
          SelectASN(barCode);
          break;

        case "P":
          SelectPO(barCode);
          break;

        case "I":
          SelectPOItem(barCode);
          break;

        case "B":
          SelectPOCribBin(barCode);
          break;

        case "-":
          if (barCode.Equals("OPEN", StringComparison.CurrentCultureIgnoreCase))
          {
            openButton_ItemClick(null, null);
          }
          else if (barCode.Equals("RECEIVE", StringComparison.CurrentCultureIgnoreCase) || barCode.Equals("32811"))
          {
            receiveButton_ItemClick(null, null);
          }
          break;
      }
    }

    /// <summary>
    /// Matches the line's CribBin only, ignoring any alternate bin, and changes every matching
    /// line.
    /// </summary>
    private void SelectPOCribBin(string barCode)
    {
      _selectedItem = null;
      foreach (var item in _poList)
      {
        if (item.CribBin.Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
        {
          LogRecdQtyChanging(item, item.RecdQuantity, item.Quantity);
          item.RecdQuantity = item.Quantity;
          FocusRow(item);
        }
      }
    }

    private void SelectPOItem(string barCode)
    {
      _selectedItem = null;
      foreach (var item in _poList)
      {
        if (item.Item.Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
        {
          LogRecdQtyChanging(item, item.RecdQuantity, item.Quantity);
          item.RecdQuantity = item.Quantity;
          FocusRow(item);
        }
      }
    }

    /// <summary>
    /// Matches the vendor PO number, without regard to case.
    /// </summary>
    private void SelectPO(string barCode)
    {
      _selectedItem = null;
      foreach (var item in _poList)
      {
        if (item.VendorPONumber.Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
        {
          LogRecdQtyChanging(item, item.RecdQuantity, item.Quantity);
          item.RecdQuantity = item.Quantity;
          FocusRow(item);
        }
      }
    }

    /// <summary>
    /// A project setting chooses between reading the ASN barcode as a packing list number and
    /// reading it as a detail scan code.
    /// </summary>
    private void SelectASN(string barCode)
    {
      this._selectedItem = null;
      if (Settings.Default.ReceiveByASNPackingListNumber)
        this.SelectASNByPackingListNumber(barCode);
      else
        this.SelectASNScanCode(barCode);
    }

    /// <summary>
    /// Ignores codes that are not integers or that match no ASN. Each open or status-less detail of
    /// the first matching ASN sets the ASN quantity, cost and detail id on the line whose
    /// PODetailID equals the detail's PODOriginalSeqNo. This path does not log the quantity change.
    /// </summary>
    private void SelectASNByPackingListNumber(string scanCode)
    {
      int packingListNumber;
      if (!int.TryParse(scanCode, out packingListNumber))
        return;
      ASN asn = WORMapperBusinessBase<ASN>.GetFirst("RecordType = {0} and PackingListNumber = {1}", "", ASNRecordType.PODetail, packingListNumber);
      if (asn == null)
        return;
      foreach (ASNDETAIL detail in asn.ASNDetailList.Where(a => a.CurrentStatus == (byte)ASNDetailStatus.Open || !a.CurrentStatus.HasValue))
      {
        ReceiveOneItem receiveOneItem = this.POList.Where(p => p.PODetailID == detail.PODOriginalSeqNo).FirstOrDefault();
        if (receiveOneItem != null)
        {
          receiveOneItem.ASNValueSet = true;
          receiveOneItem.RecdQuantity = detail.Quantity.GetValueOrDefault(0);
          receiveOneItem.ASNUnitCost = detail.UnitCost;
          receiveOneItem.ASNDetailID = detail.ASNDetailID;
        }
      }
    }

    /// <summary>
    /// Gathers the PO original sequence numbers of open details with the scanned code. Each line
    /// whose PODetailID is among them takes its ASN values from GetASNQuantity.
    /// </summary>
    private void SelectASNScanCode(string scanCode)
    {
      IEnumerable<int?> poNumbers = WORMapperBusinessBase<ASNDETAIL>.GetReadOnlyList("CURRENTSTATUS = {0} AND SCANCODE = {1}", "", ASNDetailStatus.Open, scanCode).Select(asnd => asnd.PODOriginalSeqNo);
      foreach (ReceiveOneItem receiveOneItem in this.POList.Where(pod => poNumbers.Contains((int?)pod.PODetailID)))
        this.GetASNQuantity(receiveOneItem);
    }

    /// <summary>
    /// Takes the open or status-less ASN detail with the lowest ASNDetailID for this line's PO
    /// detail. When none exists, the line is flagged as having no ASN value and its quantity is
    /// left alone.
    /// </summary>
    private void GetASNQuantity(ReceiveOneItem item)
    {
      ASNDETAIL asndetail = WORMapperBusinessBase<ASNDETAIL>.GetFirst("ASNID IN (SELECT ASNID FROM ASN WHERE RECORDTYPE = {0}) AND (CURRENTSTATUS = {1} OR CURRENTSTATUS IS NULL) AND PODORIGINALSEQNO = {2}", "ASNDetailID ASC", ASNRecordType.PODetail, ASNDetailStatus.Open, item.PODetailID);
      if (asndetail != null)
      {
        item.ASNValueSet = true;
        item.RecdQuantity = asndetail.Quantity.GetValueOrDefault(0);
        item.ASNUnitCost = asndetail.UnitCost;
        item.ASNDetailID = asndetail.ASNDetailID;
      }
      else
        item.ASNValueSet = false;
    }

    private static List<string> BarCodesIWant
    {
      get
      {
        if (_barCodesIWant.Count == 0)
        {
          _barCodesIWant.Add("$O");
          _barCodesIWant.Add("$P");
          _barCodesIWant.Add("P");
          _barCodesIWant.Add("$A");
          _barCodesIWant.Add("I");
          _barCodesIWant.Add("B");
        }
        return _barCodesIWant;
      }
    }

    /// <summary>
    /// The "-" id, compared exactly, is accepted only for the receive and open commands. Any other
    /// id is upper-cased and checked against the accepted list.
    /// </summary>
    public bool QueryBarcode(string id, string barCode)
    {
      string existingBarcode = id.ToUpper();
      if (id.Equals("-"))
      {
        StringComparison compare = StringComparison.CurrentCultureIgnoreCase;
        return barCode.Equals("RECEIVE", compare) || barCode.Equals("OPEN", compare) || barCode.Equals("32811");
      }
      return BarCodesIWant.Contains(existingBarcode);
    }

    /// <summary>
    /// Compares each line's OriginalSeqNo as text with the scanned code.
    /// </summary>
    private void SelectOriginalSeq(string barCode)
    {
      _selectedItem = null;
      foreach (var item in _poList)
      {
        if (item.OriginalSeqNo.ToString().Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
        {
          LogRecdQtyChanging(item, item.RecdQuantity, item.Quantity);
          item.RecdQuantity = item.Quantity;
          FocusRow(item);
        }
      }
    }

    /// <summary>
    /// Compares each line's PONumber as text with the scanned code.
    /// </summary>
    private void SelectPOSeq(string code)
    {
      _selectedItem = null;
      foreach (var item in _poList)
      {
        if (item.PONumber.ToString().Equals(code, StringComparison.CurrentCultureIgnoreCase))
        {
          LogRecdQtyChanging(item, item.RecdQuantity, item.Quantity);
          item.RecdQuantity = item.Quantity;
          FocusRow(item);
        }
      }
    }

    /// <summary>
    /// Converts the line's index in the data source into a grid row handle, so focusing works even
    /// when the grid is sorted or filtered.
    /// </summary>
    private void FocusRow(ReceiveOneItem item)
    {
      this._selectedItem = item;
      this.FocusRow(this._poList.IndexOf(item));
    }

    private void FocusRow(int dataSourceIndex)
    {
      var rowhandle = gridView1.GetRowHandle(dataSourceIndex);
      gridView1.SelectRow(rowhandle);
      gridView1.MakeRowVisible(rowhandle, false);
    }

    public void PageUp()
    {
      gridView1.MovePrevPage();
    }

    public void PageDown()
    {
      gridView1.MoveNextPage();
    }

    /// <summary>
    /// Reads search text through the touch keyboard into a temporary control and filters the grid
    /// with it. The selection is cleared, since the filtered rows may not include it.
    /// </summary>
    public void Search()
    {
      Control control = new Control();
      TouchKeyboardControl.ShowAsForm(control, CommonResources.ATRMessage.Search_items_for);
      GridSearcher.Search(gridView1, control.Text);
      _selectedItem = null;
      EnableButtons();
    }

    public void ClearSearch()
    {
      gridView1.ClearColumnsFilter();
    }

    public bool IsSearchable
    {
      get { return true; }
    }

    /// <summary>
    /// A double-click works like the select item button.
    /// </summary>
    private void gridView1_RowClick(object sender, RowClickEventArgs e)
    {
      if (e.Clicks >= 2)
      {
        selectItemButton_ItemClick(null, null);
      }
    }
    /// <summary>
    /// A click on the image cell shows the image tooltip for that row and stops there. Any other
    /// cell updates the selection and shows the text that EnableButtons returns.
    /// </summary>
    private void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
    {
      HideAllToolTips();
      if (e.Column == gridColumn15)
      {
        HideAllToolTips();
        imageToolTipController.ImageIndex = e.RowHandle;
        imageToolTipController.ShowHint(String.Empty);
        return;
      }
      _selectedItem = gridView1.GetRow(gridView1.FocusedRowHandle) as ReceiveOneItem;
      string toolTip = EnableButtons();
      if (!String.IsNullOrEmpty(toolTip))
      {
        toolTipController1.ShowHint(toolTip, ToolTipLocation.TopRight);
      }
    }

    private void pageUpButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      PageUp();
    }

    private void pageDownButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      PageDown();
    }

    private void searchButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      Search();
    }

    private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      ClearSearch();
    }

    private void LogRecdQtyChanging(ReceiveOneItem item, int oldQty, int newQty)
    {
      string msg = string.Format(CommonResources.ATRMessage.Receive_line_item_changing_PO_Number_0_CribBin_1_AltCribBin_2_Old_Qty_3_New_Qty_4, item.PONumber, item.CribBin, item.AlternateCribBinForReceive, oldQty, newQty);
      ATRLiteManager.Logger.Info(msg);
    }

    /// <summary>
    /// Supplies values for the unbound columns. Bin comments are read from the station of the PO
    /// detail's crib bin, and only while that column is visible. The preferred description is
    /// cached per item, the image comes from GetImage, and the alternate bin description is found
    /// by the column's name.
    /// </summary>
    private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
      ReceiveOneItem row = e.Row as ReceiveOneItem;
      if (e.Column == this.binCommentColumn && this.binCommentColumn.Visible)
      {
        if (row != null)
        {
          PODETAIL poDetail = row.GetPODetail();
          if (poDetail != null)
          {
            e.Value = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetField<string>("Comments", poDetail.CribBin);
            return;
          }
        }
      }
      else if (e.Column == gridColumn14)
      {
        if (row != null && !string.IsNullOrEmpty(row.Item))
        {
          if (!_altDescs.ContainsKey(row.Item))
          {
            _altDescs[row.Item] = AltDescriptionHelper.GetPreferredDescription(GetInventry(row.Item));
          }
          e.Value = _altDescs[row.Item];
        }
      }
      else if (e.Column == gridColumn15)
      {
        e.Value = GetImage(row);
      }
      else if (string.Equals(e.Column.Name, "AltBinDescription", StringComparison.InvariantCultureIgnoreCase) && row != null)
      {
        PODETAIL poDetail = row.GetPODetail();
        if (poDetail != null)
        {
          e.Value = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetField<string>("AltBinDescription", poDetail.CribBin);
          return;
        }
      }
    }

    /// <summary>
    /// Caches one image per crib bin. It loads the first linked file, keyed by the bin or by the
    /// item, that yields an image, and uses the filler image when none does.
    /// </summary>
    private Image GetImage(ReceiveOneItem roi)
    {
      if (!_images.ContainsKey(roi.CribBin))
      {
        Image image = null;
        if (roi != null)
        {
          var fi = WORMapperBusinessBase<LinkedFiles>.GetList("KEYNAME = {0} OR KEYNAME = {1}", "", roi.CribBin, roi.Item);
          if (fi != null && fi.Count > 0)
          {
            foreach (var f in fi)
            {
              image = IssueScreen.ImageFromLink(f.FileName);
              if (image != null)
                break;
            }
          }
        }
        if (image == null) image = IssueScreen.FillerImage;
        _images[roi.CribBin] = image;
      }
      return _images[roi.CribBin];
    }

    private void openAllButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      MachineManager.GlobalManager.OpenAllLockers();
    }

    /// <summary>
    /// Lines that cannot be received are drawn in the configured ghost color.
    /// </summary>
    private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      ReceiveOneItem item = gridView1.GetRow(e.RowHandle) as ReceiveOneItem;

      if (ReceiveNotALlowed(item))
      {
        e.Appearance.ForeColor = Color.FromName(Settings.Default.ItemGhostColor);
      }
    }

    /// <summary>
    /// A line cannot be received when it is missing, has no PO detail, is already marked received,
    /// or is serialized or unknown. The tests short-circuit, so _localItem is updated only when the
    /// first three pass.
    /// </summary>
    private bool ReceiveNotALlowed(ReceiveOneItem line)
    {
      return line == null
                || line.GetPODetail() == null
                || line.Received != null
                || IsSerialized(line.Item, out _localItem);
    }
    #endregion Methods

    #region IPortAdminVisitor Members

    public void InsideSwitched(ValviVik.ATR.MachineManagement.Hardware.SwitchState state)
    {
    }

    public void OutsideSwitched(ValviVik.ATR.MachineManagement.Hardware.SwitchState state)
    {
    }

    #endregion

    #region IAdminVisitor Members
    #region IRFIDAdminVisitor Members


    /// <summary>
    /// Tag reports are handled only while RFID validation is toggled on.
    /// </summary>
    public void TagListChanged(ValviVik.ATR.MachineManagement.Hardware.IRFIDTagReader reader, List<RFIDTagInfo> tagList)
    {
      if (!this._validating) return;
      ATRLiteManager.Logger.DebugFormat("TagReport received on receive screen : {0} tags in report", tagList.Count);
      ValidateTags(tagList, false);
    }

    /// <summary>
    /// Turns tag numbers into received quantities. When the lock cannot be taken within two
    /// seconds, the list is dropped. The first machine, cast as a port, filters the tags unless
    /// this is an assignment or no port exists.
    /// </summary>
    private void ValidateTags(List<RFIDTagInfo> tagList, bool assigning)
    {
        if (Monitor.TryEnter(_listLocker, 2000))
        {
            try
            {
                ATRHardwareBL.IPortMachine port = MachineManager.GlobalManager.Machines[0] as ATRHardwareBL.IPortMachine;
                // The query is deferred and is evaluated twice: once for the bulk RFID fetch, and
                // again in the loop. During the loop each tag is checked against the growing
                // counted set, so a tag number that appears more than once in a report is counted
                // once.
                IEnumerable<string> rfids = (from o in new List<RFIDTagInfo>(tagList)
                                             where !_tagsIveAlreadyCounted.Contains(o.TagNumber)
                                               && (assigning || port==null || port.AcceptTag(o).Count > 0)
                                               && _poTags.Count(p => p.Value.Any(r => r.RFIDMember.Equals(o.TagNumber))) == 0
                                             select o.TagNumber);
                WORMapperReadOnlyListBase<RFID> originalTags = WORMapperBusinessBase<RFID>.GetReadOnlyList(rfids, "RFID");
                _bindingSource.RaiseListChangedEvents = false;
                foreach (string tag in rfids)
                {
                    // A tag is marked as counted even when it has no record or matches no line, so
                    // it is not looked up again in this session.
                    _tagsIveAlreadyCounted.Add(tag);
                    RFID originalTag = originalTags.Where(o => o.RFIDMember.Equals(tag, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                    if (originalTag != null)
                    {
                        ReceiveOneItem roi = null;
                        // A crib bin tag goes to the first line that targets that bin and is still
                        // under its ordered quantity, or else to any line that targets the bin.
                        // Item tags follow the same rule, matched by item number.
                        if (originalTag.TagType == RFID.TagTypes.CribBin)
                        {
                            roi = (from p in _poList
                                   let cb = !string.IsNullOrEmpty(p.AlternateCribBinForReceive) ? p.AlternateCribBinForReceive : p.CribBin
                                   where string.Equals(cb, originalTag.CribBin)
                                      && p.RecdQuantity < p.Quantity
                                   select p).FirstOrDefault();
                            if (roi == null)
                            {
                                roi = (from p in _poList
                                       let cb = !string.IsNullOrEmpty(p.AlternateCribBinForReceive) ? p.AlternateCribBinForReceive : p.CribBin
                                       where string.Equals(cb, originalTag.CribBin)
                                       select p).FirstOrDefault();
                            }
                            if (roi == null) continue;
                        }
                        else if (originalTag.TagType == RFID.TagTypes.ItemNumber)
                        {
                            roi = (from p in _poList
                                   where string.Equals(p.Item, originalTag.ItemNumber)
                                      && p.RecdQuantity < p.Quantity
                                   select p).FirstOrDefault();
                            if (roi == null)
                            {
                                roi = (from p in _poList
                                       where string.Equals(p.Item, originalTag.ItemNumber)
                                       select p).FirstOrDefault();
                            }
                            if (roi == null) continue;
                        }
                        if (roi != null)
                        {
                            int podetailid = roi.PODetailID;
                            if (!_poTags.ContainsKey(podetailid))
                            {
                                _poTags[podetailid] = new List<RFID>();
                            }
                            _poTags[podetailid].Add(originalTag);
                            var key = !string.IsNullOrEmpty(roi.AlternateCribBinForReceive) ? roi.AlternateCribBinForReceive : roi.CribBin;
                            int defQty = 1;
                            if (_defaultBinIssueQtys.ContainsKey(key))
                            {
                                defQty = _defaultBinIssueQtys[key];
                            }
                            else
                            {
                                defQty = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(key).EffectiveDefaultQty;
                                _defaultBinIssueQtys[key] = defQty;
                            }
                            // The quantity is the line's tag count times the default issue
                            // quantity; for example, 3 tags with a default of 5 give 15. A zero
                            // default leaves the line's quantity unchanged.
                            int qty = _poTags[podetailid].Count * defQty;
                            if (qty != 0)
                            {
                                roi.RecdQuantity = qty;
                            }
                        }
                    }
                }
                _bindingSource.RaiseListChangedEvents = true;
                _context.Send(new SendOrPostCallback(delegate(object state)
                {
                    gridView1.RefreshData();
                    EnableButtons();

                }), null);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Monitor.Exit(_listLocker);
            }
        }
    }

    #endregion

    #region IInformational Members

    public void AddStatusMessage(string msg)
    {
    }

    #endregion
    #endregion

    /// <summary>
    /// Keeps the validation flag in step with the toggle button.
    /// </summary>
    private void rfidValidationButton_DownChanged(object sender, ItemClickEventArgs e)
    {
      ATRHardwareBL.IPortMachine port = MachineManager.GlobalManager.Machines[0] as ATRHardwareBL.IPortMachine;
      _validating = rfidValidationButton.Down;
    }

    /// <summary>
    /// When an RFID printer is configured and some line has a quantity, the operator may print item
    /// tags for each line's received quantity, and the method returns after printing. Otherwise
    /// tags are assigned to the selected item. The returned tags go through ValidateTags, with the
    /// port filter bypassed, and _wasAssigning makes the next Receive use tag counts.
    /// </summary>
    private void assignItemButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      
      if (!string.IsNullOrEmpty(Settings.Default.RFIDPrinter))
      {
        bool isRfidPO = false;
        foreach (var item in _poList)
        {
          
          if (item.RecdQuantity > 0)
          {
            isRfidPO = true;
          }
        }
        if (isRfidPO)
        {
          DialogResult printtext = UIController.Global.UserInteractionRequest("Would you like to print RFID Tags?", "RFID Printing", System.Windows.Forms.MessageBoxButtons.YesNo);
          if (printtext == DialogResult.Yes)
          {
            
            foreach (var item in _poList)
            {
              if (item.RecdQuantity > 0)
              {
                 var inventry = WORMapperBusinessBase<INVENTRY>.Get(item.Item);
                  if (inventry != null)
                  {
                    Print(inventry, item.RecdQuantity);
                  }

                
              }
            }

            UIController.Global.UserInteractionRequest("RFID Assign/Print Complete", "Complete", System.Windows.Forms.MessageBoxButtons.OK, true);
            
            return;
          }
          
        }
        
      }
      if (_selectedItem != null && !String.IsNullOrEmpty(_selectedItem.Item))
      {

        List<RFIDTagAssignment> tags = ATRLiteRFID.Assign(WORMapperBusinessBase<INVENTRY>.Get(_selectedItem.Item), GlobalManager_TagAssignmentApproval);
        if (tags != null && tags.Count > 0)
        {
          ValidateTags(new List<RFIDTagInfo>(tags.Select(l => new RFIDTagInfo(l.RFID))), true);
           _wasAssigning = true;
        }
      }
      else
      {
        string noPOSelected = CommonResources.ATRMessage.No_Item_Selected;
        ATRLiteManager.Global.OnErrorMessage(noPOSelected);
      }
    }
    /// <summary>
    /// Works like item assignment but targets bins. Printing uses each line's CribBin, not its
    /// alternate bin.
    /// </summary>
    private void assignBinButton_ItemClick(object sender, ItemClickEventArgs e)
    {

      if (!string.IsNullOrEmpty(Settings.Default.RFIDPrinter))
      {
        bool isRfidPO = false;
        foreach (var item in _poList)
        {

          if (item.RecdQuantity > 0)
          {
            isRfidPO = true;
          }
        }
        if (isRfidPO)
        {
          DialogResult printtext = UIController.Global.UserInteractionRequest("Would you like to print RFID Tags?", "RFID Printing", System.Windows.Forms.MessageBoxButtons.YesNo);
          if (printtext == DialogResult.Yes)
          {

            foreach (var item in _poList)
            {
              if (item.RecdQuantity > 0)
              {
                var paintcan = WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(item.CribBin);
                if (paintcan != null)
                {
                  Print(paintcan, item.RecdQuantity);
                }


              }
            }

            UIController.Global.UserInteractionRequest("RFID Assign/Print Complete", "Complete", System.Windows.Forms.MessageBoxButtons.OK, true);

            return;
          }

        }

      }
      if (_selectedItem != null && !String.IsNullOrEmpty(_selectedItem.CribBin))
      {

        List<RFIDTagAssignment> tags = ATRLiteRFID.Assign(WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(_selectedItem.CribBin), GlobalManager_TagAssignmentApproval);
        if (tags != null && tags.Count > 0)
        {
          ValidateTags(new List<RFIDTagInfo>(tags.Select(l => new RFIDTagInfo(l.RFID))), true);
          _wasAssigning = true;
        }
      }
      else
      {
        string noPOSelected = CommonResources.ATRMessage.No_bin_selected;
        ATRLiteManager.Global.OnErrorMessage(noPOSelected);
      }
    }
    /// <summary>
    /// Picks the print overload from the runtime type. A value that is neither a station nor an
    /// inventory record prints nothing.
    /// </summary>
    private static void Print(ValviVik.CribMaster.Data.Util.IAcceptRfidAssignment thing, int quantity)
    {

      if (thing is ValviVik.CribMaster.Data.STATION)
      {
        RFIDPrinting.PrintRfids((ValviVik.CribMaster.Data.STATION)thing, quantity);
      }
      else if (thing is INVENTRY)
      {
        RFIDPrinting.PrintRfids((INVENTRY)thing, quantity);
      }
    }

    /// <summary>
    /// Ends a validation session, so the next receive starts with no counted tags.
    /// </summary>
    private void ClearValidation()
    {
      _validating = false;
      _wasAssigning = false;
      _tagsIveAlreadyCounted.Clear();
      _poTags.Clear();
    }

    /// <summary>
    /// Removes itself from the approval event, so it answers one assignment only. It then shows the
    /// tag capture dialog with this screen as the previous visitor and approves on OK.
    /// </summary>
    private bool GlobalManager_TagAssignmentApproval()
    {
      ATRLiteRFID.GlobalManager.TagAssignmentApproval -= GlobalManager_TagAssignmentApproval;
      DialogResult dialogResult = DialogResult.None;
      using (var form = new TagCaptureDialog())
      {
        form.PreviousVisitor = this;
        dialogResult = form.ShowDialog(UIController.Global.MainForm);
      }
      return dialogResult == DialogResult.OK;
    }

    public ATRHardwareBL.IPortAdminVisitor PreviousVisitor { get; set; }

    public void RefreshGrid()
    {
      gridView1.RefreshData();
      EnableButtons();
    }

    /// <summary>
    /// For each machine that has scales, itself or through its hardware interface, its crib's lines
    /// are grouped by target scale bin. When the measured count exceeds the system quantity, the
    /// surplus is spread over the oldest-ordered lines, each capped at its ordered quantity. For
    /// example, a scale reading 30 against 22 in the system leaves 8 to spread, so lines ordering 5
    /// and 10 get 5 and 3. Bins not above the system quantity are left out of
    /// _validatedAndAdjusted.
    /// </summary>
    private void validateWeightsButton_ItemClick(object sender, ItemClickEventArgs e)
    {
      _validatedAndAdjusted.Clear();
      if (MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(ATRHardware.IHaveScales)))
      {
        foreach (ATRHardware.IHaveScales machine in MachineManager.GlobalManager.Machines.Where(m =>
          m is ATRHardware.IHaveScales || (m.HardwareInterface != null && m.HardwareInterface is ATRHardware.IHaveScales))
          .Select(m => (m as ATRHardware.IHaveScales) ?? (m.HardwareInterface as ATRHardware.IHaveScales)))
        {
          var crib = machine.Crib;
          var cribBinGroups = from p in _poList.Where(po => po.Crib == crib).Select(po =>
                new
                {
                  po = po,
                  bin = !string.IsNullOrEmpty(po.AlternateCribBinForReceive) ? po.AlternateCribBinForReceive : po.CribBin
                })
                              where !string.IsNullOrEmpty(p.bin)
                              where machine.IsScaleBin(p.bin)
                              orderby p.po.DateOrdered
                              group p.po by p.bin into x
                              select x;
          foreach (var cribBinGroup in cribBinGroups)
          {
            var bin = cribBinGroup.Key;
            var qty = machine.GetMeasuredBinQuantity(bin);
            var binQty = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetField<int?>("BINQUANTITY", bin).GetValueOrDefault();
            if (qty > binQty)
            {
              _validatedAndAdjusted[bin] = false;
              var adjustQty = qty - binQty;
              foreach (var groupItem in cribBinGroup.OrderBy(o => o.DateOrdered))
              {
                if (adjustQty <= 0)
                {
                  break;
                }
                var itemQty = Math.Min(groupItem.Quantity, adjustQty);
                groupItem.RecdQuantity = itemQty;
                adjustQty = adjustQty - itemQty;
              }
            }
          }
        }
        EnableButtons();
      }
    }

    /// <summary>
    /// Runs after DoWork. Lines with a quantity whose bins were not reported are zeroed. Each
    /// remaining line is saved through its own ReceiveSelector, oldest order first, and only bins
    /// that saved successfully are collected. The screen then unsubscribes from reports, clears
    /// validation, reloads, resets scale reference weights, merges station data for the collected
    /// bins, and logs out when requested.
    /// </summary>
    private void receiveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      var args = e.Result as Tuple<bool, bool>;
      var isValidating = args.Item1;
      var stopwatch = new System.Diagnostics.Stopwatch();
      stopwatch.Start();
      ATRLiteManager.Logger.InfoFormat("Receive completed - Stopwatch started");

      // A line counts as reported when either its crib bin or its alternate bin was reported.
      foreach (var itemNotReceived in new List<ReceiveOneItem>(_poList.Where(o => o.RecdQuantity > 0 && !_reportedReceives.Contains(o.CribBin) && !_reportedReceives.Contains(o.AlternateCribBinForReceive))))
      {
        ATRLiteManager.Logger.InfoFormat("Zeroing out Receive into cribbin {0} (Alternate : {1}) unreported", itemNotReceived.CribBin, itemNotReceived.AlternateCribBinForReceive);
        LogRecdQtyChanging(itemNotReceived, itemNotReceived.RecdQuantity, 0);
        itemNotReceived.RecdQuantity = 0;
      }

      cribBins = new List<string>();

      ATRLiteManager.Logger.InfoFormat("Saving PO List");
      if (_poList != null)
      {
        foreach (var item in _poList.Where(o => o.RecdQuantity > 0).OrderBy(o => o.DateOrdered))
        {
          bool saveSuccessful = false;
          string message = String.Empty;
          try
          {
            PODETAIL detail = WORMapperBusinessBase<PODETAIL>.Refresh(item.GetPODetail());
            ReceiveSelector selector = ReceiveSelector.Create();
            selector.Add(item);
            selector.Save();
            saveSuccessful = true;
          }
          catch (Exception ex)
          {
            message = ExceptionHelper.GetInnermostMessage(ex);
          }
          if (saveSuccessful) this.cribBins.Add(string.IsNullOrEmpty(item.AlternateCribBinForReceive) ? item.CribBin : item.AlternateCribBinForReceive);
          else if (!String.IsNullOrEmpty(message))
          {
            ATRLiteManager.Global.OnErrorMessage(message);
          }
        }
      }
      MachineManager.GlobalManager.ReceiveReporter -= GlobalManager_ReceiveReporter;
      _bindingSource.RaiseListChangedEvents = true;
      ClearValidation();
      ATRLiteManager.Logger.InfoFormat("Refreshing data");
      GetData();
      SetWeighStationReceiveRefWeight(this.cribBins);
      ATRLiteManager.Logger.InfoFormat("Merging received cribbins");

      if (this.cribBins != null && this.cribBins.Count > 0)
      {
        SQLStationMerger stationMerger = new SQLStationMerger(this.cribBins);
        if (stationMerger.Mergable)
          ((ListMergeEngine<ValviVik.ATR.Data.STATION, object[]>)stationMerger).DoMerge();
      }
      stopwatch.Stop();
      ATRLiteManager.Logger.InfoFormat("Receive processing complete in {0} seconds, {1} bins received", stopwatch.Elapsed.TotalSeconds, this.cribBins.Count);
      _receiving = false;
      this.Cursor = Cursors.Default;

      if (args.Item2)
      {
        UIController.Global.TransitionState(MyState, UIController.Transitions.Logout);
      }
    }

    private void receiveBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {

    }

    /// <summary>
    /// Target bins for the current receive. DoWork builds the list from the lines with a quantity
    /// and drops bins whose lot test fails, and completion rebuilds it from the lines that saved
    /// successfully.
    /// </summary>
    private List<string> cribBins;

    /// <summary>
    /// Runs on the worker thread, so line changes go through _context.Send. When lot processing is
    /// on and the receive is not RFID-based, each target bin must yield a lot number. A lot found
    /// is written to both station records and stamped on the line; a failed test zeroes the line
    /// and drops the bin. Serialized or unknown items and failed checklists are then zeroed, and
    /// the machine manager is asked to receive the bins.
    /// </summary>
    private void receiveBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      var isValidating = (e.Argument as Tuple<bool, bool>).Item1;

      try
      {
        _receiving = true;
        cribBins = new List<string>(_poList.Where(o => o.RecdQuantity > 0).Select(o => string.IsNullOrEmpty(o.AlternateCribBinForReceive) ? o.CribBin : o.AlternateCribBinForReceive));
        // Save the lot numbers for the cribbins to the station
        ValviVik.CribMaster.Data.LotNumber lotNumber = null;
        if (!isValidating && ValviVik.ATR.BOL.Properties.Settings.Default.CribBinLotNoProcess)
        {
          foreach (var r in _poList)
          {
            if (r.RecdQuantity > 0)
            {
              var cb = string.IsNullOrEmpty(r.AlternateCribBinForReceive) ? r.CribBin : r.AlternateCribBinForReceive;
              if (!string.IsNullOrEmpty(cb))
              {
                var caBin = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cb);
                if (caBin != null)
                {
                  if (ATRLiteManager.Global.TestForLotNumber(caBin, out lotNumber))
                  {
                    if (lotNumber != null)
                    {
                      try
                      {
                        var newStation = WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(caBin.CribBin);
                        newStation.StationLotNo = lotNumber.LotNo;
                        newStation.Save();
                        caBin = caBin.Save();
                      }
                      catch
                      {
                        throw new Exception("Failed to update lot number.");
                      }
                      _context.Send(new SendOrPostCallback(delegate (object state)
                      {
                        (state as ReceiveOneItem).LotNo = lotNumber.LotNo;
                        (state as ReceiveOneItem).EnforceSingleLotNum = true;
                      }
                        ), r);
                    }
                  }
                  else
                  {
                    _context.Send(new SendOrPostCallback(delegate (object state) { (state as ReceiveOneItem).RecdQuantity = 0; }), r);
                    cribBins.Remove(cb);
                  }
                }
              }
            }
          }
        }
        for (int i = 0; i < _poList.Count; i++)
        {
          ReceiveOneItem roi = _poList[i];
          if (roi.RecdQuantity > 0 && !String.IsNullOrEmpty(roi.Item))
          {
            Inventry inv = GetInventry(roi.Item);
            if (inv == null || inv.Serialized.GetValueOrDefault(0) == 1)
            {
              _context.Send(new SendOrPostCallback(delegate(object state) { (state as ReceiveOneItem).RecdQuantity = 0; }), roi);
              ATRLiteManager.Global.OnWarningMessage(string.Format("Unable to receive serialized items\r\n{1}\r\n{2}\r\ninto bin {0}\r\nThis line item will not be received", roi.CribBin, roi.Item, roi.ItemDescription), System.Windows.Forms.MessageBoxButtons.OK, true);
              continue;
            }
            DateTime startVerifyCheckList = DateTime.Now;
            bool failedCheckList = false;

            if (roi.RequiresCheckList)
            {
              failedCheckList = !UIController.Global.VerifyCheckList(roi);
              _context.Send(new SendOrPostCallback(delegate (object state)
              {
                ReceiveOneItem state_ = state as ReceiveOneItem;
                if (ValviVik.ATR.BOL.Properties.Settings.Default.RecordChecklistDuration)
                {
                  state_.CheckListTimespan = DateTime.Now.Subtract(startVerifyCheckList);
                }
                if (failedCheckList)
                {
                  state_.RecdQuantity = 0;
                }

              }), roi);
              if (failedCheckList) continue;
            }
          }
        }

        // Subscribes before the receive starts, so no bin report is missed. Completion
        // unsubscribes again.
        MachineManager.GlobalManager.ReceiveReporter += new ReceiveReporter(GlobalManager_ReceiveReporter);
        MachineManager.GlobalManager.Receive(cribBins, ReceiveModes.NoReport);
      }
      catch (Exception ex)
      {
        ATRLiteManager.Global.OnErrorMessage(ex.Message, ex);
      }
      // The argument is passed on as the result even after an exception, so completion always gets
      // the tuple it reads.
      e.Result = e.Argument;
    }

    /// <summary>
    /// Hands the selected line's station to the item info screen through the controller's temporary
    /// object, with this screen as the return target.
    /// </summary>
    private void barLargeButtonItem1_ItemClick_1(object sender, ItemClickEventArgs e)
    {
      UIController.Global._tempIssueObject = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(_selectedItem.CribBin);
      UIController.Global.SwitchScreens(typeof(ItemInfoScreen), false,
        Resources.receive_32, this.Text, typeof(ReceiveScreen));

    }

    private void HideAllToolTips()
    {
      if (toolTipController1 != null) toolTipController1.HideHint();
      if (imageToolTipController != null) imageToolTipController.HideHint();
    }

    /// <summary>
    /// Reads the image that GetImage cached for the selected line's bin when the cell was drawn.
    /// </summary>
    private void imageToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
    {
      if (e.ImageIndex > -1 && _selectedItem != null)
      {
        e.ToolTipImage = _images[_selectedItem.CribBin];
      }
    }

    private void imageToolTipController_CustomDraw(object sender, ToolTipControllerCustomDrawEventArgs e)
    {
    }
  }
}
