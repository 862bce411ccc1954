/*
 * Binds a merge-option radio group to a KitComponentMerger passed in through a binding source, and
 * keeps which options are enabled in step with its DuplicatesExist flag. Each newly bound merger
 * replaces the previous one's PropertyChanged subscription, which is also dropped when the handle
 * is destroyed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static ValviVik.CribMaster.BOL.Managers.KitManager;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class KitMergeControl : DelayedBindingControl
	{
		/// <summary>
		/// The merger currently subscribed to, or null, in which case Unhook does nothing.
		/// </summary>
		private KitComponentMerger _hooked;

		public KitMergeControl()
		{
			InitializeComponent();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			Unhook();
			base.OnHandleDestroyed(e);
		}

		private void Hook(KitComponentMerger p)
		{
			// Unhooking first means rebinding never leaves handlers on both the old and the new
			// merger.
			Unhook();
			if (p != null)
			{
				p.PropertyChanged += _hooked_PropertyChanged;
				_hooked = p;
			}
		}

		private void Unhook()
		{
			if (_hooked != null)
			{
				_hooked.PropertyChanged -= _hooked_PropertyChanged;
				_hooked = null;
			}
		}

		void _hooked_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if ("DuplicatesExist".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
			{
				// The "no duplicates" choice is moved to adding quantities once duplicates appear,
				// so the bound choice never stays on an option that is about to be disabled.
				if (_hooked.DuplicatesExist && _hooked.MergeOption == MergedKitComponentOption.NoDuplicates)
				{
					_hooked.MergeOption = MergedKitComponentOption.AddToDestKitCompQty;
				}
				EnableRadioGroup();
			}
		}

		private void EnableRadioGroup()
		{
			// Needs a hooked merger and at least five items; item 0 is enabled exactly when items
			// 1 to 4 are not.
			mergeOptionRadioGroup.Properties.Items[0].Enabled = !_hooked.DuplicatesExist;
			for (int i = 1; i <= 4; i++)
			{
				mergeOptionRadioGroup.Properties.Items[i].Enabled = _hooked.DuplicatesExist;
			}
		}

		protected override void PrebindControls()
		{
			BindingSource = kitComponentMergerBindingSource;
		}

		protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
		{
			KitComponentMerger mergerParam = src.DataSource as KitComponentMerger;
			// Any other data source is ignored, so the previous hook and data stay in place.
			if (mergerParam != null)
			{
				Hook(mergerParam);
				EnableRadioGroup();
				kitComponentMergerBindingSource.DataSource = mergerParam;
			}
		}
	}
}
