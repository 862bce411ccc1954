using System;
using Csla.Core;
using Csla.Validation;
using Wilson.ORMapper;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
   /// <summary>
   /// ORMapper interface to identify a ORMapper object as a child
   /// </summary>
   public interface IChild
   {
      /// <summary>
      /// Retrieve a Parent object
      /// </summary>
      /// <returns>Parent Object as an IChild</returns>
      object GetParent();
      /// <summary>
      /// Determine if this object is a child of another object
      /// </summary>
      bool IsChild { get; }
   }
}
