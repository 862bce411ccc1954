/*
 * Caches tooltip text by key value and object type, with a capacity of 50 given to the base cache.
 * On a miss, GetObject calls a static Get method on the type with the key and uses
 * PrimaryDescription if the result implements IPrimaryDescription; otherwise the text is empty.
 */
using System;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using System.Reflection;

namespace ValviVik.CribMaster.UI.Util {
	internal class ToolTipKey {
		public ToolTipKey(object key, Type type) {
			this.Key = key;
			this.ObjectType = type;
		}

		public object Key {get; protected set;}

		public Type ObjectType { get; protected set; }

		public override int GetHashCode() {
			if(Key == null) {
				return ObjectType.GetHashCode();
			}
			else {
				// Keys whose string forms match share a hash, and Equals still tells them apart by
				// type and value.
				return (Key.ToString() + ObjectType.ToString()).GetHashCode();
			}
		}

		public override bool Equals(object obj) {
			ToolTipKey other = obj as ToolTipKey;

			// Equality needs the exact same Type and equal keys, so two null keys of one type are
			// equal.
			return other != null && this.ObjectType == other.ObjectType && object.Equals(this.Key, other.Key);
		}
	}

	internal class ToolTipCache : ObjectCacheBase<string, ToolTipKey> {
		public ToolTipCache() : base() {
			this.Capacity = 50;
		}

		protected override string GetObject(ToolTipKey key) {
			string str =  string.Empty;

			try {
				IPrimaryDescription primaryDescriptionObject = MethodCaller.CallMethodIfImplemented(key.ObjectType, "Get", BindingFlags.Static, new object[] { key.Key }) as IPrimaryDescription;

				if(primaryDescriptionObject != null) {
					str = primaryDescriptionObject.PrimaryDescription;
				}
			} catch {
			}
			// Any exception from the lookup is swallowed, so a failing or missing Get yields the
			// empty string.
			return str;
		} 
	}
}
