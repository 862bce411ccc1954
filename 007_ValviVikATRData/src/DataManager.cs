using System;
using System.Data.SqlClient;
using System.Configuration;
using Wilson.ORMapper;
using System.IO;
using System.Reflection;

namespace ValviVik.ATR.Data
{
    /// <summary>
    /// Singleton used to manage and configure the connection to the database.
    /// The configuration information is read from the application's configuration file,
    /// and the mapping file is read from an embedded resource.
    /// </summary>
    public sealed class DataManager
    {
        /// <summary>
        /// Name of the manifest resource looked up relative to DataManager's namespace. The file
        /// must be built as an embedded resource in this assembly.
        /// </summary>
        private const string MAPPING_FILE = "Mapping.config";
        /// <summary>
        /// Key under connectionStrings in the application configuration file.
        /// </summary>
        private const string CONNECTION_NAME = "ValviVik.ATR.Data.DataManager";

        #region Private Members

        /// <summary>
        /// Volatile together with the inner null re-check keeps the double-checked lazy
        /// initialisation safe. Each value has its own lock, so building one does not block the
        /// others.
        /// </summary>
        private static volatile string _connectionString;
        private static volatile ObjectSpace _objectSpace;
        private static object _objectLock = new object();
        private static object _connectionLock = new object();
        private static object _catalogLock = new object();
        private static volatile string _initialCatalog; //the database

        #endregion

        #region Constructors

        /// <summary>
        /// Private for singleton
        /// </summary>
        private DataManager()
        {
        }

        /// <summary>
        /// Registers this assembly's mapping under the ATR key before the kiosk reads any local
        /// entity: RetrieveBase's own registration runs only once a member of RetrieveBase is
        /// touched, which a static query inherited from the mapper base (LocalSettings.GetAll)
        /// is not.
        /// </summary>
        static DataManager()
        {
            Csla.WORMapper.Cfg.RegisterMappingAssembly("ATR", typeof(DataManager).Assembly);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the connection string.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                // After the first success no lock is taken. A failed lookup throws and leaves the
                // field null, so the next access retries.
                if (_connectionString == null)
                {
                    lock (_connectionLock)
                    {
                        if (_connectionString == null)
                        {
                            _connectionString = GetDefaultConnectionString();
                        }
                    }
                }

                return _connectionString;
            }
        }


        /// <summary>
        /// Returns the ObjectSpace. The ObjectSpace is the class used by the O/R Mapper to perform work with the 
        /// database.
        /// </summary>
        public static ObjectSpace ObjectSpace
        {
            get
            {
                if (_objectSpace == null)
                {
                    lock (_objectLock)
                    {
                        if (_objectSpace == null)
                        {
                            // The first access reads configuration and the embedded mapping. A
                            // failure throws here on every access until it succeeds.
                            _objectSpace = GetDefaultInstance();
                        }
                    }
                }
                return _objectSpace;
            }
        }

        /// <summary>
        /// Returns the name of the database
        /// </summary>
        public static string InitialCatalog
        {
            get
            {
                if (_initialCatalog == null)
                {
                    lock (_catalogLock)
                    {
                        if (_initialCatalog == null)
                        {
                            _initialCatalog = GetInitialCatalog();
                        }
                    }
                }

                return _initialCatalog;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the initial catalog (database name) from the connection string
        /// </summary>
        /// <returns></returns>
        private static string GetInitialCatalog()
        {
            // Builds from the shared ConnectionString, so a missing configuration entry surfaces
            // here as the same exception. InitialCatalog returns an empty string when the
            // connection string names no database.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString);
            return builder.InitialCatalog;
        }

        private static ObjectSpace GetDefaultInstance()
        {
            using (Stream mappingStream = Assembly.GetAssembly(typeof(DataManager)).GetManifestResourceStream(typeof(DataManager), MAPPING_FILE))
            {
                // GetManifestResourceStream returns null rather than throwing when the resource is
                // absent, so the missing case is turned into a descriptive error here.
                if (mappingStream == null)
                {
                    throw new Exception(string.Format("Could not find the mapping file '{0}' as an Embedded Resource.  Please set the Build Action to Embedded Resource for file '{0}'.", MAPPING_FILE));
                }

                // The stream is disposed when the using block ends, so ObjectSpace must finish
                // reading the mapping inside its constructor.
                return new ObjectSpace(mappingStream, ConnectionString, Provider.MsSql, 20, 5);
            }
        }

        private static string GetDefaultConnectionString()
        {
            ConnectionStringSettings connectionSettings = ConfigurationManager.ConnectionStrings[CONNECTION_NAME];

            // A missing entry yields null from the indexer, not an exception, so it is checked
            // explicitly here.
            if (connectionSettings == null)
            {
                throw new Exception(string.Format("Could not find the connection string '{0}' in the configuration file.  Please add an entry to connectionStrings section named '{0}'.", CONNECTION_NAME));
            }

            return connectionSettings.ConnectionString;
        }

        #endregion
    }
}
