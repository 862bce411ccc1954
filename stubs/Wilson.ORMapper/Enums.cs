// Stand-in for Wilson ORMapper (not served by any registry): the enumerations its callers name.
// Written from the callers' uses; values that callers compare by number keep those numbers
// ((Provider)5 is a SQL Server kind and (Provider)6 an Oracle kind in the agent's checks).
namespace Wilson.ORMapper
{
    /// <summary>Database kind. Several names stand for the same kind, as the callers spell it.</summary>
    public enum Provider
    {
        MsSql = 0, MSSql = 0, MSSQL = 0, SqlServer = 0, SQLServer = 0, MSSqlServer = 0,
        Access = 1, MsAccess = 1, ACCESS = 1, Jet = 1, JET = 1,
        Oracle = 2, ORACLE = 2,
        OleDb = 3,
        Odbc = 4, ODBC = 4,
        SqlServerNoND = 5,
        OracleNoND = 6,
        MySql = 7,
        SQLite = 8, sqlite = 8,
        SqlOracle = 9,
        SQLServerCE = 10, MSSqlServerCE = 10,
        MicrosoftORAOLEDB = 11,
        ODBC_MSSQL = 12,
        ODBC_ORACLE = 13,
        MaxConcurrency = 14,
        SQLMaxConcurrency = 15
    }

    /// <summary>How an entity's key gets its value.</summary>
    public enum KeyType
    {
        /// <summary>No key: the entity can be read but not updated or deleted by key.</summary>
        None,
        /// <summary>The database assigns the key on insert (identity / rowid).</summary>
        Auto,
        /// <summary>The program sets the key.</summary>
        User,
        /// <summary>The program sets the key by hand.</summary>
        Manual,
        /// <summary>The database fills the key when the object leaves it empty.</summary>
        Database,
        /// <summary>The mapper makes the key (a new Guid) when it is empty.</summary>
        System
    }

    /// <summary>Which mapped fields are written.</summary>
    public enum PersistType
    {
        /// <summary>Read and written (the default of a mapped field).</summary>
        Persist,
        /// <summary>Read only.</summary>
        ReadOnly,
        /// <summary>Read and written, as Persist.</summary>
        AllExceptReadOnly
    }

    /// <summary>State an object is tracked with.</summary>
    public enum InitialState
    {
        Inserted,
        Updated,
        Unchanged,
        Deleted
    }

    /// <summary>What a command sent to the database is for (given to IInterceptCommand).</summary>
    public enum CommandInfo
    {
        Query,
        Select,
        SelectExpression,
        ParameterizedWhereClause,
        Insert,
        Update,
        Delete,
        Execute,
        DataSet,
        Scalar,
        Commit,
        Rollback
    }

    /// <summary>How a changed field is written on update.</summary>
    public enum ConcurrencyType
    {
        /// <summary>The field is written with the object's value.</summary>
        Client,
        /// <summary>A numeric field is written as its stored value plus the object's change, so
        /// concurrent changes add up on the server.</summary>
        Server
    }

    /// <summary>ADO.NET type given to string parameters.</summary>
    public enum StringParameterType
    {
        NVarChar,
        VarChar
    }

    /// <summary>Record kinds of linked files that the data layer names through the mapper.</summary>
    public enum LinkedTableType
    {
        // Bins are 11, as the kiosk download (LINKEDFILES TABLETYPE = 11 joined on STATION.CRIBBIN)
        // and the mobile link scan read them.
        STATION = 11
    }
}
