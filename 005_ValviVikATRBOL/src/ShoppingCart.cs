/*
 * Keeps a running quantity per key, where keys are item numbers or crib bins depending on
 * CartType, and keys are uppercased so lookups ignore case. Every addition goes through
 * AddQuantity, which caps the total at a limit that IsMax fetches once per key and caches. Adding
 * a tool bag either copies item quantities directly or splits each item's need into whole packs
 * across its issue bins. CartType must be set before anything is added, because the cached limits
 * are looked up according to the type in force at that moment. Issue passes the finished cart to
 * the global manager.
 */
namespace ValviVik.ATR.BOL
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

    using Csla.WORMapper;

	using ValviVik.ATR.Data;
	using ValviVik.ATR.Data.Util;
	using ValviVik.ATR.MachineManagement;
	using static ValviVik.ATR.Hardware.MachineManager;
	using ValviVik.ATR.Hardware.MachineSpecificBL;

	public class ShoppingCart
	{
        /// <summary>
        /// Holds quantities under uppercased keys; every public accessor uppercases its argument
        /// before using it.
        /// </summary>
        private Dictionary<string, int> _itemQuantities = new Dictionary<string,int>();
        /// <summary>
        /// Holds the cap for each key, filled on the first IsMax call and never refreshed.
        /// </summary>
        private Dictionary<string, int> _maxes = new Dictionary<string, int>();

        public enum ShoppingCartType
        {
            Items,
            CribBins,
            ByItem = Items,
            ByBin = CribBins
        }

        public ShoppingCartType CartType { get; set; }

		public Dictionary<string, int> ItemQtys { get { return this._itemQuantities; } }

		public void Add(ToolBag tb)
		{
			if (CartType == ShoppingCartType.Items)
			{
				foreach (ToolBagDetail d in tb.ToolbagDetails)
				{
					// A null detail quantity counts as zero.
					this.Add(d.ItemNumber, (int) (d.Quantity ?? 0));
				}
			}
			else
			{
                foreach (ToolBagDetail d in tb.ToolbagDetails)
                {
                    KeyValuePair<string, int> p = new KeyValuePair<string, int>(d.ItemNumber, (int)(d.Quantity ?? 0));
					Inventry item = Inventry.Get(p.Key);
					int requiredQty = p.Value;
					if (item != null && requiredQty > 0)
					{
						// Bins pass the filter if they are kit bins or not empty and their pack
						// size fits the need, largest pack first. OrderByDescending buffers the
						// filtered bins when enumeration starts, so the filter sees the initial
						// requiredQty.
						foreach (STATION s in ATRLiteManager.Global.GetIssueCribBins(item, true).Where(s => s.IsKitBin || (s.BinQuantity ?? 0) > 0).Where(s => s.EffectiveDefaultQty <= requiredQty).OrderByDescending(s => s.EffectiveDefaultQty).ThenByDescending(s => s.BinQuantity ?? 0))
						{
							if (requiredQty <= 0)
								break;
							int maxPacksCount = (s.BinQuantity ?? 0) / s.EffectiveDefaultQty;  // assuming that CribBin_Qty.PackCount <= STATION.BinQuantity / EffectiveDefaultQty
							int requestedCount = maxPacksCount * s.EffectiveDefaultQty;
							// Rounds down to whole packs. For example, with 25 required, a pack of
							// 10 and 40 in the bin, 40 exceeds 25, so (25/10)*10 = 20 is requested
							// and 5 remains.
							if (requestedCount > requiredQty)
							{
								requestedCount = (requiredQty / s.EffectiveDefaultQty) * s.EffectiveDefaultQty;
							}
							if (requestedCount > 0)
							{
                                this.Add(s.CribBin, requestedCount);
								requiredQty -= requestedCount;
							}
						}

					}
				}
			}
		}

		public bool Add(string id, int quantity)
		{
			return (this.AddQuantity(id, quantity));
		}

		/// <summary>
		/// Returns false when the new total went over the cap and was clamped. For example, with a
		/// cap of 5 and 3 in the cart, adding 4 gives 7, which is stored as 5.
		/// </summary>
		private bool AddQuantity(string id, int quantity)
		{
			string key = id.ToUpper();

			if (!this._itemQuantities.ContainsKey(key))
			{
				this._itemQuantities.Add(key, 0);
			}

			this._itemQuantities[key] += quantity;

			bool max = this.IsMax(key, this._itemQuantities[key]);

			if (max)
			{
				this._itemQuantities[key] = this._maxes[key];
			}

			return (!max);
		}

		/// <summary>
		/// Offers each bin the whole remainder in turn. For example, a total of 12 with bin A
		/// capped at 5 and bin B capped at 10 gives A=5, leaving 7, then B=7, leaving 0.
		/// </summary>
		public void Add(IEnumerable<STATION> bins, int totalQuantity)
		{
			foreach (STATION s in bins)
			{
                this.AddQuantity(s.CribBin, totalQuantity);
				// Subtracts the key's whole cart quantity, so quantity already held before this
				// call also counts against the remainder.
				totalQuantity -= this._itemQuantities[s.CribBin.ToUpper()];
				// Stops once nothing remains, so no negative remainder carries into the following
				// bins.
				if (totalQuantity <= 0)
				{
					return;
				}
			}

		}

		/// <summary>
		/// Removing a key that is absent does nothing.
		/// </summary>
		public void Remove(string id)
		{
			this._itemQuantities.Remove(id.ToUpper());
		}

		public bool Contains(string id)
		{
			// The indexer throws for a key not in the cart, so the key is checked directly.
			return (this._itemQuantities.ContainsKey(id.ToUpper()));
		}

		public void Issue()
		{
			ATRLiteManager.Global.IssueShoppingCart(this);
		}

		/// <summary>
		/// The getter throws for a missing key, and the setter bypasses the cap.
		/// </summary>
		public int this[string id]
		{
			get { return this._itemQuantities[id.ToUpper()]; }
			set { this._itemQuantities[id.ToUpper()] = value; }
		}

		/// <summary>
		/// For item carts the cap is the item's Quantity, and for bin carts it is BinQuantity. An
		/// unknown key gets a cap of 0, so any positive quantity for it is clamped to 0.
		/// </summary>
		public bool IsMax(string key, int qty)
		{
			string cartKey = key.ToUpper();
			if (!this._maxes.ContainsKey(cartKey))
			{
				int max = 0;
				if (this.CartType == ShoppingCartType.Items)
				{
                    Inventry item = Inventry.Get(cartKey);
					if (item != null)
					{
						max = item.Quantity;
					}
				}
				else
				{
                    STATION crbBin = STATION.Get(cartKey);
					if (crbBin != null)
						max = crbBin.BinQuantity ?? 0;
				}
				this._maxes.Add(cartKey, max);
			}
			return qty > this._maxes[cartKey];
		}
    }
}
