namespace Csla.WORMapper.Util
{
   /// <summary>
   /// Level at which data changes are audited
   /// </summary>
   public enum DataAuditType
   {
      /// <summary>
      /// Values run from no auditing to per-field auditing.
      /// </summary>
      None,
      TableLevel,
      FieldLevel
   }
}
