/*
 * Lets a user cancel an issued transaction and record the returned quantity. PrebindControls takes
 * the transaction from the invoking command's ambient context, wraps it in a TransactionCanceller,
 * and binds that object and its NewDetail record to the editors. While the user edits, the
 * quantity handler keeps the quantity within range and picks the unit price. Save ends the pending
 * edits and asks the user to confirm through a three-way dialog. It then commits and saves the
 * canceller, or only closes the parent form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.BOL.Properties;
using Csla.WORMapper;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class CancelTransactionControl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl, ValviVik.CribMaster.UI.Util.ISavableControl, ValviVik.CribMaster.Data.Util.IUserTableContext
	{
		public CancelTransactionControl()
		{
			InitializeComponent();
		}

		protected override void PrebindControls()
		{
			// If there are no invoke args, or their target is not a TRANS, no canceller is bound.
			// Only the reason-code list is filled in that case.
			var parentArgs = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
			if (parentArgs != null)
			{
				var target = parentArgs.Target as TRANS;
				if(target != null)
				{
					// A serial ID shows the serial group and loads its status reason codes. The
					// quantity is locked because it cannot be changed for a serialized
					// transaction.
					if (!string.IsNullOrEmpty(target.SerialID))
					{
						layoutGroupControlSerialID.Visibility = LayoutVisibility.Always;
						var serialStatus = SerialStatus.SerialStatusCache.ReadCache(1);
						if (serialStatus != null)
							statusReasonCodeBindingSource.DataSource = serialStatus.StatusReasonCodes;
						quantitySpinEdit1.Properties.ReadOnly = true;
					}
					else
					{
						layoutGroupControlSerialID.Visibility = LayoutVisibility.Never;
					}
					var tansactionCanceller = TransactionCanceller.Create(target);
					transactionCancellerBindingSource.DataSource = tansactionCanceller;
					userFieldsControl1.SetBindingSource(transactionCancellerBindingSource);
					userFieldsControl1.SetReadOnly(true);
					// Detail-level editors, such as the comment and detail date, write into the
					// canceller's NewDetail rather than into the canceller itself.
					TransDetailBindingSource.DataSource = tansactionCanceller.NewDetail;
					// Starts an edit level after binding, so that the ApplyEdit call in Save
					// commits everything the user typed.
					tansactionCanceller.BeginEdit();
				}
			}
			
			transReasonCodeLookUpEdit.Properties.DataSource = TransReason.ReasonCodeCache.GetList();
		}

		/// <summary>
		/// Left empty because all binding happens in PrebindControls.
		/// </summary>
		protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
		{

		}

		#region ISavableControl Members

		void ValviVik.CribMaster.UI.Util.ISavableControl.Save()
		{
			// Ending the edits first pushes values still held in the editors into the objects, so
			// IsDirty and validation see them.
			transactionCancellerBindingSource.EndEdit();
			TransDetailBindingSource.EndEdit();
			var choice = MultiChoiceForm.ShowDialog(Resources.IDS_PLEASECONFIRMTHECANCLTRANSACTIONFOR, Resources.IDS_SAVECHANGESACANCLTRANSACTIONWILLRECORDTHERETURNEDQUANTITYDISCARD);
			switch (choice)
			{
				// Choice 0 saves only when the canceller is dirty and ShowWarningsOrErrors returns
				// true. Otherwise the form stays open.
				case 0:
					var canceller = transactionCancellerBindingSource.Current as TransactionCanceller;
					if (canceller.IsDirty && ExceptionHelper.ShowWarningsOrErrors(canceller))
					{
						canceller.ApplyEdit();
						canceller = canceller.Save(false);
						// close the "Edit Issue" dialog, since the data has been changed, force a reload
						UIController.CloseParentForm(this,DialogResult.OK);
					}
					break;
				case 1:
					// don't save, but still close out
					UIController.CloseParentForm(this,DialogResult.OK);
					break;
				case 2:
					// cancel - do nothing
					break;
			}
		}

		void ValviVik.CribMaster.UI.Util.ISavableControl.UndoChanges()
		{
			// Rebinds the same canceller instance through CslaBindingHelper to restore the
			// editors.
			var tmpCanceller = (TransactionCanceller)(transactionCancellerBindingSource.DataSource);
			CslaBindingHelper.RebindUI(transactionCancellerBindingSource, ref tmpCanceller, false, true);
		}

		bool ValviVik.CribMaster.UI.Util.ISavableControl.IsDirty()
		{
			// Reports no pending changes, whatever the user has edited.
			return false;
		}

		#endregion

		private void quantitySpinEdit1_EditValueChanged(object sender, EventArgs e)
		{
			var canceller = transactionCancellerBindingSource.Current as TransactionCanceller;
			if(canceller != null)
			{
				// Example: with OriginalQuantity 5, an entry of 8 is reset to 5. If
				// OriginalQuantity is null, the lifted comparison is false and no upper clamp
				// applies.
				if (quantitySpinEdit1.Value > canceller.OriginalQuantity)
				{
					quantitySpinEdit1.Value = (decimal) (canceller.OriginalQuantity ?? 1);
				}
				// A zero becomes 1; negative values are not changed here. Setting Value raises
				// this handler again, and that second pass finds the value already in range.
				if (quantitySpinEdit1.Value == 0)
				{
					quantitySpinEdit1.Value = 1;
				}
				// The price is chosen only when the quantity changes, because no handler is wired
				// to the checkbox itself.
				if (checkEditUseCurrentPrice.Checked)
				{
					canceller.NewPrice = canceller.CurrentPrice;
				}
				else
				{
					canceller.NewPrice = canceller.OriginalPrice;
				}
			}
		}

		#region IUserTableContext Members

		public ValviVik.CribMaster.Data.Util.UserTableInfo.context UserTableContext
		{
			// Any read throws NotSupportedException.
			get { throw new NotSupportedException(); }
		}

		#endregion
	}
}
