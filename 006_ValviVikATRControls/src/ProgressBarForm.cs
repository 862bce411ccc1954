/*
 * Shows a top-most dialog with a ping-pong marquee bar and a caption, in two modes. A form built
 * with a positive second count starts a 200 ms timer when its handle is created, rewrites the
 * caption with the remaining seconds on each tick, and closes itself with OK when time runs out.
 * The static CountDown methods build such a form and show it modally over the main form, on the UI
 * synchronization context when one is available. ShowIndefinite and StopIndefinite keep one shared
 * form without a countdown open while the main form is disabled.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;

namespace ValviVik.ATR.Controls
{
	public partial class ProgressBarForm : DevExpress.XtraEditors.XtraForm
	{
		static readonly int TimerInterval = 200;

		/// <summary>
		/// Set by SetMessageText so that later ticks stop replacing the caption with the countdown
		/// format.
		/// </summary>
		private bool _externalMessage;
		private DateTime _startTime;
		private DateTime _endTime;
		private int _countDown;

		/// <summary>
		/// The single indefinite form, read and written only inside delegates sent to the UI
		/// synchronization context.
		/// </summary>
		private static ProgressBarForm _indefinite = null;
		private static object _indefiniteLock = new object();

		/// <summary>
		/// Leaves _countDown at zero, so a form built only through this constructor never starts a
		/// countdown timer.
		/// </summary>
		private ProgressBarForm()
		{
			InitializeComponent();
		}

		public ProgressBarForm(int countdown)
			: this(countdown, CommonResources.ATRMessage.ATR_has_upgraded_and_requires_a_restart_Restarting_in_0_seconds)
		{
		}

		public ProgressBarForm(int countdown, string msgFormat)
			: this()
		{
			_countDown = countdown;
			MessageFormat = msgFormat;
			// MessageFormat needs a {0} slot for the seconds, and the caption shows the full count
			// until the first tick.
			layoutControlItem1.Text = string.Format(MessageFormat, _countDown);
		}

		public string MessageFormat
		{
			get;
			set;
		}

		public void SetMessageText(string msg)
		{
			_externalMessage = true;
			layoutControlItem1.Text = msg;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// A zero or negative count gets no timer, so the form stays open until it is closed
			// from outside.
			if (_countDown > 0)
			{
				Timer t = new System.Windows.Forms.Timer
				{
					Interval = TimerInterval
				};

				t.Tick += t_Tick;
				_startTime = DateTime.Now;
				_endTime = _startTime.AddSeconds(_countDown);
				t.Start();
			}
		}

		void t_Tick(object sender, EventArgs e)
		{
			// The remaining time is cut to whole milliseconds and then turned into fractional
			// seconds. For example, with a 10 second countdown and 4.5 s left, the caption shows
			// 4, pct is 45 and the bar text becomes 55.
			double sec = (int) _endTime.Subtract(DateTime.Now).TotalMilliseconds/1000.0;

			if (sec > 0)
			{
				if (!_externalMessage) layoutControlItem1.Text = string.Format(MessageFormat, (int)sec);

				double pct = sec / _countDown;
				pct *= 100;
				int pctfinish = 100 - (int)pct;
				progressBarControl1.Text = pctfinish.ToString();
			}
			else
			{
				((Timer)sender).Stop();
				// Setting DialogResult before Close makes the ShowDialog call in Poster or Poster2
				// return OK.
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		public static void CountDown(int seconds)
		{
			ATRLiteManager.Logger.DebugFormat("Progress Bar Countdown at:\r\n{0}", new StackTrace());

			if (UIController.Global.RequestSynchronizationContext != null)
			{
				// Send runs synchronously, so CountDown returns only after the modal countdown
				// dialog has closed.
				UIController.Global.RequestSynchronizationContext.Invoke().Send(Poster2, seconds);
			}
			else
			{
				Poster2(seconds);
			}
		}		
		
		public static void CountDown(int seconds, string msgFormat, string caption)
		{
			ATRLiteManager.Logger.DebugFormat("Progress Bar Countdown at:\r\n{0}", new StackTrace());

			object[] parms = {seconds, msgFormat, caption};

			if (UIController.Global.RequestSynchronizationContext != null)
			{
				UIController.Global.RequestSynchronizationContext.Invoke().Send(Poster, parms);
			}
			else
			{
				Poster(parms);
			}
		}

		private static void Poster2(object state)
		{
			ProgressBarForm countDown = new ProgressBarForm((int) state);
			countDown.Text = CommonResources.Keywords.RestartRequired;

			// The height fits the bar, one caption line and 75 pixels of padding and frame; with a
			// 13-pixel caption font that is 18 + 13 + 75 = 106. The width set in the designer is
			// kept.
			int newFormHeight = countDown.progressBarControl1.Height +
			                    countDown.layoutControlItem1.AppearanceItemCaption.FontHeight + 75;
			int formWidth = countDown.Size.Width;

			countDown.Size = new System.Drawing.Size(formWidth, newFormHeight);

			countDown.ShowDialog(UIController.Global.MainForm);
		}

		private static void Poster(object state)
		{
			object[] parms = (object[]) state;
			int seconds = (int) parms[0];
			string msgFormat = (string) parms[1];
			string caption = (string) parms[2];

			ProgressBarForm countDown = new ProgressBarForm(seconds, msgFormat);

			int newFormHeight = countDown.progressBarControl1.Height +
			                    countDown.layoutControlItem1.AppearanceItemCaption.FontHeight + 75;
			int formWidth = countDown.Size.Width;

			countDown.Size = new System.Drawing.Size(formWidth, newFormHeight);

			countDown.ShowDialog(UIController.Global.MainForm);
		}

		public static void ShowIndefinite(string message)
		{

			// TryEnter does not wait: if another thread is inside this block, the call returns
			// without showing or changing anything.
			if (System.Threading.Monitor.TryEnter(_indefiniteLock))
			{
				try
				{
					if (_indefinite == null)
					{
						UIController.Global.RequestSynchronizationContext.Invoke().Send(state =>
						{
							// Closes any leftover form and re-enables the main form before the new
							// form disables it again.
							StopIndefinite();
							MachineManager.OnDebugLogEvent(null, "Showing indefinite progressbar: " + message + " at " + new StackTrace());
							_indefinite = new ProgressBarForm();
							_indefinite.layoutControlItem1.Text = message;
							int newFormHeight = _indefinite.progressBarControl1.Height + _indefinite.layoutControlItem1.AppearanceItemCaption.FontHeight + 75;
							// The indefinite form is half the width set in the designer.
							int formWidth = _indefinite.Size.Width/2;
							_indefinite.Size = new Size(formWidth, newFormHeight);

							_indefinite.TopMost = true;

							UIController.Global.MainForm.Enabled = false;
							_indefinite.Show(UIController.Global.MainForm);
						}, null);
					}
					else
					{
						MachineManager.OnDebugLogEvent(null, "Changing indefinite progressbar message: " + message);
						UIController.Global.RequestSynchronizationContext.Invoke().Send(state => _indefinite.layoutControlItem1.Text = message,
							null);
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(_indefiniteLock);
				}
			}
		}

		public static void StopIndefinite()
		{
			// Re-enables the main form even when no indefinite form was showing.
			UIController.Global.RequestSynchronizationContext.Invoke().Send(state =>
			{
				if (_indefinite != null)
				{
					MachineManager.OnDebugLogEvent(null, "Stopping indefinite progressbar");
					_indefinite.Close();
					_indefinite.Dispose();
					_indefinite = null;
				}

				UIController.Global.MainForm.Enabled = true;
			}, null);
		}
	}
}
