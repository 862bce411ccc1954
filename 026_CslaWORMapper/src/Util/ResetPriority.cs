using System;
using Wilson.ORMapper;
using Csla.WORMapper.Util;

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
      Critical
   }
}
