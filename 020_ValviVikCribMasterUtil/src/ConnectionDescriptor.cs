using System;
using System.Configuration;
using System.Data.Common;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// One named database connection of the configuration file, taken apart into the fields the data
    /// source dialog edits (server, database, user, password, integrated security) and put back
    /// together as a connection string. For a remote data portal (WCF, web service, remoting) the
    /// DatabaseName holds the portal's address.
    /// </summary>
    public class ConnectionDescriptor
    {
        public enum DescriptorTypeEnum
        {
            Empty,
            SqlServer,
            Oracle,
            WCF,
            WebService,
            Remoting,
            Access,
            /// <summary>
            /// Any other ADO.NET provider named in the settings; its connection string is kept as
            /// given.
            /// </summary>
            Other,
            /// <summary>
            /// A database the application reads but does not own; its referential integrity is not
            /// enforced.
            /// </summary>
            ttExternalConnection
        }

        private static readonly string[] TypeNames =
            { "(none)", "SQL Server", "Oracle", "WCF Service", "Web Service", ".NET Remoting", "Access", "Other", "External Connection" };

        private static readonly string[] ProviderNames =
            { "", "System.Data.SqlClient", "System.Data.OracleClient", "", "", "", "System.Data.OleDb", "", "" };

        private static readonly string[] ProxyNames =
            { "", "", "", "Csla.DataPortalClient.WcfProxy, Csla", "Csla.DataPortalClient.WebServicesProxy, Csla",
              "Csla.DataPortalClient.RemotingProxy, Csla", "", "", "" };

        private DbConnectionStringBuilder _builder = new DbConnectionStringBuilder();
        private string _providerName = string.Empty;
        private string _databaseName = string.Empty;
        // The connection string as read from the settings, given back until a field is changed.
        private string _original;

        public DescriptorTypeEnum DescriptorType { get; set; }

        public string ConnectionName { get; set; }

        public string DsnName { get; set; }

        /// <summary>
        /// When set, used as the connection string in place of the one built from the fields.
        /// </summary>
        public string CustomConnectionString { get; set; }

        public string DescriptorTypeName
        {
            get { return TypeNames[(int)DescriptorType]; }
            set
            {
                int i = Array.IndexOf(TypeNames, value);
                DescriptorType = i < 0 ? DescriptorTypeEnum.Empty : (DescriptorTypeEnum)i;
            }
        }

        public bool IsRemoteDataPortal
        {
            get
            {
                return DescriptorType == DescriptorTypeEnum.WCF || DescriptorType == DescriptorTypeEnum.WebService ||
                       DescriptorType == DescriptorTypeEnum.Remoting;
            }
        }

        private string Get(string key)
        {
            object value;
            return _builder.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
        }

        private void Set(string key, string value)
        {
            _original = null;
            if (string.IsNullOrEmpty(value))
                _builder.Remove(key);
            else
                _builder[key] = value;
        }

        public string ServerName
        {
            get { return DescriptorType == DescriptorTypeEnum.Access ? string.Empty : Get("Data Source"); }
            set
            {
                if (DescriptorType != DescriptorTypeEnum.Access)
                    Set("Data Source", value);
            }
        }

        /// <summary>
        /// The catalog for SQL Server, the database file for Access, the address for a remote data
        /// portal.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                if (IsRemoteDataPortal)
                    return _databaseName;
                return DescriptorType == DescriptorTypeEnum.Access ? Get("Data Source") : Get("Initial Catalog");
            }
            set
            {
                if (IsRemoteDataPortal)
                    _databaseName = value;
                else if (DescriptorType == DescriptorTypeEnum.Access)
                    Set("Data Source", value);
                else
                    Set("Initial Catalog", value);
            }
        }

        public string UserName
        {
            get { return Get("User ID"); }
            set { Set("User ID", value); }
        }

        public string Password
        {
            get { return Get("Password"); }
            set { Set("Password", value); }
        }

        public bool UseIntegratedSecurity
        {
            get
            {
                string value = Get("Integrated Security");
                return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ||
                       string.Equals(value, "SSPI", StringComparison.OrdinalIgnoreCase) ||
                       string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase);
            }
            set { Set("Integrated Security", value ? "True" : null); }
        }

        public string GeneratedConnectionString
        {
            get
            {
                if (!string.IsNullOrEmpty(CustomConnectionString))
                    return CustomConnectionString;
                if (_original != null)
                    return _original;
                if (DescriptorType == DescriptorTypeEnum.Access && !_builder.ContainsKey("Provider"))
                    _builder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
                return _builder.ConnectionString;
            }
        }

        public string ConnectionString
        {
            get { return GeneratedConnectionString; }
        }

        /// <summary>
        /// Takes provider and connection string from a configuration entry; null or an empty
        /// connection string gives an Empty descriptor.
        /// </summary>
        public ConnectionStringSettings ConnectionStringSettings
        {
            get
            {
                string provider = DescriptorType == DescriptorTypeEnum.Other ? _providerName : ProviderNames[(int)DescriptorType];
                return new ConnectionStringSettings(ConnectionName, GeneratedConnectionString, provider);
            }
            set
            {
                _builder = new DbConnectionStringBuilder();
                _original = null;
                CustomConnectionString = null;
                if (value == null || string.IsNullOrEmpty(value.ConnectionString))
                {
                    DescriptorType = DescriptorTypeEnum.Empty;
                    _providerName = string.Empty;
                    return;
                }
                ConnectionName = value.Name;
                _providerName = string.IsNullOrEmpty(value.ProviderName) ? ProviderNames[(int)DescriptorTypeEnum.SqlServer] : value.ProviderName;
                int i = Array.IndexOf(ProviderNames, _providerName);
                DescriptorType = i > 0 ? (DescriptorTypeEnum)i : DescriptorTypeEnum.Other;
                _builder.ConnectionString = value.ConnectionString;
                _original = value.ConnectionString;
            }
        }

        public static ConnectionDescriptor CreateFromConnectionStringSettings(ConnectionStringSettings settings)
        {
            ConnectionDescriptor descriptor = new ConnectionDescriptor();
            descriptor.ConnectionStringSettings = settings;
            return descriptor;
        }

        /// <summary>
        /// The invariant ADO.NET provider name for a provider name as the dialog shows it.
        /// </summary>
        public static string GetProviderName(string descriptorTypeName)
        {
            int i = Array.IndexOf(TypeNames, descriptorTypeName);
            return i < 0 ? string.Empty : ProviderNames[i];
        }

        public string GetRemoteDataPortalProxy()
        {
            return ProxyNames[(int)DescriptorType];
        }

        public static DescriptorTypeEnum GetDescriptorTypeFromProxy(string proxy)
        {
            if (string.IsNullOrEmpty(proxy))
                return DescriptorTypeEnum.Empty;
            if (proxy.Contains("WcfProxy"))
                return DescriptorTypeEnum.WCF;
            if (proxy.Contains("WebServicesProxy"))
                return DescriptorTypeEnum.WebService;
            if (proxy.Contains("RemotingProxy"))
                return DescriptorTypeEnum.Remoting;
            return DescriptorTypeEnum.Empty;
        }

        /// <summary>
        /// Writes this connection under ConnectionName, replacing an entry of that name; an Empty
        /// descriptor removes the entry.
        /// </summary>
        public void Save(ConnectionStringSettingsCollection connectionStrings)
        {
            connectionStrings.Remove(ConnectionName);
            if (DescriptorType != DescriptorTypeEnum.Empty)
            {
                connectionStrings.Add(ConnectionStringSettings);
            }
        }

        public static bool IsConfigurationEncrypted(string exePath)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(exePath);
            return config.ConnectionStrings.SectionInformation.IsProtected;
        }

        /// <summary>
        /// Protects or unprotects the connectionStrings section of the program's configuration
        /// file (Windows data protection).
        /// </summary>
        public static void SetConfigEncryption(string exePath, bool encrypt)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(exePath);
            SectionInformation info = config.ConnectionStrings.SectionInformation;
            if (encrypt == info.IsProtected)
                return;
            if (encrypt)
                info.ProtectSection("DataProtectionConfigurationProvider");
            else
                info.UnprotectSection();
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
