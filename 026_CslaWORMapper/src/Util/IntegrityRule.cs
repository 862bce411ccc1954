using System;

namespace Csla.WORMapper.Util
{
   /// <summary>
   /// Flags may be combined with bitwise OR; each DRT_ value is a distinct single bit, and the
   /// named values below stand for the DRT_ bit of the behaviour they name.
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
      DRT_RESOLVENAME = 0x0020000,

      // The names the data layer's rules use, each one the DRT_ behaviour it asks for.
      // Referencing rows block the delete:
      Restrict = DRT_REQUIRED,
      RESTRICT = DRT_REQUIRED,
      DeleteRestrict = DRT_REQUIRED,
      RestrictDelete = DRT_REQUIRED,
      BlockOnDelete = DRT_REQUIRED,
      CannotDelete = DRT_REQUIRED,
      PreventRemoveIfRelated = DRT_REQUIRED,
      PreventIfNonNull = DRT_REQUIRED,
      Prevent = DRT_REQUIRED,
      Deny = DRT_REQUIRED,
      NotAllowed = DRT_REQUIRED,
      Reject = DRT_REQUIRED,
      StopMsg = DRT_REQUIRED,
      PersistorRestrict = DRT_REQUIRED,
      DeleteNoAction = DRT_REQUIRED,
      Enforce = DRT_REQUIRED,
      EnforceRelationship = DRT_REQUIRED,
      RI = DRT_REQUIRED,
      // Referencing rows are deleted with the row:
      Cascade = DRT_CASCADEDELETE,
      CASCADE = DRT_CASCADEDELETE,
      Delete = DRT_CASCADEDELETE,
      DeleteCascade = DRT_CASCADEDELETE,
      CascadeDelete = DRT_CASCADEDELETE,
      SQLDeleteCascade = DRT_CASCADEDELETE,
      RemoveCascade = DRT_CASCADEDELETE,
      CASCADEQUERY = DRT_CASCADEDELETE,
      CascadeUnrestrictedAccess = DRT_CASCADEDELETE,
      DELETECHILD = DRT_CASCADEDELETE,
      DELETECHILDEX = DRT_CASCADEDELETE,
      DeleteMissingKey = DRT_CASCADEDELETE,
      DeleteIfNoKeysRemain = DRT_CASCADEDELETE,
      DeleteUnassigned = DRT_CASCADEDELETE,
      DeleteParent = DRT_CASCADEDELETE,
      DeleteAfterPrimaryReplaced = DRT_CASCADEDELETE,
      // The referencing column is set to NULL:
      SetNull = DRT_NULLIFYREF,
      SetToNull = DRT_NULLIFYREF,
      Set = DRT_NULLIFYREF,
      Null = DRT_NULLIFYREF,
      ChangeForeignKeyToNull = DRT_NULLIFYREF,
      ClearFKOnDelete = DRT_NULLIFYREF,
      Clear = DRT_NULLIFYREF,
      CLEARCHILDFIELD = DRT_NULLIFYREF,
      ForceClear = DRT_NULLIFYREF,
      Neutralize = DRT_NULLIFYREF,
      Disassociate = DRT_NULLIFYREF,
      Unlink = DRT_NULLIFYREF,
      PersistorNull = DRT_NULLIFYREF,
      MissingKeyToDefault = DRT_NULLIFYREF,
      // Referencing rows are left alone on delete:
      Ignore = DRT_IGNOREREF,
      DuplicateKeyIgnore = DRT_IGNOREREF,
      RelatedRightOnly = DRT_IGNOREREF,
      // No foreign-key existence rule on the referencing type:
      NoCheck = DRT_NORULE,
      FilteredKey = DRT_NORULE,
      UserDefined = DRT_NORULE,
      // The referencing column holds the key as text:
      StringKey = DRT_REFISCHAR,
      AnsiStringReplaceFilter = DRT_REFISCHAR,
      // A plain reference: renamed with the key, checked on save, nothing more.
      Reference = 0,
      AggregateReference = 0,
      SQLUpdateCascade = 0,
      RenameCascade = 0,
      UpdateParent = 0,
      Propagate = 0,
      Move = 0,
      Reassign = 0,
      ReassignRelated = 0,
      ReassignBeforeDelete = 0,
      Persist = 0,
      Balance = 0,
      PrimaryKeyExists = 0,
      BlockOnUpdateOfForeignKeyField = 0,
      ParentEntryDependsOnChildClass = 0
   }
}
