using System;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Schema
{
    /// <summary>
    /// What a SchemaChange does (DCM_ methods, one bit each) and how (DCF_ flags, above DCF_FLAGMASK's
    /// low edge); SchemaChange.Operation strips the flags.
    /// </summary>
    [Flags]
    public enum ChangeType
    {
        DCM_ADDFIELD = 0x1,
        DCM_ADDVIEW = 0x2,
        DCM_EXECFILE = 0x4,
        DCM_ADDACCESS = 0x8,
        DCM_ADDREPORTSECTION = 0x10,
        DCM_ADDSTATUS = 0x20,
        DCM_ADDSYSTEMVALUE = 0x40,
        DCM_EXECSQL = 0x80,
        DCM_REMOVEACCESS = 0x100,
        DCM_RENAMEACCESS = 0x200,
        DCM_EXECFUNCTION = 0x400,
        DCM_ENABLEAUDIT = 0x800,
        DCM_CHGFIELDSIZE = 0x1000,
        DCM_REMOVEINDEXES = 0x2000,
        DCM_CUSTOM = 0x4000,
        DCM_ADDTRANSTYPE = 0x8000,
        DCM_SETFIELDTYPENULL = 0x10000,

        DCF_RESET = 0x100000,
        DCF_DEFAULTVALUE = 0x200000,
        DCF_COMPATIBILITYCHANGE = 0x400000,
        DCF_INITVALUE = 0x800000,
        DCF_INDEXFIELD = 0x1000000,
        DCF_GRANTALLACCESS = 0x2000000,
        DCF_COPYFGRPACCESS = 0x4000000,
        DCF_FLAGMASK = 0x7F00000,
    }

    /// <summary>
    /// Column types a SchemaChange adds (the DAO names the revision list uses).
    /// </summary>
    public enum DataTypeEnum
    {
        dbNone = 0,
        dbBoolean = 1,
        dbByte = 2,
        dbInteger = 3,
        dbLong = 4,
        dbDouble = 7,
        dbDate = 8,
        dbText = 10,
        dbDecimal = 20,
        dbVarBinary = 17,
    }

    public delegate void SchemaChangeExecute(SchemaChangeProxy proxy, TransactionContext context);

    public enum SchemaUpgradeStatus
    {
        cancelled = 0,
        automatic = 1,
    }

    public interface IUpgradeDatabaseSchema
    {
        SchemaUpgradeStatus UpgradeDatabase(SchemaChangeMgr mgr);
    }
}
