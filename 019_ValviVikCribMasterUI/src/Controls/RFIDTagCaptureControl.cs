/*
 * Collects RFID tag values, either polled from an attached reader on a timer or taken from scanned
 * barcodes, and saves them as RFID records against the object currently held by the binding
 * source: an employee, inventory item, item serial, station bin or lot number. UpdateBindingSource
 * records the target's type and key values in shared fields, and OnLoad builds the instructions
 * from those fields. AddTag then accumulates distinct tags in _cumulativeTags and enables the
 * assign buttons. Either assign button dispatches on _captureType to one RFIDAssign routine and
 * then closes the parent form with OK. PrebindControls hooks the static barcode manager and
 * OnHandleDestroyed must undo it. When no target key is set, the first new tag closes the dialog
 * at once and is left in CumulativeTags.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Csla;
using Csla.WORMapper;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Util.Communication;
using ViewTechnologies;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// Per-target state lives in the private fields. Most of it is filled by UpdateBindingSource
	/// before OnLoad runs, because NewInstructions and AddTag read those fields to choose their
	/// wording and their accept-or-reject rules.
	/// </summary>
	public class RFIDTagCaptureControl : DelayedBindingControl
	{
		#region Private Members

		/// <summary>
		/// Target keys. When all of _itemID, _serialID, _cribBin, _employee and _lotNumber stay
		/// empty, the control runs in lookup mode: the first captured tag ends the capture instead
		/// of being assigned.
		/// </summary>
		string _employee;
		string _employeeName;
		string _itemID;
		string _serialID;
		/// <summary>
		/// Zero means no lot. NewInstructions adds the lot line only when this is above zero, and
		/// the station, item and lot routines copy it into RFID.LotNo.
		/// </summary>
		int _lotNo;
		string _lotNumber;
		string _cribBin;
		/// <summary>
		/// Mirrors _cumulativeTags.Count after every accepted tag. The marching-dots timer uses it
		/// to redraw the total.
		/// </summary>
		int _cTags;
		/// <summary>
		/// Distinct tags in capture order. AddTag checks Contains before adding, so a tag read
		/// repeatedly by the polling reader is counted once.
		/// </summary>
		StringCollection _cumulativeTags;
		/// <summary>
		/// Runtime type of the bound object. It selects both the instruction text and the
		/// RFIDAssign routine.
		/// </summary>
		Type _captureType;
		string _instructions;
		/// <summary>
		/// Holds the barcode manager's RFID alert flag as it was in PrebindControls, so
		/// OnHandleDestroyed can put it back.
		/// </summary>
		bool _SaveRFIDAlert;
		/// <summary>
		/// Null means no override crib. It is set only through the crib lookup and written by the
		/// item and lot routines.
		/// </summary>
		int? _overrideCrib;
		/// <summary>
		/// Loaded on the first call to ShowOverrideCrib that shows the crib fields, then reused as
		/// the lookup's data source.
		/// </summary>
		IList<Crib> _allCribs;
		#endregion

		#region Properties

		/// <summary>
		/// Created in OnLoad, polled by tagReaderTimer_Tick and disposed in Dispose.
		/// </summary>
		SingleRFIDTagReader TagReader { get; set; }
		/// <summary>
		/// When false, AddTag rejects any second distinct tag with the bad-noise beep. The value is
		/// set per target type in UpdateBindingSource.
		/// </summary>
		bool AllowMultipleTags { get; set; }
		/// <summary>
		/// Read from the Options/RFIDWarnOnTagReassignment setting, where 1 is the default. A
		/// setting of 0 or less lets tags already owned by something else be reassigned without the
		/// yes/no prompt.
		/// </summary>
		bool WarnOnTagReassignment { get; set; }

		/// <summary>
		/// The cumulative tags entered for this delayed binding control
		/// </summary>
		public StringCollection CumulativeTags { get { return _cumulativeTags; } }
		#endregion

		#region Constructors

		/// <summary>
		/// Tag Capture Control constructor
		/// </summary>
		public RFIDTagCaptureControl()
		{
			// Must run first so the layout items and editors exist before other code touches them.
			InitializeComponent();

			this.TagReader = null;

			_captureType = null;
			_employee = string.Empty;
			_employeeName = string.Empty;
			_itemID = string.Empty;
			_serialID = string.Empty;
			_lotNo = 0;
			_lotNumber = string.Empty;
			_cribBin = string.Empty;
			this.AllowMultipleTags = false;
			_cTags = 0;
			_cumulativeTags = new StringCollection();

			// Show the confirmation by default.
			this.WarnOnTagReassignment = GlobalSettingsCache.Get("Options", "RFIDWarnOnTagReassignment", 1) >= 1;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Undoes PrebindControls. It unsubscribes the three barcode handlers, resumes barcode
		/// mapping and restores the saved RFID alert flag.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);

			// The manager's events are reached through the type, so handlers left attached would
			// keep being called on a control whose handle is gone.
			BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
			BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
			BarCodeParsingManager.OnPreprocessBarCode -= BarCodeParsingManager_OnPreprocessBarCode;

			// re-enable barcode mapping
			BarCodeParsingManager.SuspendBarCodeMapping(false);

			// Turn on RFIDAlert flag if user had it turned on
			BarCodeParsingManager._bRFIDAlert = _SaveRFIDAlert;
		}

		/// <summary>
		/// Paired with OnHandleDestroyed. While the control is alive, every barcode is routed to
		/// this control's handlers and most mapping is suspended.
		/// </summary>
		protected override void PrebindControls()
		{
			BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
			BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
			BarCodeParsingManager.OnPreprocessBarCode += BarCodeParsingManager_OnPreprocessBarCode;

			// disable most barcode mapping
			BarCodeParsingManager.SuspendBarCodeMapping(true);

			// save system option for RFIDAlert and turn it off
			_SaveRFIDAlert = BarCodeParsingManager._bRFIDAlert;
			// The flag is saved on the previous line before it is cleared here, so the value the
			// user had is what gets restored later.
			BarCodeParsingManager._bRFIDAlert = false;
		}

		/// <summary>
		/// Answers every preprocess callback with DeferMessageLoopUpdate without looking at the
		/// barcode.
		/// </summary>
		private int BarCodeParsingManager_OnPreprocessBarCode(object sender, BarCodeEventArgs e)
		{
			return (int)BarCodeCallbackReturnType.DeferMessageLoopUpdate;
		}

		/// <summary>
		/// Called when the BindingSource's data source is updated.
		/// </summary>
		/// <param name="src"></param>
		protected override void UpdateBindingSource(BindingSource src)
		{
			// A null Current leaves every key field empty, so the control falls into lookup mode.
			if (src.Current != null)
			{
				// Get the type of object to which we are assigning this tag
				_captureType = src.Current.GetType();

				// check if we need Override Crib
				ShowOverrideCrib(_captureType == typeof(INVENTRY));

				// Only the first matching type applies, and each branch sets its key fields and
				// the multiple-tag rule.
				if (src.Current is EMPLOYEE)
				{
					EMPLOYEE emp = (EMPLOYEE)src.Current;
					_employee = emp.Id;
					_employeeName = emp.Name;

					// Only one employee tag is permitted per employee
					this.AllowMultipleTags = false;
				}
				else if (src.Current is INVENTRY)
				{
					INVENTRY item = (INVENTRY)src.Current;

					// Item tags are written with this item number by RFIDAssignItems.
					_itemID = item.ItemNumber;

					// if item is track lot, always prompt for lot
					if (item.TrackLotNumber)
					{
						// The result is ignored. If the user cancels, _lotNo keeps its earlier
						// value (0 initially), and the button stays visible so a lot can be picked
						// later.
						SelectLotNumber();
						this.layoutControlItemLotNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					}

					// Multiple tags per item are permitted
					this.AllowMultipleTags = true;
				}
				else if (src.Current is ItemSerial)
				{
					ItemSerial serial = (ItemSerial)src.Current;

					// Takes the number from the loaded Item when it has one, otherwise the
					// serial's own ItemNumber.
					if (serial.Item != null && !string.IsNullOrEmpty(serial.Item.ItemNumber))
						// Some clients, such as the Print Activity control's, is generated with missing Item.
						_itemID = serial.Item.ItemNumber;
					else
						// No need to use an item query to load the Item or even to use <code>serial.ItemNumber</code>.						
						_itemID = serial.ItemNumber;

					_serialID = serial.SerialID;

					// Only one serial tag is permitted per serial
					this.AllowMultipleTags = false;
				}
				else if (src.Current is STATION)
				{
					STATION station = (STATION)src.Current;

					_cribBin = station.CribBin;
					_itemID = station.Item;

					// Station rule: with no item, multiple tags are allowed; with an item that is
					// not serialized, multiple tags are allowed; with a serialized station, only
					// one tag is allowed. For example, an empty bin accepts tags A and B, while a
					// serialized bin rejects B after A.
					bool allowMult = false;
					if (string.IsNullOrEmpty(_itemID))
					{
						allowMult = true;
					}
					else
					{
						// if item is track lot, always prompt for lot						
						if (station.InventoryItem != null && station.InventoryItem.TrackLotNumber)
						{
							SelectLotNumber();
							this.layoutControlItemLotNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
						}

						if (!station.IsSerialized)
						{
							allowMult = true;
						}
					}

					// Only one station bin tag is permitted per serialized station
					this.AllowMultipleTags = allowMult;
				}
				else if (src.Current is LotNumber)
				{
					// Both the text lot number (used for display) and the numeric LotNo (written
					// to records) are kept.
					LotNumber lotNumber = (LotNumber)src.Current;

					_lotNumber = lotNumber.LotNumberMember;
					_lotNo = lotNumber.LotNo;

					// Only one lot number tag is permitted per station
					this.AllowMultipleTags = false;
				}
			}
		}

		/// <summary>
		/// Displays the lot selector and returns the selected lot;
		/// </summary>
		/// <returns>return "true", if lot response is yes</returns>
		private bool SelectLotNumber()
		{
			// Opens the lot picker modally for the current item. It updates _lotNo and _lotNumber
			// only on OK and returns true only then.
			SelectLotNumberForm form = new SelectLotNumberForm(_itemID);
			bool retval = false;

			// The using block disposes the form after the dialog closes.
			using (form)
			{
				form.StartPosition = FormStartPosition.CenterParent;
				if (form.ShowDialog() == DialogResult.OK)
				{
					// A null LotNo from the form becomes 0, the "no lot" value used elsewhere.
					_lotNo = form.LotNo ?? 0;
					_lotNumber = form.LotNumber;
					retval = true;
				}
			}

			return retval;
		}

		/// <summary>
		/// Shows or hides the Override Crib lookup (layoutControlItem6) and its read-only name box
		/// (layoutControlItem7). UpdateBindingSource shows them only for inventory items. Hiding
		/// them does not clear _overrideCrib.
		/// </summary>
		private void ShowOverrideCrib(bool bEnable)
		{
			if (!bEnable)
			{
				this.layoutControlItem6.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItem7.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
			else
			{
				this.layoutControlItem6.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				this.layoutControlItem7.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

				// The crib list is fetched once and cached in _allCribs for later calls.
				if (_allCribs == null)
				{
					_allCribs = Crib.GetAllCachedCribs(true);
					this.cribLookupEdit.Properties.DataSource = _allCribs;
				}
			}
		}

		/// <summary>
		/// Provides the user with new instructions on how to proceed
		/// </summary>
		private void NewInstructions()
		{
			// Builds the instruction text from the capture type, reader presence and
			// AllowMultipleTags, then appends it to the memo. This needs TagReader to be non-null,
			// because it reads FirmWareVersion and ReaderExists.
			StringBuilder sb = new StringBuilder();

			// Lookup mode. The assign button is hidden because AddTag closes the dialog on the
			// first tag.
			if (string.IsNullOrEmpty(_itemID) &&
				string.IsNullOrEmpty(_serialID) &&
				string.IsNullOrEmpty(_cribBin) &&
				string.IsNullOrEmpty(_employee) &&
				string.IsNullOrEmpty(_lotNumber)
				)
			{
				// The firmware version is printed here even without a reader, unlike the other
				// branches.
				sb.AppendFormat("Scanning Tag for Serial ID Lookup\r\nScan One Tag ({0})\r\n", TagReader.FirmWareVersion);
				this.assignTagsButton.Visible = false;
			}
			else if (_captureType.Equals(typeof(INVENTRY)))
			{
				sb.AppendFormat("Assigning Tags to the Item {0}.\r\n", _itemID);
				if (_lotNo > 0)
				{
					sb.AppendFormat("Lot Number {0} will be assigned.\r\n", _lotNumber);
				}

				sb.Append("Multiple Tags are Permitted.\r\n");

				if (TagReader.ReaderExists)
				{
					sb.AppendFormat("Scan Tag Barcodes or Present Tags to the Reader ({0}).\r\n", TagReader.FirmWareVersion);
				}
				else
				{
					sb.Append("Scan Tag Barcodes.\r\n");
				}
			}
			else if (_captureType.Equals(typeof(ItemSerial)))
			{
				sb.AppendFormat("Assigning Tag to the Serial ID {0}.\r\n", _serialID);
				sb.Append("Only One Tag is Permitted.\r\n");

				if (TagReader.ReaderExists)
				{
					sb.AppendFormat("Scan One Tag Barcode or Present One Tag to the Reader ({0}).\r\n", TagReader.FirmWareVersion);
				}
				else
				{
					sb.Append("Scan One Tag Barcode.\r\n");
				}
			}
			else if (_captureType.Equals(typeof(STATION)))
			{
				sb.AppendFormat("Assigning Tag to the CribBin {0}.\r\n", _cribBin);
				if (_lotNo > 0)
				{
					sb.AppendFormat("Lot Number {0} will be assigned.\r\n", _lotNumber);
				}

				if (this.AllowMultipleTags)
				{
					sb.Append("Multiple Tags are Permitted.\r\n");

					if (TagReader.ReaderExists)
					{
						sb.AppendFormat("Scan Tag Barcodes or Present Tags to the Reader ({0}).\r\n", TagReader.FirmWareVersion);
					}
					else
					{
						sb.Append("Scan Tag Barcodes.\r\n");
					}
				}
				else
				{
					sb.Append("Only One Tag is Permitted.\r\n");

					if (TagReader.ReaderExists)
					{
						sb.AppendFormat("Scan One Tag Barcode or Present One Tag to the Reader ({0}).\r\n", TagReader.FirmWareVersion);
					}
					else
					{
						sb.Append("Scan One Tag Barcode.\r\n");
					}
				}
			}
			else if (_captureType.Equals(typeof(EMPLOYEE)))
			{
				sb.AppendFormat("Assigning Tag to the Employee {0} {1}.\r\n", _employee, _employeeName);
				sb.Append("Only One Tag is Permitted.\r\n");

				if (TagReader.ReaderExists)
				{
					sb.AppendFormat("Scan One Tag Barcode or Present One Tag to the Reader ({0}).\r\n", TagReader.FirmWareVersion);
				}
				else
				{
					sb.Append("Scan One Tag Barcode.\r\n");
				}
			}
			else if (_captureType.Equals(typeof(LotNumber)))
			{
				sb.AppendFormat("Assigning Tag to the Lot Number {0}.\r\n", this._lotNumber);
				sb.Append("Only One Tag is Permitted.\r\n");

				if (TagReader.ReaderExists)
				{
					sb.AppendFormat("Scan One Tag Barcode or Present One Tag to the Reader ({0}).\r\n", TagReader.FirmWareVersion);
				}
				else
				{
					sb.Append("Scan One Tag Barcode.\r\n");
				}
			}

			_instructions = sb.ToString();

			// Passing fAddToTotal false appends the text to the memo only, without counting it as
			// a tag or adding a timestamp.
			this.AddTag(_instructions, false, false);

			// Both buttons stay disabled until AddTag accepts the first counted tag.
			this.assignTagsButton.Enabled = false;
			this.assignAndNextButton.Enabled = false;
		}

		/// <summary>
		/// Called when the control is loaded
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The reader must exist before NewInstructions runs below, because that method reads
			// its properties.
			this.TagReader = new SingleRFIDTagReader();

			if (this.TagReader != null && this.TagReader.ReaderExists)
			{
				// Polling starts only when a reader is present. The designer leaves the interval
				// at the WinForms default of 100 ms.
				this.tagReaderTimer.Enabled = true;
			}

			// Hides the layout item that holds the Assign and Next button.
			this.layoutControlItem5.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			// Set up default instructions
			NewInstructions();

			// Ticks once a second (Interval 1000 in the designer) to animate the total box.
			this.marchingDotsTimer.Enabled = true;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Checks the gentop tag reader periodically, captures tag info if present
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tagReaderTimer_Tick(object sender, EventArgs e)
		{
			// Each tick asks the reader to read from its own GenTopSerial. An available tag goes
			// through the counted path without a timestamp, and repeats of the same tag are
			// ignored by AddTag.
			if (this.TagReader != null)
			{
				this.TagReader.ReadGenTop(this.TagReader.GenTopSerial);

				if (this.TagReader.IsTagAvailable)
				{
					AddTag(this.TagReader.GetTagValue, true, false);
				}
			}
		}

		/// <summary>
		/// Marching dots animation routine
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void marchingDotsTimer_Tick(object sender, EventArgs e)
		{
			// Appends one dot per tick. Once ten dots are present, the text resets to the count:
			// "3.........." becomes "3" and then "3.", so the box cycles from one to ten dots.
			if (this.totalTagTextEdit.Text.Contains(".........."))
			{
				this.totalTagTextEdit.Text = _cTags.ToString();
			}

			this.totalTagTextEdit.Text = this.totalTagTextEdit.Text + ".";
		}

		/// <summary>
		/// Counted and timestamped.
		/// </summary>
		private void AddTag(string SomeTag)
		{
			AddTag(SomeTag, true, true);
		}

		/// <summary>
		/// Timestamped, with the caller choosing whether the tag is counted.
		/// </summary>
		private void AddTag(string SomeTag, bool fAddToTotal)
		{
			AddTag(SomeTag, fAddToTotal, true);
		}

		/// <summary>
		/// Core entry for reader tags, barcode tags and instruction text. A counted tag already in
		/// the collection matches neither branch and is dropped without any sound.
		/// </summary>
		private void AddTag(string SomeTag, bool fAddToTotal, bool fTimeStamp)
		{
			// The counted path handles only tags not yet collected.
			bool bAddTagTotalToNonEmptyLength = fAddToTotal && !_cumulativeTags.Contains(SomeTag);
			// The uncounted path only appends text to the memo.
			bool bAddTagTotalToEmptyLength = !fAddToTotal;


			if (bAddTagTotalToNonEmptyLength)
			{
				// Assign default or abort process
				if (_cTags <= 0 &&
					string.IsNullOrEmpty(_itemID) &&
					string.IsNullOrEmpty(_serialID) &&
					string.IsNullOrEmpty(_cribBin) &&
					string.IsNullOrEmpty(_employee) &&
					string.IsNullOrEmpty(_lotNumber)
					)
				{
					// Lookup mode with nothing collected yet: the tag is stored, the good beep
					// plays and the parent form closes with OK.
					_cumulativeTags.Add(SomeTag);
					_cTags = _cumulativeTags.Count;

					// Provide Audible Feedback
					RFIDTagCaptureControl.MakeNoise(RFIDNoiseType.Good);

					this.EndTagCapture();

					return;
				}
				// Abort or add a new tag to the string collection
				else if (_cTags > 0 && !this.AllowMultipleTags)
				{
					// A single-tag target that already holds a tag rejects the new one without
					// storing it.
					RFIDTagCaptureControl.MakeNoise(RFIDNoiseType.Bad);

					return;
				}

				// Add the tag to the total
				_cumulativeTags.Add(SomeTag);
				// From here the tag is stored, the buttons are enabled, the total is refreshed and
				// the tag is logged.
				_cTags = _cumulativeTags.Count;

				// Enable the assign tag buttons
				this.assignTagsButton.Enabled = true;
				this.assignAndNextButton.Enabled = true;

				// Update the Total textbox control
				this.totalTagTextEdit.Text = (_cTags > 0 ? _cTags.ToString() : string.Empty);
				string addInfo;

				if (fTimeStamp)
				{
					// The timestamp shows hours, minutes, seconds and milliseconds separated by
					// colons, followed by the tag.
					addInfo = string.Format("{0} {1}\r\n", DateTime.Now.ToString("HH:mm:ss:fff"), SomeTag);
				}
				else
				{
					addInfo = string.Format("{0}\r\n", SomeTag);
				}

				// Add the tag to the tag info
				this.tagInfoEdit.Text = this.tagInfoEdit.Text + addInfo;

				// Provide Audible Feedback
				RFIDTagCaptureControl.MakeNoise(RFIDNoiseType.Good);
			}
			else if (bAddTagTotalToEmptyLength)
			{
				// Uncounted text, such as instructions, goes only to the memo.
				string addInfo;

				if (fTimeStamp)
				{
					addInfo = string.Format("{0} {1}\r\n", DateTime.Now.ToString("HH:mm:ss:fff"), SomeTag);
				}
				else
				{
					addInfo = string.Format("{0}\r\n", SomeTag);
				}

				// Add the tag to the tag info
				this.tagInfoEdit.Text = this.tagInfoEdit.Text + addInfo;
			}
		}

		/// <summary>
		/// Provides some audioable feedback depending on the noise type - either good or bad
		/// </summary>
		/// <param name="noiseType">The feedback noise type</param>
		public static void MakeNoise(RFIDNoiseType noiseType)
		{
			// Console.Beep takes a frequency in Hz and a duration in ms. Good is three rising 100
			// ms tones at 500, 700 and 900 Hz. Bad is one 600 ms tone at 100 Hz. Any other value
			// makes no sound.
			if (noiseType == RFIDNoiseType.Good)
			{
				Console.Beep(500, 100);
				Console.Beep(700, 100);
				Console.Beep(900, 100);
			}

			if (noiseType == RFIDNoiseType.Bad)
			{
				Console.Beep(100, 600);
			}
		}

		/// <summary>
		/// Assign the tags based on the capture type
		/// </summary>
		private void AssignBasedOnCaptureType()
		{
			// If the type matches none of the five, nothing is assigned.
			if (_captureType.Equals(typeof(INVENTRY)))
			{
				RFIDAssignItems();
			}
			else if (_captureType.Equals(typeof(ItemSerial)))
			{
				RFIDAssignSerialID();
			}
			else if (_captureType.Equals(typeof(STATION)))
			{
				RFIDAssignCribBin();
			}
			else if (_captureType.Equals(typeof(EMPLOYEE)))
			{
				RFIDAssignEmployee();
			}
			else if (_captureType.Equals(typeof(LotNumber)))
			{
				RFIDAssignLot();
			}
		}

		/// <summary>
		/// Closes the new window and assigns the RFID tags to the specified objects
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void assignTagsButton_Click(object sender, EventArgs e)
		{
			// Do the various assignment tasks
			AssignBasedOnCaptureType();

			// The parent closes with OK even when the routine returned early or the user declined
			// a prompt.
			this.EndTagCapture();
		}

		private void EndTagCapture()
		{
			// Without a parent form, nothing is closed.
			if (ParentForm != null)
			{
				this.ParentForm.DialogResult = DialogResult.OK;
				this.ParentForm.Close();
			}
		}

		/// <summary>
		/// Assigns the tags and closes the window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void assignAndNextButton_Click(object sender, EventArgs e)
		{
			// Do the various assignment tasks
			AssignBasedOnCaptureType();

			// Runs the same assignment and close as assignTagsButton_Click.
			this.EndTagCapture();
		}

		/// <summary>
		/// Checks to see if a Tag is already assigned
		/// </summary>
		/// <param name="Tag"></param>
		/// <param name="OldContext"></param>
		/// <returns>1 - not assigned, 2 - still an RFID Record - w/contextual message, 3 - still an RFID record </returns>
		private int RFIDIsAssigned(string Tag, ref string OldContext)
		{
			// Returns 1 when no record has this tag and 3 when a record exists but none of its
			// five owner fields is set. It returns 2 when any owner field is set. The checks run
			// in the order employee, item, serial, bin, lot, and each overwrites OldContext, so a
			// record with both ItemNumber and CribBin reports the bin. OldContext is left
			// untouched for 1 and 3.
			int retVal = 0;

			// is the tag alread assigned to some item
			RFID rfid = RFID.GetFirst("RFID = {0}", string.Empty, Tag);

			if (rfid != null)
			{
				// Assume the tag number was already assigned to something else
				retVal = 3;

				// Check context to see if assigned to an Employee
				if (!string.IsNullOrEmpty(rfid.EmployeeID))
				{
					retVal = 2;
					OldContext = String.Format("Tag {0} is already assigned to Employee {1}.", Tag,
											   rfid.EmployeeID);
				}

				// Check context to see if assigned to an Item
				if (!string.IsNullOrEmpty(rfid.ItemNumber))
				{
					retVal = 2;
					OldContext = string.Format("Tag {0} is already assigned to Item Number {1}.", Tag,
											   rfid.ItemNumber);
				}

				// Check context to see if assigned to a SerialID
				if (!string.IsNullOrEmpty(rfid.SerialID))
				{
					retVal = 2;
					OldContext = string.Format("Tag {0} is already assigned to Serial ID {1}.", Tag,
											   rfid.SerialID);
				}

				// Check context to see if assigned to a CribBin
				if (!string.IsNullOrEmpty(rfid.CribBin))
				{
					retVal = 2;
					OldContext = string.Format("Tag {0} is already assigned to CribBin {1}.", Tag,
											   rfid.CribBin);
				}

				// Check context to see if assigned to a LotNumber
				if (!string.IsNullOrEmpty(rfid.LotNumber))
				{
					retVal = 2;
					OldContext = string.Format("Tag {0} is already assigned to Lot Number {1}.", Tag,
											   rfid.LotNumber);
				}
			}
			else
			{
				// Tag number was not found in DB
				retVal = 1;
			}

			return retVal;
		}

		#region RFIDAssign Functions

		/// <summary>
		/// Assign employee badge tag to an employee
		/// </summary>
		private void RFIDAssignEmployee()
		{
			// Employees get one tag, so only the first collected tag is used.
			if (_cumulativeTags.Count < 1)
			{
				return;
			}

			int NumberOfTagsAssigned = 0;
			int NumberOfTagsChanged = 0;
			string Tag = _cumulativeTags[0];

			// Assigns a previously entered employee badge number from the GetEmployee query
			RFID r = RFID.GetFirst("EmployeeID = {0}", string.Empty, _employee);

			// The employee already has a tag. If it is the same tag, nothing changes. Otherwise
			// the user must confirm, and on yes the old record's assignment is cleared and saved
			// before the new tag is handled.
			if (r != null)
			{
				if (Tag.CompareTo(r.RFIDMember) == 0)
				{
					MessageBox.Show(string.Format("Employee {0} is already associated with this tag. No changes are required!", _employee));
					return;
				}
				else if (MessageBox.Show(string.Format("Employee {0} is associated with another tag.  Do you want to discard the old tag and use this new tag instead?", _employee),
					"RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				{
					MessageBox.Show(string.Format("Employee {0} will NOT be retagged!", _employee), "RFID Tag Warning",
						 MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				r.ClearAssignment();
				// The record is saved only when ShowWarningsOrErrors returns true.
				if (ExceptionHelper.ShowWarningsOrErrors(r))
				{
					r = r.Save();
				}

			}

			int isAssigned;
			string oldContext = string.Empty;

			isAssigned = RFIDIsAssigned(Tag, ref oldContext);

			// An unknown tag gets a new record in Stock status with LotNo 0, stamped with the
			// current user.
			if (isAssigned == 1)
			{
				r = RFID.Create();
				r.RFIDMember = Tag;
				r.EmployeeID = _employee;
				r.LotNo = 0;
				r.SetStatus(RFIDStatus.Stock, 0, Csla.WORMapper.Util.DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
				if (ExceptionHelper.ShowWarningsOrErrors(r))
				{
					r = r.Save();
					NumberOfTagsAssigned = NumberOfTagsAssigned + 1;
					return;
				}
			}
			else
			{
				// The tag's existing record is reloaded. The prompt appears only when warnings are
				// on and an owner was named, so an ownerless record (3) is reassigned silently.
				r = RFID.GetFirst("RFID = {0}", string.Empty, Tag);
				if (r != null)
				{

					DialogResult result = DialogResult.Yes;

					if (this.WarnOnTagReassignment
						&& isAssigned == 2 && !string.IsNullOrEmpty(oldContext))
					{
						result = DialogResult.No;
						result = MessageBox.Show(string.Format("{0}\r\nDo you want to reassign this tag number?", oldContext),
							"RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					}
					if (result == DialogResult.Yes)
					{
						r.ClearAssignment();
						r.EmployeeID = _employee;
						if (ExceptionHelper.ShowWarningsOrErrors(r))
						{
							r = r.Save();
							if (isAssigned == 2)
							{
								NumberOfTagsChanged = NumberOfTagsChanged + 1;
							}
							if (isAssigned == 3)
							{
								NumberOfTagsAssigned = NumberOfTagsAssigned + 1;
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Assign cribbin to station
		/// </summary>
		private void RFIDAssignCribBin()
		{
			// Walks every collected tag. The per-bin check runs only for single-tag stations,
			// where AddTag has let at most one tag through.
			if (_cumulativeTags.Count < 1)
			{
				return;
			}

			int NumberOfTagsAssigned = 0;
			int NumberOfTagsChanged = 0;

			foreach (string Tag in _cumulativeTags)
			{
				int isAssigned;
				string oldContext;
				if (!this.AllowMultipleTags)
				{
					RFID r1 = RFID.GetFirst("CribBin = {0}", string.Empty, _cribBin);
					if (r1 != null)
					{
						if (Tag.CompareTo(r1.RFIDMember) == 0)
						{
							MessageBox.Show(
								string.Format("CribBin {0} is already associated with this tag. No changes are required!",
											  _cribBin));
							// These returns leave the whole routine, so no later tags are
							// processed.
							return;
						}
						else if (
							MessageBox.Show(
								string.Format(
									"CribBin {0} is associated with another tag.  Do you want to discard the old tag and use this new tag instead?",
									_cribBin), "RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
						{
							MessageBox.Show(
								string.Format("Per your instructions, CribBin {0} will NOT be retagged!", _cribBin),
								"RFID Tag Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}

						// Blindly Clear RFID instances from the database
						r1.ClearAssignment();
						if (ExceptionHelper.ShowWarningsOrErrors(r1))
						{
							r1 = r1.Save();
						}
					}
				}

				oldContext = string.Empty;
				isAssigned = RFIDIsAssigned(Tag, ref oldContext);

				// A new record links the tag to the item, bin and lot together.
				if (isAssigned == 1)
				{
					RFID r = RFID.Create();
					r.RFIDMember = Tag;
					r.ItemNumber = _itemID;
					r.CribBin = _cribBin;
					r.LotNo = _lotNo;
					r.SetStatus(RFIDStatus.Stock, 0, Csla.WORMapper.Util.DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
					if (ExceptionHelper.ShowWarningsOrErrors(r))
					{
						r = r.Save();
						NumberOfTagsAssigned = NumberOfTagsAssigned + 1;
					}
				}
				else
				{
					// An existing record has its assignment cleared and then gets the item, bin
					// and lot; the prompt rule is the same as for employees.
					RFID r = RFID.GetFirst("RFID = {0}", string.Empty, Tag);
					if (r != null)
					{
						DialogResult result = DialogResult.Yes;

						if (this.WarnOnTagReassignment
							&& isAssigned == 2 && !string.IsNullOrEmpty(oldContext))
						{
							result = DialogResult.No;
							result = MessageBox.Show(string.Format("{0}\r\nDo you want to reassign this tag number?", oldContext),
								"RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						}

						if (result == DialogResult.Yes)
						{
							// Blindly Clear RFID instances from the database
							r.ClearAssignment();

							// Assign new info
							r.ItemNumber = _itemID;
							r.CribBin = _cribBin;
							r.LotNo = _lotNo;

							if (ExceptionHelper.ShowWarningsOrErrors(r))
							{
								r = r.Save();
								if (isAssigned == 2)
								{
									NumberOfTagsChanged = NumberOfTagsChanged + 1;
								}
								if (isAssigned == 3)
								{
									NumberOfTagsAssigned = NumberOfTagsAssigned + 1;
								}
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Assign Tag to Serial ID
		/// </summary>
		private void RFIDAssignSerialID()
		{
			// Same flow as RFIDAssignEmployee, but keyed by SerialID and writing ItemNumber plus
			// SerialID.
			if (_cumulativeTags.Count < 1)
			{
				return;
			}

			int numberOfTagsAssigned = 0;
			int numberOfTagsChanged = 0;
			string Tag = _cumulativeTags[0];

			// Find the tag currently assigned to the serial ID
			RFID r = RFID.GetFirst("SerialID = {0}", string.Empty, _serialID);

			if (r != null)
			{
				if (Tag.CompareTo(r.RFIDMember) == 0)
				{
					MessageBox.Show(string.Format("Serial ID {0} is already associated with this tag. No changes are required!", this._serialID));
					return;
				}
				else if (MessageBox.Show(string.Format("Serial ID {0} is associated with another tag.  Do you want to discard the old tag and use this new tag instead?", this._serialID),
					"RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				{
					MessageBox.Show(string.Format("Per your instructions, Serial ID {0} will NOT be retagged!", this._serialID), "RFID Tag Warning",
						 MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				r.ClearAssignment();
				if (ExceptionHelper.ShowWarningsOrErrors(r))
				{
					r = r.Save();
				}
			}

			int isAssigned;
			string oldContext = string.Empty;

			isAssigned = RFIDIsAssigned(Tag, ref oldContext);
			if (isAssigned == 1)
			{
				r = RFID.Create();
				r.RFIDMember = Tag;
				r.ItemNumber = this._itemID;
				r.SerialID = _serialID;
				r.LotNo = 0;
				r.SetStatus(RFIDStatus.Stock, 0, Csla.WORMapper.Util.DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
				if (ExceptionHelper.ShowWarningsOrErrors(r))
				{
					r = r.Save();
					numberOfTagsAssigned = numberOfTagsAssigned + 1;
					return;
				}
			}
			else
			{
				r = RFID.GetFirst("RFID = {0}", string.Empty, Tag);
				if (r != null)
				{
					DialogResult result = DialogResult.Yes;

					if (this.WarnOnTagReassignment
						&& isAssigned == 2 && !string.IsNullOrEmpty(oldContext))
					{
						result = DialogResult.No;
						result = MessageBox.Show(string.Format("{0}\r\nDo you want to reassign this tag number?", oldContext),
							"RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					}

					if (result == DialogResult.Yes)
					{
						r.ClearAssignment();
						r.ItemNumber = this._itemID;
						r.SerialID = _serialID;
						if (ExceptionHelper.ShowWarningsOrErrors(r))
						{
							r = r.Save();
							if (isAssigned == 2)
							{
								numberOfTagsChanged = numberOfTagsChanged + 1;
							}
							if (isAssigned == 3)
							{
								numberOfTagsAssigned = numberOfTagsAssigned + 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Assign Tag to Item
		/// </summary>
		private void RFIDAssignItems()
		{
			// Every collected tag is assigned to the item. There is no per-item check for an
			// existing tag, because items allow many.
			if (_cumulativeTags.Count < 1)
			{
				return;
			}

			int NumberOfTagsAssigned = 0;
			int NumberOfTagsChanged = 0;
			foreach (string Tag in _cumulativeTags)
			{
				int isAssigned;
				string oldContext = string.Empty;

				isAssigned = RFIDIsAssigned(Tag, ref oldContext);

				if (isAssigned == 1)
				{
					RFID r = RFID.Create();
					r.RFIDMember = Tag;
					r.ItemNumber = _itemID;
					r.LotNo = _lotNo;
					// Null clears the override, and a crib picked in the lookup is stored on the
					// record.
					r.OverrideCrib = _overrideCrib;
					r.SetStatus(RFIDStatus.Stock, 0, Csla.WORMapper.Util.DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
					
					if (ExceptionHelper.ShowWarningsOrErrors(r))
					{
						r = r.Save();
						NumberOfTagsAssigned = NumberOfTagsAssigned + 1;
					}

					// The VT/EnableInterface setting defaults to false. When it is on, the tag is
					// also registered through ViewTechnologies with its attributes.
					if (GlobalSettingsCache.Get("VT", "EnableInterface", false))
					{
						// VT interface enabled
						Tag viewTechTag = new Tag(r.RFIDMember);
						AddTagAttribute(viewTechTag, r);
						viewTechTag.Assign();
					}

				}
				else
				{
					RFID r = RFID.GetFirst("RFID = {0}", string.Empty, Tag);
					if (r != null)
					{
						DialogResult result = DialogResult.Yes;

						if (this.WarnOnTagReassignment
							&& isAssigned == 2 && !string.IsNullOrEmpty(oldContext))
						{
							result = DialogResult.No;
							result = MessageBox.Show(string.Format("{0}\r\nDo you want to reassign this tag number?", oldContext),
								"RFID Tag Warning", MessageBoxButtons.YesNo,
								MessageBoxIcon.Warning);
						}

						if (result == DialogResult.Yes)
						{
							r.ClearAssignment();

							// Reassign RFID values
							r.ItemNumber = _itemID;
							r.LotNo = _lotNo;
							r.OverrideCrib = _overrideCrib;

							if (ExceptionHelper.ShowWarningsOrErrors(r))
							{
								r = r.Save();
								if (isAssigned == 2)
								{
									NumberOfTagsChanged = NumberOfTagsChanged + 1;
								}
								if (isAssigned == 3)
								{
									NumberOfTagsAssigned = NumberOfTagsAssigned + 1;
								}
							}

							// Same VT registration as for new tags, preceded by a Delete of the
							// tag.
							if (GlobalSettingsCache.Get("VT", "EnableInterface", false))
							{
								// VT interface enabled
								Tag viewTechTag = new Tag(r.RFIDMember);
								viewTechTag.Delete(); // just to make sure it's ours!!!!
								AddTagAttribute(viewTechTag, r);
								viewTechTag.Assign();
							}
						}
					}
				}
			}

		}
		/// <summary>
		/// Sets three attributes: the part number from the record and two fixed values naming the
		/// item type and the system.
		/// </summary>
		private void AddTagAttribute(Tag taggedItem, RFID RFIDx)
		{
			taggedItem.AddAttribute("partnumber", RFIDx.ItemNumber);
			taggedItem.AddAttribute("itemType", "Durable");
			taggedItem.AddAttribute("system", "CribMaster");
		}

		/// <summary>
		/// Assign Tag to Lot
		/// </summary>
		private void RFIDAssignLot()
		{
			// Same as RFIDAssignItems without the VT step. It writes ItemNumber, LotNo and the
			// override crib, not the text lot number.
			if (_cumulativeTags.Count < 1)
			{
				return;
			}

			int numberOfTagsAssigned = 0;
			int numberOfTagsChanged = 0;
			foreach (string Tag in _cumulativeTags)
			{
				int isAssigned;
				string oldContext = string.Empty;

				isAssigned = RFIDIsAssigned(Tag, ref oldContext);
				if (isAssigned == 1)
				{
					RFID r = RFID.Create();
					r.RFIDMember = Tag;
					r.ItemNumber = _itemID;
					r.LotNo = _lotNo;
					r.OverrideCrib = _overrideCrib;
					r.SetStatus(RFIDStatus.Stock, 0, Csla.WORMapper.Util.DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
					if (ExceptionHelper.ShowWarningsOrErrors(r))
					{
						r = r.Save();
						numberOfTagsAssigned = numberOfTagsAssigned + 1;
					}
				}
				else
				{
					RFID r = RFID.GetFirst("RFID = {0}", string.Empty, Tag);
					if (r != null)
					{
						DialogResult result = DialogResult.Yes;

						if (this.WarnOnTagReassignment
							&& isAssigned == 2 && !string.IsNullOrEmpty(oldContext))
						{
							result = DialogResult.No;
							result = MessageBox.Show(string.Format("{0}\r\nDo you want to reassign this tag number?", oldContext),
								"RFID Tag Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						}

						if (result == DialogResult.Yes)
						{
							r.ClearAssignment();
							r.ItemNumber = _itemID;
							r.LotNo = _lotNo;
							r.OverrideCrib = _overrideCrib;
							if (ExceptionHelper.ShowWarningsOrErrors(r))
							{
								r = r.Save();
								if (isAssigned == 2)
								{
									numberOfTagsChanged = numberOfTagsChanged + 1;
								}
								if (isAssigned == 3)
								{
									numberOfTagsAssigned = numberOfTagsAssigned + 1;
								}
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Happens when a new barcode is scanned
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
		{
			// Every queried barcode is answered with DestroyMessage.
			return (int)BarCodeCallbackReturnType.DestroyMessage;
		}

		/// <summary>
		/// Happens when a new barcode is scanned
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
		{
			// Check for correct tag value
			string tag = IsValidTagValue(e.Data);

			// if tag value exists
			if (!string.IsNullOrEmpty(tag))
			{
				// add the value to the tag
				this.AddTag(tag, true, false);
			}

			// destroy the window
			return (int)BarCodeCallbackReturnType.DestroyMessage;
		}

		/// <summary>
		/// Tag Value Check - Valid tags are 24 hexadecimal characters, after leading slashes are removed
		/// </summary>
		/// <param name="XTag">The tag to test</param>
		/// <returns></returns>
		public static string IsValidTagValue(string XTag)
		{
			// Strips leading slashes, then accepts only exactly 24 characters that are each a
			// digit or an uppercase A to F; lowercase a to f is rejected. For example, "/"
			// followed by 24 hex characters returns those 24, while 23 characters return null.
			string retVal = null;
			XTag = XTag.TrimStart('/');
			int GoodTagLengthA = 24;
			int StrLength = XTag.Length;
			if (StrLength == GoodTagLengthA)
			{
				bool IsGoodTag = true;
				for (int i = 0; (i < StrLength) && IsGoodTag; i++)
				{
					if (!Char.IsNumber(XTag[i]))
					{
						if ((XTag[i] < 'A') || (XTag[i] > 'F'))
						{
							IsGoodTag = false;
						}
					}
				}
				if (IsGoodTag)
				{
					retVal = XTag;
				}
			}
			return retVal;
		}

		private void cribLookupEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Clearing the lookup clears the name box and the override. Choosing a crib shows its
			// name and stores CribMember as the override.
			Crib crib = this.cribLookupEdit.EditValue as Crib;
			if (crib == null)
			{
				cribNameTextEdit.Text = string.Empty;
				_overrideCrib = null;
			}
			else
			{
				cribNameTextEdit.Text = crib.Name;
				_overrideCrib = (int)crib.CribMember;
			}
		}

		/// <summary>
		/// The Delete button empties the lookup, and cribLookupEdit_EditValueChanged then clears
		/// _overrideCrib.
		/// </summary>
		private void cribLookupEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
				this.cribLookupEdit.EditValue = null;
		}

		private void selectLotNumberButton_Click(object sender, EventArgs e)
		{
			// Lets the user pick or change the lot. The instructions already in the memo are not
			// rebuilt.
			SelectLotNumber();
		}
		#endregion

		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the components container also disposes both timers created on it, and the
			// reader is released afterwards.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Close down the Tag Reader
				if (this.TagReader != null)
				{
					this.TagReader.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.selectLotNumberButton = new DevExpress.XtraEditors.SimpleButton();
			this.cribNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.cribLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.assignAndNextButton = new DevExpress.XtraEditors.SimpleButton();
			this.tagInfoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.assignTagsButton = new DevExpress.XtraEditors.SimpleButton();
			this.totalTagTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemLotNumber = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.tagReaderTimer = new System.Windows.Forms.Timer(this.components);
			this.marchingDotsTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cribNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribLookupEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagInfoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalTagTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLotNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.selectLotNumberButton);
			this.layoutControl1.Controls.Add(this.cribNameTextEdit);
			this.layoutControl1.Controls.Add(this.cribLookupEdit);
			this.layoutControl1.Controls.Add(this.assignAndNextButton);
			this.layoutControl1.Controls.Add(this.tagInfoEdit);
			this.layoutControl1.Controls.Add(this.assignTagsButton);
			this.layoutControl1.Controls.Add(this.totalTagTextEdit);
			this.layoutControl1.Controls.Add(this.cancelButton);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(592, 386);
			this.layoutControl1.TabIndex = 10;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// selectLotNumberButton
			// 
			this.selectLotNumberButton.Location = new System.Drawing.Point(478, 326);
			this.selectLotNumberButton.Name = "selectLotNumberButton";
			this.selectLotNumberButton.Size = new System.Drawing.Size(102, 22);
			this.selectLotNumberButton.StyleController = this.layoutControl1;
			this.selectLotNumberButton.TabIndex = 16;
			this.selectLotNumberButton.Text = "Select Lot Number";
			this.selectLotNumberButton.Click += new System.EventHandler(this.selectLotNumberButton_Click);
			// 
			// cribNameTextEdit
			// 
			this.cribNameTextEdit.Location = new System.Drawing.Point(240, 354);
			this.cribNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribNameTextEdit.Name = "cribNameTextEdit";
			this.cribNameTextEdit.Properties.ReadOnly = true;
			this.cribNameTextEdit.Size = new System.Drawing.Size(224, 20);
			this.cribNameTextEdit.StyleController = this.layoutControl1;
			this.cribNameTextEdit.TabIndex = 15;
			// 
			// cribLookupEdit
			// 
			this.cribLookupEdit.Location = new System.Drawing.Point(79, 354);
			this.cribLookupEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribLookupEdit.Name = "cribLookupEdit";
			this.cribLookupEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.cribLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.cribLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
			this.cribLookupEdit.Properties.DisplayMember = "CribMember";
			this.cribLookupEdit.Properties.NullText = "(none)";
			this.cribLookupEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribLookupEdit.Size = new System.Drawing.Size(157, 20);
			this.cribLookupEdit.StyleController = this.layoutControl1;
			this.cribLookupEdit.TabIndex = 14;
			this.cribLookupEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribLookupEdit_ButtonClick);
			this.cribLookupEdit.EditValueChanged += new System.EventHandler(this.cribLookupEdit_EditValueChanged);
			// 
			// assignAndNextButton
			// 
			this.assignAndNextButton.Location = new System.Drawing.Point(478, 38);
			this.assignAndNextButton.Name = "assignAndNextButton";
			this.assignAndNextButton.Size = new System.Drawing.Size(102, 22);
			this.assignAndNextButton.StyleController = this.layoutControl1;
			this.assignAndNextButton.TabIndex = 13;
			this.assignAndNextButton.Text = "Assign and &Next";
			this.assignAndNextButton.Click += new System.EventHandler(this.assignAndNextButton_Click);
			// 
			// tagInfoEdit
			// 
			this.tagInfoEdit.Location = new System.Drawing.Point(12, 12);
			this.tagInfoEdit.Name = "tagInfoEdit";
			this.tagInfoEdit.Properties.ReadOnly = true;
			this.tagInfoEdit.Size = new System.Drawing.Size(462, 312);
			this.tagInfoEdit.StyleController = this.layoutControl1;
			this.tagInfoEdit.TabIndex = 12;
			// 
			// assignTagsButton
			// 
			this.assignTagsButton.Location = new System.Drawing.Point(478, 12);
			this.assignTagsButton.Margin = new System.Windows.Forms.Padding(2);
			this.assignTagsButton.Name = "assignTagsButton";
			this.assignTagsButton.Size = new System.Drawing.Size(102, 22);
			this.assignTagsButton.StyleController = this.layoutControl1;
			this.assignTagsButton.TabIndex = 10;
			this.assignTagsButton.Text = "Assign &Tags";
			this.assignTagsButton.Click += new System.EventHandler(this.assignTagsButton_Click);
			// 
			// totalTagTextEdit
			// 
			this.totalTagTextEdit.Location = new System.Drawing.Point(79, 328);
			this.totalTagTextEdit.Name = "totalTagTextEdit";
			this.totalTagTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.totalTagTextEdit.Properties.ReadOnly = true;
			this.totalTagTextEdit.Size = new System.Drawing.Size(67, 22);
			this.totalTagTextEdit.StyleController = this.layoutControl1;
			this.totalTagTextEdit.TabIndex = 8;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = global::ValviVik.CribMaster.UI.Properties.Resources.cancel_16;
			this.cancelButton.Location = new System.Drawing.Point(478, 352);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(102, 22);
			this.cancelButton.StyleController = this.layoutControl1;
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "&Cancel";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.emptySpaceItem1,
            this.layoutControlItemLotNumber,
            this.emptySpaceItem2});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(592, 386);
			this.layoutControlGroup1.Text = "layoutControlGroup1";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.totalTagTextEdit;
			this.layoutControlItem1.CustomizationFormText = "Total Tags";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 316);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(138, 26);
			this.layoutControlItem1.Text = "Total Tags";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(64, 13);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.cancelButton;
			this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem2.Location = new System.Drawing.Point(466, 340);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(106, 26);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(138, 316);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(318, 26);
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.assignTagsButton;
			this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem3.Location = new System.Drawing.Point(466, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(106, 26);
			this.layoutControlItem3.Text = "layoutControlItem3";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.tagInfoEdit;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(466, 316);
			this.layoutControlItem4.Text = "layoutControlItem4";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.assignAndNextButton;
			this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
			this.layoutControlItem5.Location = new System.Drawing.Point(466, 26);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(106, 26);
			this.layoutControlItem5.Text = "layoutControlItem5";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.cribLookupEdit;
			this.layoutControlItem6.CustomizationFormText = "Override Crib";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 342);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(228, 24);
			this.layoutControlItem6.Text = "Override Crib";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(64, 13);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.cribNameTextEdit;
			this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
			this.layoutControlItem7.Location = new System.Drawing.Point(228, 342);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(228, 24);
			this.layoutControlItem7.Text = "layoutControlItem7";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(456, 316);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(10, 50);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemLotNumber
			// 
			this.layoutControlItemLotNumber.Control = this.selectLotNumberButton;
			this.layoutControlItemLotNumber.CustomizationFormText = "layoutControlItemLotNumber";
			this.layoutControlItemLotNumber.Location = new System.Drawing.Point(466, 314);
			this.layoutControlItemLotNumber.Name = "layoutControlItemLotNumber";
			this.layoutControlItemLotNumber.Size = new System.Drawing.Size(106, 26);
			this.layoutControlItemLotNumber.Text = "layoutControlItemLotNumber";
			this.layoutControlItemLotNumber.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemLotNumber.TextToControlDistance = 0;
			this.layoutControlItemLotNumber.TextVisible = false;
			this.layoutControlItemLotNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(466, 52);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(106, 262);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// tagReaderTimer
			// 
			this.tagReaderTimer.Tick += new System.EventHandler(this.tagReaderTimer_Tick);
			// 
			// marchingDotsTimer
			// 
			this.marchingDotsTimer.Interval = 1000;
			this.marchingDotsTimer.Tick += new System.EventHandler(this.marchingDotsTimer_Tick);
			// 
			// RFIDTagCaptureControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "RFIDTagCaptureControl";
			this.Size = new System.Drawing.Size(592, 386);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cribNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribLookupEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagInfoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalTagTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLotNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		/// <summary>
		/// Owns the two timers, so disposing it in Dispose stops them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.SimpleButton assignTagsButton;
		private DevExpress.XtraEditors.TextEdit totalTagTextEdit;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		/// <summary>
		/// Polls the reader; it is enabled only in OnLoad when a reader exists.
		/// </summary>
		private System.Windows.Forms.Timer tagReaderTimer;
		private System.Windows.Forms.Timer marchingDotsTimer;
		private DevExpress.XtraEditors.MemoEdit tagInfoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraEditors.SimpleButton assignAndNextButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraEditors.LookUpEdit cribLookupEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraEditors.TextEdit cribNameTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.SimpleButton selectLotNumberButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLotNumber;
	}
}
