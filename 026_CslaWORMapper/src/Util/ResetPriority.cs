using System;

namespace Csla.WORMapper.Util
{
   /// <summary>
   /// Enum - Importance of the property
   /// </summary>
   public enum ResetPriority
   {
      /// <summary>
      /// Order runs from None upward, with Custom placed before Critical.
      /// </summary>
      None,
      Low,
      Medium,
      High,
      Custom,
      Critical,
      // Names the data layer uses: ordinary lookups reset with Medium, base tables with High.
      Normal = Medium,
      Base = High
   }
}
