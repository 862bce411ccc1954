/*
 * Shows a supplier's purchasing info with only a few fields visible, bound to a caller-supplied
 * binding source. SetupPurchasingInfoControl builds a SupplierPurchasingInfo control and hooks its
 * text-edit clicks. It then hides every layout item not listed in _keep, binds the control and
 * adds it. Each further call adds another inner control.
 */
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.PropertyPage.SupplierControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using ValviVik.ATR.Controls.Screens;

namespace ValviVik.ATR.Controls.Wizards.SupplierWizards
{
	public class SupplierPurchaseEditControl : XtraUserControl

	{
		SupplierPurchasingInfo _info;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Matched exactly against each layout item's CustomizationFormText; any item whose text
		/// differs is hidden.
		/// </summary>
		private string[] _keep = new[] { "Auto Purchase Order Method", "Order Method:", "Days:" };

		#region Constructor
			public SupplierPurchaseEditControl()
			{
				InitializeComponent();
			}
		#endregion

		public void SetupPurchasingInfoControl(BindingSource bs)
		{
			_info = new SupplierPurchasingInfo();
			_info.Dock = DockStyle.Fill;
			UiUtilities.HookTextEditClicks(_info, true);
			var purchaseControls = _info.Controls.Find("mainLayoutControl", true);
			// If no control named mainLayoutControl is found, nothing is hidden and every field
			// stays visible.
			if (purchaseControls.Length != 0)
			{
				var supplierControlChildren = UiUtilities.FlattenLayoutGroup((purchaseControls[0] as LayoutControl).Root, true).ToList();
				var hideWhoseKeys = new List<BaseLayoutItem>(supplierControlChildren.Where(i => !_keep.Contains(i.CustomizationFormText)));
				foreach (var item in hideWhoseKeys)
				{
					item.HideToCustomization();
				}
			}
			// Binding happens after the layout items are hidden.
			_info.SetBindingSource(bs, true);
			Controls.Add(_info);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
