/*
 * Non-generic view of a paged editable root list: fixed query criteria, list-changed event
 * switches, reset, applying an edit to a primary-keyed object, and paging restriction.
 */
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using Csla.Core;


namespace Csla.WORMapper
{
   public interface IPagedEditableRootListBase
   {
      ObjectQueryCriteria FixedCriteria
      {
         get;
         set;
      }

      bool RaiseListChangedEvents { get; set;}
      void Reset();
      IPrimaryKey ApplyEdit(IPrimaryKey obj);
      bool IsPagingRestricted { get; }

      bool SuspendListChangedEvents { get; set; }
   }
}
