using System;
using Csla;
using Csla.Core;
using Csla.Validation;
using Wilson.ORMapper;
using Csla.Properties;

namespace Csla.WORMapper.Util
{
   /// <summary>
   /// Flags may be combined with bitwise OR; each value is a distinct single bit.
   /// </summary>
   [Flags]
   public enum IntegrityRule
   {
      DRT_REQUIRED = 0x000001,
      DRT_DELETEREF = 0x000002,
      /// <summary>
      /// Written with more digits than its neighbours but still the single bit 0x4.
      /// </summary>
      DRT_DISPLAY = 0x0000004,
      DRT_CLEARREF = 0x000008,
      DRT_IGNOREREF = 0x000010,
      DRT_RECURSE = 0x000020,
      DRT_NULLIFYREF = 0x000040,
      DRT_NOXREF = 0x000080,
      DRT_OFFSETCOLUMN = 0x000100,
      DRT_OFFSETTABLE = 0x000200,
      DRT_CHECKFORSAMERECORD = 0x000400,
      DRT_REFISCHAR = 0x0000800,
      DRT_CASCADEDELETE = 0x0001000,
      DRT_COMPOSITEKEY = 0x0002000,
      DRT_NoImport = 0x0004000,
      DRT_NOINITFOREIGNKEY = 0x0008000,
      DRT_NORULE = 0x010000,
      DRT_RESOLVENAME = 0x0020000
   }
}
