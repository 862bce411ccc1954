/*
 * Hosts the report toolbar and the tabbed criteria pages for a RangerBO and its ReportSchedule.
 * UpdateBindingSource takes the current ReportSchedule, subscribes to its RangerBO and builds the
 * schedule, general and optional More pages. The general page's criteria control is created from
 * the type name in RptControlName. The Preview, Print and Send buttons go through DoPrintAction,
 * which blocks re-entry, commits pending edits and then runs the action. Preview and Print handle
 * each chosen report by its file extension, raising OnPrintAction first so a subscriber can take
 * over. Toolbar buttons follow the size of ReportsChoosen, and OnEnableToolbarButtons subscribers
 * can veto enabling them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using Csla.Core;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using ValviVik.CribMaster.BOL.Importing;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Properties;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
	public partial class RangerButtonsControl : DelayedBindingControl, IKnowRangerBO
	{

		#region Fields
		/// <summary>
		/// Assigned only by SetRangerBO. Most methods below dereference it without a null check, so
		/// SetRangerBO (directly or through UpdateBindingSource) must run before tabs are built or
		/// toolbar buttons are used.
		/// </summary>
		private RangerBO _rangerBO1;
		/// <summary>
		/// Backing field for ReportSchedule1, which creates a schedule on first read if none was
		/// assigned.
		/// </summary>
		private ValviVik.CribMaster.Data.ReportSchedule _reportSchedule1;

		/// <summary>
		/// Re-entry flag for DoPrintAction: 0 means idle and 1 means an action is running. It is
		/// set with Interlocked.CompareExchange and cleared in a finally block.
		/// </summary>
		private int _printBusy;
		#endregion

		#region Constructors 
		public RangerButtonsControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties
		public RangerBO RangerBO1
		{
			get { return _rangerBO1; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ReportSchedule ReportSchedule1
		{
			get
			{
				// Lazy creation means the getter never returns null. Assigning null and then
				// reading again yields a new ReportSchedule.
				if (_reportSchedule1 == null) _reportSchedule1 = ReportSchedule.Create();
				return _reportSchedule1;
			}
			set
			{ _reportSchedule1 = value; }
		}

		internal XtraTabControl XXtraTabControl { get { return xtraTabControl; } }

		/// <summary>
		/// The setter is needed because AddTabsWithSchedule swaps in a freshly created XtraTabPage
		/// when the criteria control type changes.
		/// </summary>
		internal XtraTabPage GeneralPage
		{
			get { return xtraTabPageGeneral; }
			set
			{
				xtraTabPageGeneral = value;
			}
		}
		public XtraTabPage SchedulePage { get { return xtraTabPageSchedule; } } // I don't want this changed, this will mess up the RangerBaseControl
		public XtraTabPage MorePage
		{
			get { return xtraTabPageMore; }
			set
			{
				xtraTabPageMore = value;
			}
		}
		public BarLargeButtonItem BarLargeButtonAllCribs { get { return barLargeButtonAllCribs; } }
		public BarLargeButtonItem BarLargeButtonProperties { get { return barLargeButtonProperties; } }
		public BarLargeButtonItem BarLargeButtonChooseAll { get { return barLargeButtonChooseAll; } }
		public BarLargeButtonItem BarLargeButtonClearAll { get { return barLargeButtonClearAll; } }
		public BarLargeButtonItem BarLargeButtonPreview { get { return barLargeButtonPreview; } }
		public BarLargeButtonItem BarLargeButtonPrint { get { return barLargeButtonPrint; } }
		public BarLargeButtonItem BarLargeButtonSend { get { return barLargeButtonSend; } }

		// This property is used to control whether or not to do the RFID specific arrangements - blocking and query.
		public bool RFIDReport { get; set; }

		#endregion


		#region Methods

		/// <summary>
		/// Both handlers are subscribed so the toolbar follows ReportsChoosen whether its contents
		/// change (ChildChanged) or the property itself is reassigned (PropertyChanged).
		/// </summary>
		public void SetRangerBO(RangerBO therangerbo)
		{
			_rangerBO1 = therangerbo;
			_rangerBO1.ChildChanged += _rangerBO1_ChildChanged;
			_rangerBO1.PropertyChanged += RangerBO_PropertyChanged;
		}

		/// <summary>
		/// The child is compared by reference, so changes to other children of the RangerBO do not
		/// touch the toolbar.
		/// </summary>
		void _rangerBO1_ChildChanged(object sender, ChildChangedEventArgs e)
		{
			if (e.ChildObject == _rangerBO1.ReportsChoosen)
			{
				RaiseEnableToolbarButtons();
			}
		}

		/// <summary>
		/// Starts at child.Parent, so the child itself is never returned. It climbs until a
		/// RangerButtonsControl is found or the top is reached, returning null when there is none.
		/// For example, a textbox in a panel on this control: the panel's parent is this control,
		/// so the loop stops on the second step.
		/// </summary>
		public static RangerButtonsControl FindRangerButtonsControl(Control child)
		{
			RangerButtonsControl rangerButtonsControl = null;
			while (child.Parent != null)
			{
				if (child.Parent is RangerButtonsControl)
				{
					rangerButtonsControl = (RangerButtonsControl)child.Parent;
					break;
				}
				child = child.Parent;
			}
			return rangerButtonsControl;
		}

		/// <summary>
		/// Finds the enclosing RangerButtonsControl via ControlFactory.FindParentControl, then
		/// passes it to ControlFactory.FindControl&lt;RangerBaseControl&gt; and casts the result.
		/// </summary>
		public static RangerBaseControl FindRangerBaseControl(Control child)
		{
			return (RangerBaseControl)ControlFactory.FindControl<RangerBaseControl>(ControlFactory.FindParentControl<RangerButtonsControl>(child));
		}

		/// <summary>
		/// Passed to OnPrintAction subscribers with the request and the action. A subscriber calls
		/// MarkHandled to make this control skip its own default processing for that one report.
		/// Once set, Handled cannot be cleared.
		/// </summary>
		public class PrintActionEventArgs : EventArgs
		{
			private bool _handled;

			public PrintActionEventArgs(CmReportRequest reportRequest, PrintAction action)
			{
				ReportRequest = reportRequest;
				Action = action;
			}

			public CmReportRequest ReportRequest { get; protected set; }
			public PrintAction Action { get; protected set; }

			public bool Handled
			{
				get { return _handled; }
			}

			public void MarkHandled()
			{
				_handled = true;
			}
		}

		public delegate void PrintActionEventHandler(object sender, PrintActionEventArgs args);

		/// <summary>
		/// In this control only View and Print are raised. The .REX branch of printing also raises
		/// View.
		/// </summary>
		public enum PrintAction
		{
			Execute,
			View,
			Print,
			Send,
			Schedule
		}

		/// <summary>
		/// Raised once per .RPT, .MRT or .REX report before the default handling. For a generic
		/// RFID label it is raised once, with an empty request.
		/// </summary>
		public event PrintActionEventHandler OnPrintAction;
		/// <summary>
		/// A subscriber sets Cancel to keep the Preview, Print, Send and Schedule buttons disabled
		/// even when reports are chosen.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler OnEnableToolbarButtons;

		private void RangerBO_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ReportsChoosen")
			{
				RaiseEnableToolbarButtons();
			}
		}


		/// <summary>
		/// Buttons are enabled only when at least one report is chosen and no subscriber cancels.
		/// With zero reports chosen, the event is not raised at all. For example, 2 chosen plus a
		/// subscriber setting Cancel gives disabled buttons.
		/// </summary>
		internal void RaiseEnableToolbarButtons()
		{
			bool bEnabled = _rangerBO1.ReportsChoosen.Count > 0;

			// an event to disable the buttons.
			if (bEnabled)
			{
				if (OnEnableToolbarButtons != null)
				{
					CancelEventArgs args = new CancelEventArgs();
					OnEnableToolbarButtons(this, args);
					if (args.Cancel)
					{
						bEnabled = false;
					}
				}
			}

			EnableToolbarButtons(bEnabled);
		}


		/// <summary>
		/// Only Preview, Print, Send and Schedule are toggled. Execute, AllCribs, Properties and
		/// the choose/clear buttons keep their state.
		/// </summary>
		public void EnableToolbarButtons(bool bEnable)
		{
			barLargeButtonPreview.Enabled = bEnable;
			barLargeButtonPrint.Enabled = bEnable;
			barLargeButtonSend.Enabled = bEnable;
			barLargeButtonSchedule.Enabled = bEnable;
		}



		/// <summary>
		/// Commits pending edits from the criteria controls into the RangerBO before printing or
		/// scheduling. It searches at most three levels below the general page, then the More page
		/// when it is used. It requires the general page's first control to be an IRptControl,
		/// otherwise the cast throws.
		/// </summary>
		private void EndAllEdits()
		{
			((IRptControl)GeneralPage.Controls[0]).EndEdit();

			foreach (Control control in GeneralPage.Controls)
			{
				// IBindRangerBO is tested first, so a control that implements both interfaces gets
				// only that EndEdit, and its children are not visited.
				if (control is IBindRangerBO)
				{
					((IBindRangerBO)control).EndEdit();
				}
				else if (control is IRptControl)
				{
					((IRptControl)control).EndEdit();
					foreach (Control c in control.Controls)
					{
						if (c is IBindRangerBO)
						{
							((IBindRangerBO)c).EndEdit();
						}
						else
						{
							// Grandchildren are searched only under children that are not
							// themselves IBindRangerBO.
							foreach (Control cc in c.Controls)
							{
								if (cc is IBindRangerBO)
								{
									((IBindRangerBO)cc).EndEdit();
								}
							}
						}
					}
				}
			}

			// When the More dialog is used, the More page's first control must implement
			// IBindRangerBO.
			if (((IRptControl)GeneralPage.Controls[0]).UsesMoreDialog())
				((IBindRangerBO)MorePage.Controls[0]).EndEdit();
		}

		#endregion

		#region DelayedBindingControl Override

		/// <summary>
		/// Nothing is bound ahead of time. All binding happens in UpdateBindingSource.
		/// </summary>
		protected override void PrebindControls()
		{
		}

		/// <summary>
		/// Records the RptControlName of the criteria control currently on the general page.
		/// AddTabsWithSchedule rebuilds the pages only when the name differs. It starts empty, so
		/// the first call with a non-empty name builds them.
		/// </summary>
		private string generalPageControlName = String.Empty;
		/// <summary>
		/// The order matters: the schedule is stored first, then its RangerBO is wired, then the
		/// tabs are built from both, and only then is the binding source pointed at the same
		/// object. A null source is ignored.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
			if (src != null)
			{
				ReportSchedule1 = (ReportSchedule)src.Current;
				SetRangerBO((RangerBO)ReportSchedule1.RangerBO);
				AddTabsWithSchedule(String.Empty);
				reportScheduleBindingSource.DataSource = src.Current;
			}
		}
		#endregion

		public void HideSendButton()
		{
			barLargeButtonSend.Visibility = BarItemVisibility.Never;
		}

		public void HideExecuteButton()
		{
			barLargeButtonExecute.Visibility = BarItemVisibility.Never;
		}

		public void HideScheduleButton()
		{
			barLargeButtonSchedule.Visibility = BarItemVisibility.Never;
		}

		public void ShowAllCribsButton()
		{
			barLargeButtonAllCribs.Visibility = BarItemVisibility.Always;
		}

		/// <summary>
		/// The caption is set before the button is made visible.
		/// </summary>
		public void ShowAllCribsButton(string newCaption)
		{
			barLargeButtonAllCribs.Caption = newCaption;
			ShowAllCribsButton();
		}

		public void ShowPropertiesButton()
		{
			barLargeButtonProperties.Visibility = BarItemVisibility.Always;
		}

		public void ShowChooseAll()
		{
			barLargeButtonChooseAll.Visibility = BarItemVisibility.Always;
			barLargeButtonClearAll.Visibility = BarItemVisibility.Always;
		}

		public void HidePreviewButton()
		{
			BarLargeButtonPreview.Visibility = BarItemVisibility.Never;
		}

		private void barLargeButtonPreview_ItemClick(object sender, ItemClickEventArgs e)
		{
			DoPrintAction(PreviewSelectedReports, true);
		}

		private void barLargeButtonPrint_ItemClick(object sender, ItemClickEventArgs e)
		{
			DoPrintAction(PrintSelectedReports, true);
		}

		private void barLargeButtonSend_ItemClick(object sender, ItemClickEventArgs e)
		{
			DoPrintAction(SendSelectedReports, false);
		}

		/// <summary>
		/// CompareExchange stores 1 only when the flag is 0, so a second click while an action is
		/// still running is dropped without any message. The finally block restores the cursor and
		/// clears the flag even when the action throws, and the exception still propagates.
		/// EndAllEdits runs first so the action sees the latest criteria.
		/// </summary>
		private void DoPrintAction(Action printAction, bool useWaitCursor)
		{
			if (Interlocked.CompareExchange(ref _printBusy, 1, 0) == 0)
			{
				var prevCursor = Cursor.Current;
				try
				{
					if (useWaitCursor)
					{
						Cursor.Current = Cursors.WaitCursor;
					}
					EndAllEdits();
					printAction();
				}
				finally
				{
					Cursor.Current = prevCursor;
					_printBusy = 0;
				}
			}
		}

		/// <summary>
		/// Each chosen report is dispatched on its upper-cased extension, so "Labels.rpt" matches
		/// ".RPT". Reports with other extensions are skipped without notice.
		/// </summary>
		private void PreviewSelectedReports()
		{
			if (RFIDReport)
				WxMessageBox.Show("RFID values WILL NOT be written to tags if printed from the preview window.\nIf you want to print the labels and assign tag values, you must close the preview window and click print", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			// When reports are not printed locally, a checked Interactive report aborts the whole
			// preview with an exception before any report runs.
			if (!RangerBO.PrintLocally())
			{
				var rrlc = ControlFactory.FindControl<RangerReportListControl>(this);
				if (rrlc != null)
				{
					var name = rrlc.InteractiveReportChecked();
					if (!string.IsNullOrEmpty(name))  //is there an interactive checkbox checked
						throw new Exception(string.Format("{0} - Reports marked Interactive may not be previewed when using a Data Portal", name));
				}
			}

			for (int xx = 0; xx < _rangerBO1.ReportsChoosen.Count; xx++)
			{
				string strReportFilename = _rangerBO1.ReportsChoosen[xx].ReportFilename;

				switch (Path.GetExtension(strReportFilename).ToUpperInvariant())
				{
					case ".RPT":
						{
							var crr = new CmReportRequest(strReportFilename) { RptFriendlyName = _rangerBO1.ReportsChoosen[xx].ReportFriendlyName, RangerBO1 = _rangerBO1 };

							if (OnPrintAction != null)
							{
								var evnt = new PrintActionEventArgs(crr, PrintAction.View);
								OnPrintAction(this, evnt);
								// This break leaves the switch, not the for loop. A handled report
								// skips only its own default viewing, and the loop moves on to the
								// next report.
								if (evnt.Handled) break;
							}

							crr.RangerBO1.SetCulture();
							CmCrystal.ViewReportRequest(crr);
							crr.RangerBO1.RestoreCulture();
							break;
						}
					case ".MRT":
						{
							var crr = new CmReportRequest(strReportFilename) { RptFriendlyName = _rangerBO1.ReportsChoosen[xx].ReportFriendlyName, RangerBO1 = _rangerBO1 };
							if (OnPrintAction != null)
							{
								var evnt = new PrintActionEventArgs(crr, PrintAction.View);
								OnPrintAction(this, evnt);
								if (evnt.Handled) break;
							}

							// Local printing previews .MRT through the Stimulsoft preview.
							// Otherwise it goes through the same ViewReportRequest path as .RPT.
							if (RangerBO.PrintLocally())
								CmCrystal.PreviewStimulsoftReport(crr);
							else
								CmCrystal.ViewReportRequest(crr);

							break;
						}
					case ".REX":
						{
							var crr = new CmReportRequest(strReportFilename) { RptFriendlyName = _rangerBO1.ReportsChoosen[xx].ReportFriendlyName, RangerBO1 = _rangerBO1 };
							if (OnPrintAction != null)
							{
								var evnt = new PrintActionEventArgs(crr, PrintAction.View);
								OnPrintAction(this, evnt);
								if (evnt.Handled) break;
							}

							// With PO numbers, the export is repeated once per PO: PONumber is set
							// before SetUpReport, a fresh ExportManager is used, and each file
							// written is opened in Notepad. For example, 3 POs give 3 exports.
							if (crr.PONumbers.Count > 0)
							{
								for (int i = 0; i < crr.PONumbers.Count; i++)
								{
									crr.RangerBO1.PONumber = crr.PONumbers[i];

									var exMgr = new ExportManager();
									crr.RangerBO1.SetUpReport(exMgr);
									exMgr.ReadRexFile(RangerBO.MakeFullReportName(strReportFilename));
									exMgr.Export();

									foreach (var file in exMgr.FilesWritten)
										Shell.Execute("Notepad.Exe", "open", file);
								}
							}
							else
							{
								var exMgr = new ExportManager();
								crr.RangerBO1.SetUpReport(exMgr);
								exMgr.ReadRexFile(RangerBO.MakeFullReportName(strReportFilename));
								exMgr.Export();
								// Without PO numbers there is a single export. Excel output is
								// opened in Excel with the path quoted, and anything else opens in
								// Notepad.
								foreach (var file in exMgr.FilesWritten)
									if (exMgr.IsExcelFile)
										Shell.Execute("Excel.Exe", "open", String.Format("\"{0}\"", file));
									else
										Shell.Execute("Notepad.Exe", "open", file);
							}

							break;
						}
					// .SEND and .FCH entries raise no OnPrintAction and run directly.
					case ".SEND":
						SendManager.Send(RangerBO.MakeFullReportName(strReportFilename));
						break;

					case ".FCH":
						// just does the work, if this is in the list of reports, then it was a command line execution
						FetchManager.Fetch(RangerBO.MakeFullReportName(strReportFilename));
						break;
				}
			}
		}

		/// <summary>
		/// Unlike preview, a checked Interactive report is rejected here whether or not reports
		/// print locally.
		/// </summary>
		private void PrintSelectedReports()
		{
			var rrlc = ControlFactory.FindControl<RangerReportListControl>(this);
			if (rrlc != null)
			{
				var name = rrlc.InteractiveReportChecked();
				if (!string.IsNullOrEmpty(name))//is there an interactive checkbox checked
					throw new Exception(string.Format("Reports marked Interactive must use the Preview window - {0}", name));
			}

			// In generic-label mode, no per-report processing happens. One Print event with an
			// empty CmReportRequest is raised, and nothing happens when there is no subscriber.
			if (RangerBO1.RFIDPrintGenericLabel)
			{
				if (OnPrintAction != null)
				{
					var evnt = new PrintActionEventArgs(new CmReportRequest(), PrintAction.Print);
					OnPrintAction(this, evnt);
				}
			}
			else
			{
				foreach (var present in _rangerBO1.ReportsChoosen)
				{
					string strReportFilename = present.ReportFilename;

					switch (Path.GetExtension(strReportFilename).ToUpperInvariant())
					{
						case ".RPT":
							{
								var crr = new CmReportRequest(strReportFilename) { RangerBO1 = _rangerBO1 };
								if (OnPrintAction != null)
								{
									var evnt = new PrintActionEventArgs(crr, PrintAction.Print);
									OnPrintAction(this, evnt);
									if (evnt.Handled) break;
								}

								// For RFID reports, an unhandled event still skips default
								// printing, so printing happens only through a subscriber.
								if (RFIDReport) break;
								crr.RangerBO1.SetCulture();
								CmCrystal.PrintReportRequest(crr);
								crr.RangerBO1.RestoreCulture();
								break;
							}
						case ".MRT":
							{
								var crr = new CmReportRequest(strReportFilename) { RangerBO1 = _rangerBO1 };
								if (OnPrintAction != null)
								{
									var evnt = new PrintActionEventArgs(crr, PrintAction.Print);
									OnPrintAction(this, evnt);
									if (evnt.Handled) break;
								}
								if (RFIDReport) break;
								crr.RangerBO1.SetCulture();
								CmCrystal.PrintReportRequest(crr);
								crr.RangerBO1.RestoreCulture();
								break;
							}
						case ".REX":
							{
								var crr = new CmReportRequest(strReportFilename) { RptFriendlyName = present.ReportFriendlyName, RangerBO1 = _rangerBO1 };
								if (OnPrintAction != null)
								{
									// The .REX branch raises View rather than Print, so
									// subscribers see the same action as in preview.
									var evnt = new PrintActionEventArgs(crr, PrintAction.View);
									OnPrintAction(this, evnt);
									if (evnt.Handled) break;
								}

								if (crr.PONumbers.Count > 0)
								{
									for (int i = 0; i < crr.PONumbers.Count; i++)
									{
										crr.RangerBO1.PONumber = crr.PONumbers[i];

										var exMgr = new ExportManager();
										crr.RangerBO1.SetUpReport(exMgr);
										exMgr.ReadRexFile(RangerBO.MakeFullReportName(strReportFilename));

										// Only the first PO's export takes OutputFileName as an
										// override. Later exports use the ExportManager's own file
										// name.
										if (i == 0 && !String.IsNullOrEmpty(crr.OutputFileName))
											exMgr.OverrideFileName = crr.OutputFileName;

										exMgr.Export();
									}
								}
								else
								{
									var exMgr = new ExportManager();
									crr.RangerBO1.SetUpReport(exMgr);
									exMgr.ReadRexFile(RangerBO.MakeFullReportName(strReportFilename));
									exMgr.Export();
								}

								break;
							}
						case ".SEND":

							SendManager.Send(RangerBO.MakeFullReportName(strReportFilename));
							break;
						case ".FCH":
							// just does the work, if this is in the list of reports, then it was a command line execution
							FetchManager.Fetch(RangerBO.MakeFullReportName(strReportFilename));
							break;
					}
				}
			}
		}

		/// <summary>
		/// Increments fileCount and leaves the destination unchanged for the first file. Later
		/// files get "_n" inserted before the extension. For example, File scheme,
		/// DestinationAddress "C:\x\out.csv" and count 2 give "C:\x\out_2.csv". The request is
		/// exported, added to the TransportManager and sent at once unless the scheme is Web. It
		/// returns the incremented count.
		/// </summary>
		private static int ProcessReportSend(TransportManager tm, CmReportRequest crr, int fileCount)
		{
			fileCount++;
			if (fileCount > 1)
			{
				int i = -1;
				if (tm.Scheme == TransportScheme.File)
				{
					if (!String.IsNullOrEmpty(tm.FileFilename))
					{
						i = tm.FileFilename.LastIndexOf('.');
						if (i > -1)
						{
							i = tm.DestinationAddress.LastIndexOf('.');
							// A dot counts as an extension only when it comes after the last '|'.
							// Otherwise the suffix and DesiredExtension are appended to the whole
							// address.
							int j = tm.DestinationAddress.LastIndexOf('|');
							if (i > j)
							{
								crr.OutputFileName = String.Concat(tm.DestinationAddress.Substring(0, i), "_", fileCount.ToString(), tm.DestinationAddress.Substring(i));
							}
							else
							{
								crr.OutputFileName = String.Concat(tm.DestinationAddress, "_", fileCount.ToString(), tm.DesiredExtension);
							}
						}
						else
						{
							crr.OutputFileName = String.Concat(tm.DestinationAddress, "_", fileCount.ToString(), tm.DesiredExtension);
						}
					}
				}
				else
				{
					if (!String.IsNullOrEmpty(tm.WebFilename))
					{
						i = tm.WebFilename.LastIndexOf('.');
						// For Web, the part before the last ':' in DestinationAddress is kept and
						// WebFilename gets the suffix. For example, "report.pdf" with count 3
						// gives "...:report_3.pdf". With no ':' in the address, OutputFileName is
						// left unchanged.
						int j = tm.DestinationAddress.LastIndexOf(':');
						if ((i > -1) && (j > -1))
						{
							crr.OutputFileName =
								String.Concat(
									tm.DestinationAddress.Substring(0, j), ":",
									tm.WebFilename.Substring(0, i), "_", fileCount.ToString(), tm.WebFilename.Substring(i));
						}
						else if (j > -1)
						{
							crr.OutputFileName = String.Concat(tm.DestinationAddress.Substring(0, j), ":", tm.WebFilename, "_", fileCount.ToString());
						}
					}
				}
			}

			tm.AddFiles(CmCrystal.ExportReportRequest(crr), true);
			if (tm.Scheme != TransportScheme.Web)
				tm.Send();
			return fileCount;
		}

		/// <summary>
		/// Builds a single-page layout: the schedule and More pages are removed, and an instance of
		/// t is placed on the general page. t must be a Control that implements IRptControl and has
		/// a parameterless constructor.
		/// </summary>
		public void AddGeneralTabOnly(System.Type t)
		{
			XXtraTabControl.SuspendLayout();
			XXtraTabControl.TabPages.Remove(SchedulePage);
			XXtraTabControl.TabPages.Remove(MorePage);
			Control newControl = (Control)Activator.CreateInstance(t);
			newControl.Dock = DockStyle.Fill;
			GeneralPage.Controls.Add(newControl);
			((IRptControl)newControl).SetRangerBO(_rangerBO1);
			XXtraTabControl.TabPages.Add(GeneralPage);
			XXtraTabControl.ResumeLayout();
		}

		/// <summary>
		/// Reuses the RangerScheduleControl already on the schedule page, or creates one named with
		/// tag. In both cases it is rebound to the current schedule and RangerBO.
		/// </summary>
		public void AddTabsWithSchedule(string tag)
		{
			RangerScheduleControl rsc = null;
			bool bAdd = true;
			foreach (Control c in SchedulePage.Controls)
			{
				if (c is RangerScheduleControl)
				{
					rsc = (RangerScheduleControl)c;
					bAdd = false;
					break;
				}
			}

			if (rsc == null)
			{

				rsc = (RangerScheduleControl)Activator.CreateInstance(typeof(RangerScheduleControl));
				rsc.Dock = DockStyle.Fill;
				rsc.Name = rsc.GetType().Name + tag;
			}
			rsc.SetReportSchedule(ReportSchedule1);
			rsc.SetRangerBO(_rangerBO1);

			if (bAdd)
			{
				SchedulePage.Controls.Add(rsc);
			}

			// When the criteria control type changes, the old general and More pages are removed
			// and replaced by new pages. Their controls are not carried over.
			if (generalPageControlName != _rangerBO1.RptControlName)
			{
				if (!String.IsNullOrEmpty(_rangerBO1.RptControlName))
				{
					XXtraTabControl.SuspendLayout();
					XXtraTabControl.TabPages.Remove(GeneralPage);
					XXtraTabControl.TabPages.Remove(MorePage);
					GeneralPage = new XtraTabPage();
					MorePage = new XtraTabPage();
					GeneralPage.Name = "xtraTabPageGeneral";
					GeneralPage.Size = new Size(790, 484);
					GeneralPage.Text = "Report Criteria";
					MorePage.Name = "xtraTabPageMore";
					MorePage.Size = new Size(790, 484);
					MorePage.Text = "More Report Criteria";
					XXtraTabControl.TabPages.AddRange(new[] { GeneralPage, MorePage });
					XXtraTabControl.ResumeLayout();
				}

				generalPageControlName = _rangerBO1.RptControlName;

				// The control is created by type name from the CMUserInterface assembly. The
				// returned ObjectHandle must be unwrapped before the cast.
				var ox = Activator.CreateInstance("CMUserInterface", _rangerBO1.RptControlName);
				var newControl = (Control)ox.Unwrap();
				newControl.Dock = DockStyle.Fill;
				GeneralPage.Controls.Add(newControl);
				((IRptControl)newControl).SetRangerBO(_rangerBO1);

				// The More page stays only when the new criteria control reports that it uses the
				// More dialog. Otherwise it is removed from the tabs.
				if (((IRptControl)GeneralPage.Controls[0]).UsesMoreDialog())
				{
					newControl = (Control)Activator.CreateInstance(typeof(RangerMoreControl));
					newControl.Dock = DockStyle.Fill;
					newControl.Name = newControl.GetType().Name + tag;
					MorePage.Controls.Add(newControl);
					((RangerMoreControl)newControl).SetRangerBO(_rangerBO1);
				}
				else
					XXtraTabControl.TabPages.Remove(MorePage);
			}
			else if (GeneralPage.Controls.Count > 0)
			{
				((IRptControl)GeneralPage.Controls[0]).SetRangerBO(_rangerBO1);

				// while we haven't changed reports, if the user goes to the more page we should refresh the data
				if (((IRptControl)GeneralPage.Controls[0]).UsesMoreDialog())
				{
					((RangerMoreControl)MorePage.Controls[0]).SetRangerBO(_rangerBO1);
				}
			}
			else
				WxMessageBox.Show("Report schedule is corrupt or invalid and cannot be edited", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Removes the schedule page from the tab control.
		/// </summary>
		public void RemoveScheduleTab()
		{
			XXtraTabControl.TabPages.Remove(SchedulePage);
		}

		public void HideTabHeader()
		{
			// Hides the tab strip, leaving only the selected page visible.
			XXtraTabControl.TabPages.TabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
		}

		/// <summary>
		/// Commits edits and rejects Interactive reports. It then stores a clone of the RangerBO in
		/// a new ReportSchedule and hands it to the "PropertyPage" command.
		/// </summary>
		private void barLargeButtonSchedule_ItemClick(object sender, ItemClickEventArgs e)
		{
			EndAllEdits();

			var rrlc = ControlFactory.FindControl<RangerReportListControl>(this);
			if (rrlc != null)
			{
				var name = rrlc.InteractiveReportChecked();
				if (!string.IsNullOrEmpty(name))//is there an interactive checkbox checked
					throw new Exception(string.Format("{0} - Reports marked Interactive may not be Scheduled", name));
			}

			var rs = ReportSchedule.Create();
			// The schedule's page rebuilds its criteria from the control the selection was made on.
			RangerBO1.RptControlName = GeneralPage.Controls[0].GetType().FullName;
			rs.RangerBO = (IRangerBO)RangerBO1.Clone();

			// When an image number is set, the schedule's RangerBO gets a newly created
			// BinaryImage holding the same data, size and source type.
			if (RangerBO1.BinaryImageNo != null)
			{
				var image = BinaryImage.Create();
				image.ImageData = rs.RangerBO.BinaryImageObject.ImageData;
				image.ImageSize = rs.RangerBO.BinaryImageObject.ImageSize;
				image.ImageSourceType = rs.RangerBO.BinaryImageObject.ImageSourceType;
				rs.RangerBO.BinaryImageObject = image;
			}

			Dispatcher.ExecuteCommand("PropertyPage", this, rs);
		}

		/// <summary>
		/// During Changing, SelectedTabPageIndex still points at the page being left, so its edits
		/// are committed before the switch. Only the page's first control is checked.
		/// </summary>
		private void xtraTabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			XtraTabControl tabControl = (XtraTabControl)sender;
			Control control = ((XtraTabControl.ControlCollection)tabControl.Controls)[tabControl.SelectedTabPageIndex];

			if (control.Controls.Count > 0)    // there is data on the general (one) and more (two) tabs
			{
				if (control.Controls[0] is IRptControl)
					((IRptControl)control.Controls[0]).EndEdit();

				else if (control.Controls[0] is RangerMoreControl)
					((RangerMoreControl)control.Controls[0]).EndEdit();

				else if (control.Controls[0] is RangerScheduleControl)
					((RangerScheduleControl)control.Controls[0]).EndEdit();

			}
		}

		/// <summary>
		/// Runs after the switch. Pages without controls are ignored. Otherwise the toolbar state
		/// is recomputed, the schedule page triggers a recount of chosen reports, and the More page
		/// enables its sequence control.
		/// </summary>
		private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			XtraTabControl tabControl = (XtraTabControl)sender;
			var control = ((XtraTabControl.ControlCollection)tabControl.Controls)[tabControl.SelectedTabPageIndex];

			if (control.Controls.Count > 0)
			{
				RaiseEnableToolbarButtons();
				if (control.Controls[0] is RangerScheduleControl)
				{
					ReportSchedule1.NeedToRecountReportsChoosen();
				}
				if (control.Controls[0] is RangerMoreControl)
				{
					((RangerMoreControl)control.Controls[0]).EnableSequenceControl();
				}
			}
		}

		/// <summary>
		/// Save needs no extra work here, so the handler is empty.
		/// </summary>
		private void barLargeButtonSave_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Sets the schedule's next execution time to the current time. Focus is moved to this
		/// control before the date is set.
		/// </summary>
		private void barLargeButtonExecute_ItemClick(object sender, ItemClickEventArgs e)
		{
			Focus();
			ReportSchedule1.NextExecuteDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;     // any time after Save will be fine
		}
	}
}
