/*
 * Nullable helpers: a null byte never equals anything, NullZ maps null to 0, and GetValueOrDefault
 * substitutes a byte-converted default, so null with 5 yields 5 as V.
 */
using System;

namespace ValviVik.CribMaster.Util
{
	public static class NullHelper
	{
		public static bool Equals(Nullable<byte> v1, int v2)
		{
			int? v = v1;
			return (v.HasValue && (v==(byte)v2));
		}

        public static int NullZ(int? v1)
        {
            return v1.GetValueOrDefault(0);
        }

        public static V GetValueOrDefault<V>(byte? v1, V defaultValue) where V : IConvertible
        {
            return (V) Convert.ChangeType((int)v1.GetValueOrDefault(Convert.ToByte(defaultValue)),typeof(V));
        }

    }
}
