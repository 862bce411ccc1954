using System;
using System.Collections.Generic;
using System.Configuration;

namespace LPRManagement
{
    /// <summary>
    /// Stores and answers the per-reader settings (LPRManagement.Properties.Settings) and the
    /// service settings of a host (GeneralOptions), keyed by reader id or host name.
    /// </summary>
    public interface IProvideReaderSettings
    {
        object GetSettingValue(string readerId, Type propertyType, string propertyName, string defaultValue);

        void SetSettingsForIp(string readerId, SettingsPropertyValueCollection collection);
    }

    /// <summary>
    /// Lists the readers the service runs (GeneralOptions.ReaderIps).
    /// </summary>
    public interface IProvideServiceSettings
    {
        IEnumerable<string> GetReaderIds();
    }
}
