using System.Collections.Generic;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
   /// <summary>
   /// ORMapper Editable Root List Interface
   /// </summary>
   public interface IEditableRootList<T> : IList<T> where T : WORMapperBusinessBase<T>
   {

      /// <summary>
      /// Editable Root List Item
      /// </summary>
      T SaveItem(T item);

      /// <summary>
      /// Editable Root List Item
      /// </summary>
      T SaveItem( int index );
   }
}
