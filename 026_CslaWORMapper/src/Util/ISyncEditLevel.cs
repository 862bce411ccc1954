/*
 * Declares edit-level syncing for an undoable child, and exposes transactional children, the CSLA
 * field manager and managed property info.
 */
using Csla.Core;
using Csla.Core.FieldManager;
using System.Collections.Generic;

namespace Csla.WORMapper.Util
{
   public interface ISyncEditLevel
   {
      void SyncEditLevel(IUndoableObject child);

      List<ISimpleTransaction> ActiveChildList { get; }
      FieldDataManager FieldManager { get; }
      Dictionary<string, IPropertyInfo> ManagedPropertyTable { get;}
   }
}
