/*
 * Stores a DevExpress split container's splitter position in the current user's profile as a
 * percentage of the parent control's width, and puts it back later. Moving the splitter runs
 * SaveSplitterPosition. RestoreSplitterPosition reads the stored percentage once, caches it in
 * _splitterPercentage and turns it back into pixels. With auto-tracking, each resize of the parent
 * reapplies the cached percentage. Save and restore share the _nLockOut flag, so setting
 * SplitterPosition during a restore does not save the value back.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Specialized;

namespace ValviVik.CribMaster.UI.Util {
	internal class SplitterPositionSaver {
		private SplitContainerControl _splitContainerControl1;
        private string _key;
		/// <summary>
		/// Either 0 or 1: CompareExchange sets it on entry to save or restore, and finally clears
		/// it, so a SplitterPositionChanged event raised by a restore returns early.
		/// </summary>
		private int _nLockOut;
		private Control _parent;


		public Control Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		public SplitterPositionSaver(SplitContainerControl splitter, string key) : this(splitter, key, false) {}

		/// <summary>
		/// The splitter's current Parent becomes the width reference, so it must be non-null when
		/// saving, restoring or auto-tracking.
		/// </summary>
		public SplitterPositionSaver(SplitContainerControl splitter, string key, bool bAutoTrack) : this(splitter, key, bAutoTrack, splitter.Parent) {}

		/// <summary>
		/// -1 means nothing is loaded yet; otherwise it is the last percentage saved or read from
		/// the profile.
		/// </summary>
		private int _splitterPercentage = -1;
		public SplitterPositionSaver(SplitContainerControl splitter, string key, bool bAutoTrack, Control parent) {
			this._splitContainerControl1 = splitter;
			this._parent = parent;

			this._splitContainerControl1.SplitterPositionChanged += new EventHandler(splitContainerControl1_SplitterPositionChanged);

			this._key = key;

			if(bAutoTrack) {
				_parent.SizeChanged += new EventHandler(_parent_SizeChanged);
			}
		}

		private void _parent_SizeChanged(object sender, EventArgs e) {
			this.RestoreSplitterPosition(true);
		}

		private void splitContainerControl1_SplitterPositionChanged(object sender, EventArgs e) {
			this.SaveSplitterPosition();

		}

		private void SaveSplitterPosition() {
			// If another save or restore holds the flag, this call does nothing.
			if(1 == Interlocked.CompareExchange(ref _nLockOut, 1, 0)) {
				return;
			}

			try {
                if(WxSystem.UserManager.CurrentUser != null) {
                    int newPercentage = GetSplitterPositionPercentage();
					// The profile is written only when the rounded percentage really changes, not
					// on every move event.
					if(newPercentage != this._splitterPercentage) {
                        WxSystem.UserManager.CurrentUser.Profile[this._key] = newPercentage;
						this._splitterPercentage = newPercentage;
					}
				}
			} finally {
				_nLockOut = 0;
			}
		}

		private int GetSplitterPositionPercentage() {
			// Float division before rounding: 250 px in a 1000 px parent gives 25.
			return (int)Math.Round((float)_splitContainerControl1.SplitterPosition / _parent.Width * 100);
		}

		public void RestoreSplitterPosition() {
			this.RestoreSplitterPosition(false);
		}

		public void RestoreSplitterPosition(bool bForce) {
			// Without force, a restore runs only while nothing is cached; the forced resize path
			// reuses the cached percentage.
			if(bForce || this._splitterPercentage == -1) {
				if(1 == Interlocked.CompareExchange(ref _nLockOut, 1, 0)) {
					return;
				}

				try {
					if(_splitterPercentage == -1) {
						this._splitterPercentage = this.GetSavedSplitterPosition();
					}

					// Values of 0 or below, such as -1 when there is no current user, leave the
					// splitter as it is, and -1 stays cached so a later restore retries.
					if(this._splitterPercentage > 0) {
						// 25 percent of a 1000 px parent gives 250; any fraction is truncated.
						int newPosition = (int)(_parent.Width * (float)this._splitterPercentage / 100);
						_splitContainerControl1.SplitterPosition = newPosition;
					}
				} finally {
					_nLockOut = 0;
				}
			}
		}

		private int GetSavedSplitterPosition() {
            UserManager.User user = WxSystem.UserManager.CurrentUser;

            if(user != null) {
                return user.Profile.GetSavedSplitterPosition(this._key);
            }
			return -1;
		}
	}
}
