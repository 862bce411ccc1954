using System;
using Csla.Validation;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
	///<summary>
	///Static constants and methods needed by implementors of ILinkToAsset. Moved here to enforce DRY principle.
	///</summary>
	internal class LinkToAssetHelper
	{
		///<summary>
		/// Checks the target link to asset for the following conditions, in order
		/// - indicates error if <see cref="ILinkToAsset.EnablePreventiveMaintenance"/> is true but
		/// <see cref="ILinkToAsset.AssetObject"/> is null, or
		/// - sets <see cref="ILinkToAsset.UnlinkPending"/> to true if <see cref="ILinkToAsset.EnablePreventiveMaintenance"/> is false but
		/// <see cref="ILinkToAsset.AssetObject"/> is not null. <see cref="ILinkToAsset.UpdateLinkedAsset"/> should be called
		/// to delete the linked asset.
		///</summary>
		///<param name="target">Target implementation of <see cref="ILinkToAsset"/>.</param>
		///<param name="e">Arguments for currently running rule (description, severity only). Description may be changed on error. Not called from
		///within rule that returns false on error.</param>
		public static bool CheckLinkedAsset(ILinkToAsset target, RuleArgs e)
		{
			bool bRetVal = true;
			if (target.EnablePreventiveMaintenance)
			{
				if (target.AssetObject == null)
				{
					// Creation is attempted once. A null afterwards is reported as a conflict.
					target.CreateLinkedAsset();
				}

				if (target.AssetObject == null)
				{
					e.Description = String.Format("Unable to create linked asset for ID '{0}'. Conflicting asset of another type probably exists.", target.AssetID);
					bRetVal = false;
				}
			}
			else if (target.AssetObject != null)
			{
				// Unlinking is deferred. UnlinkAsset performs it inside the update transaction.
				target.UnlinkPending = true;
			}
			return bRetVal;
		}

		///<summary>
		///<para>Called from the implementer's <see cref="ILinkToAsset.UpdateLinkedAsset"/> method to unlink
		///the asset if <see cref="ILinkToAsset.UnlinkPending"/> is true. If the <see cref="ILinkToAsset.AssetObject"/>
		///is not new, its <see cref="Asset.AssetTypeNo"/> is set to 0 and it is saved through <see cref="Asset.Update(TransactionContext)"/>.</para>
		///</summary>
		///<param name="transaction">The current transaction, Reflects any in-transaction changes in the database.</param>
		///<param name="target">The implementer of <see cref="ILinkToAsset"/>.</param>
		public static void UnlinkAsset(TransactionContext transaction, ILinkToAsset target)
		{
			if (target.UnlinkPending)
			{
				if (target.AssetObject != null)
				{
					// A new asset was never saved. It is only dropped, and nothing is written.
					if (! target.AssetObject.IsNew)
					{
						target.AssetObject.AssetTypeNo = 0;
						target.AssetObject.Update(transaction);
					}
					target.AssetObject = null;
				}
				target.UnlinkPending = false;
			}
		}
	}
}
