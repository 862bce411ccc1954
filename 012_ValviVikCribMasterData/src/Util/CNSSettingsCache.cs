using System;
using System.Collections.Generic;

using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
/// <summary>
/// Settings cache for the CNS schema. When CNS lives in a separate schema from Base, reads and
/// writes go through DataPortal commands instead of the base cache's direct database access.
/// </summary>
public class CNSSettingsCache : GlobalSettingsCache
{
    private bool _redirect = false;

    internal CNSSettingsCache() :
        base(SchemaCategory.CNS)
    {
        // Decided once at construction, so a change to schema placement after the cache is created
        // is not picked up.
        _redirect = !DatabaseSettingsInitializer.InSameSchema(SchemaCategory.Base, SchemaCategory.CNS);
        if (_redirect)
        {
            // Auto-load is turned off so the base cache does not call GetObjectList, which throws
            // in redirect mode.
            AutoLoad = false; // cannot read directly from CNS database
        }
    }

    protected override IList<GlobalSettings> GetObjectList()
    {
        if(_redirect)
        {
            // There is no remote command for loading the full list, so bulk loading is refused
            // rather than read from the wrong schema.
            throw new NotSupportedException("Cannot auto-load cache when separate CNS schema is being used");
        }
        return base.GetObjectList();
    }

    protected override void OnCreateCache()
    {
        base.OnCreateCache();
    }

    #region Object CRUD

    /// <summary>
    /// Retrieves object from database. This is implementation of abstract in base class.
    /// </summary>
    /// <param name="key">key of object</param>
    /// <returns>cache object</returns>
    protected override GlobalSettings GetObject(string key)
    {
        if(!_redirect)
        {
            return base.GetObject(key);
        }

        // The CNS schema name is passed as the command argument, and the command opens its own CNS
        // transaction context on the DataPortal side.
        return ReadCommand.Execute(SchemaCategory.CNS.ToString(),
                                   key);
    }

    /// <summary>
    /// Writes object to database. This is implementation of abstract in base class.
    /// </summary>
    /// <param name="key">key of object</param>
    /// <param name="obj">cache object</param>
    /// <returns>object returned from write command, may be different than input</returns>
    protected override GlobalSettings WriteObject(string key, GlobalSettings obj)
    {
        if (!_redirect)
        {
            return base.WriteObject(key, obj);
        }

        // The caller must use the returned object, because the write command may hand back a
        // different instance from obj.
        return WriteCommand.Execute(obj,
                                    SchemaCategory.CNS.ToString());
    }

    #endregion

    #region Settings shortcuts

    /// <summary>
    /// Wrapper for setting the string value of a custormizable setting. 
    /// Use this method as an unambigious way to set the string value of a setting for a compiler that may not deciper overloaded methods correctly
    /// </summary>
    /// <param name="section">Section within the DB, ie. 'Email', 'Location_Report', 'Crystal_Dispatch_Report', 'Print', 'Misc', etc. </param>
    /// <param name="key">Key within the section of the DB, ie. 'Use_Email', 'SMTP_Server', 'DPP_Detail', etc.</param>
    /// <param name="value">The value to set in the DB.</param>
    public static void Write(string section, string key, int value)
    {
        CNS.WriteSetting(section, key, value);
    }

    public static void Write(string section, string key, string value)
    {
        CNS.WriteSetting(section, key, value);
    } 

    /// <summary>
    /// Wrapper for setting the boolean value of a custormizable setting.
    /// Use this method as an unambigious way to set the value of a setting for a compiler that may not deciper overloaded methods correctly. 
    /// </summary>
    /// <param name="section">Section within the DB, ie. 'Email', 'Location_Report', 'Crystal_Dispatch_Report', 'Print', 'Misc', etc. </param>
    /// <param name="key">Key within the section of the DB, ie. 'Use_Email', 'SMTP_Server', 'DPP_Detail', etc.</param>
    /// <param name="value">The value to set in the DB.</param>
    public static void Write(string section, string key, bool value)
    {
        // Booleans are stored as integers, with true written as 1 and false as 0, to match the
        // reading rule in the bool Get.
        CNS.WriteSetting(section, key, value ? 1 : 0);
    }


    /// <summary>
    /// Wrapper for getting a string value of a custormizable setting.
    /// Use this method as an unambigious way to get the value of a setting for a compiler that may not deciper overloaded methods correctly. 
    /// If the setting doesn't exist or the value is an empty string, the method is expected to return a default value.
    /// </summary>
    /// <param name="section">Section within the DB, ie. 'Email', 'Location_Report', 'Crystal_Dispatch_Report', 'Print', 'Misc', etc. </param>
    /// <param name="key">Key within the section of the DB, ie. 'Use_Email', 'SMTP_Server', 'DPP_Detail', etc.</param>
    /// <param name="defaultValue">A default string that is used if the required previous two parameters are empty or don't exist in the database. This value is returned in such a case.</param>
    /// <returns></returns>
    public static string Get(string section, string key, string defaultValue)
    {
        return CNS.GetSetting(section, key, defaultValue);
    }

    /// <summary>
    /// Wrapper for getting an int32 value of a custormizable setting.
    /// Use this method as an unambigious way to get the value of a setting for a compiler that may not deciper overloaded methods correctly. 
    /// If the setting doesn't exist or the value is an empty string, the method is expected to return a default value.
    /// </summary>
    /// <param name="section">Section within the DB, ie. 'Email', 'Location_Report', 'Crystal_Dispatch_Report', 'Print', 'Misc', etc. </param>
    /// <param name="key">Key within the section of the DB, ie. 'Use_Email', 'SMTP_Server', 'DPP_Detail', etc.</param>
    /// <param name="defaultValue">A default int that is used if the required previous two parameters are empty or don't exist in the database. This value is returned in such a case.</param>
    /// <returns></returns>
    public static int Get(string section, string key, int defaultValue)
    {
        return CNS.GetSetting(section, key, defaultValue);
    }
    public static bool Get(string section, string key, bool defaultValue)
    {
        // Any nonzero stored integer reads as true, so a stored value of 2 returns true. The
        // default is passed as 1 or 0 under the same rule.
        if (CNS.GetSetting(section, key, defaultValue ? 1 : 0) != 0)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region Class ReadCommand

    [Serializable()]
    private class ReadCommand : CommandWithArg<GlobalSettings, ReadCommand, string>
    {

        /// <summary>
        /// This runs on the DataPortal/"server-side"!! It does not run locally and does not
        /// have access to LocalContext; only GlobalContext.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // The context comes from the CNS schema name rather than from the caller, since this
            // runs on the DataPortal and has no LocalContext.
            TransactionContext context = TransactionContext.GetTransactionContext(SchemaCategory.CNS.ToString());

            _result = context.GetObject<GlobalSettings>(_arg);
        }
    }

    #endregion

    #region Class WriteCommand

    [Serializable()]
    private class WriteCommand : TransactionalCommand<WriteCommand, GlobalSettings>
    {
        /// <summary>
        /// This runs on the DataPortal/"server-side"!! It does not run locally and does not
        /// have access to LocalContext; only GlobalContext.
        /// </summary>
        protected override void Execute(TransactionContext context)
        {
            // The update runs inside the context supplied by TransactionalCommand, which owns the
            // commit or rollback.
            _arg.Update(context);
        }
    }

    #endregion

}
}
