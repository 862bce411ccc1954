using System;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
   /// <summary>
   /// Object that records audit data when it is saved
   /// </summary>
   public interface IAuditableTable
   {
      /// <summary>
      /// Records audit rows inside the caller's transaction so they commit or roll back with the
      /// save.
      /// </summary>
      void SaveAuditData(TransactionContext transaction, AuditTableRules rules);

      void CopyAuditFields(IAuditableTable destination);

      /// <summary>
      /// The overload with auditUID lets related saves share one audit identifier.
      /// </summary>
      void SaveAuditData(TransactionContext transaction, AuditTableRules rules, string auditUID);
   }
}
