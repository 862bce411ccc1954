using System;

namespace Csla.WORMapper
{
   /// <summary>
   /// Object that can be converted to a name/value pair
   /// </summary>
   public interface INameValueBase<K, V>
   {
      /// <summary>
      /// Lets an object appear as a single entry in a name/value list.
      /// </summary>
      NameValueListBase<K, V>.NameValuePair ToNameValuePair();
   }
}
