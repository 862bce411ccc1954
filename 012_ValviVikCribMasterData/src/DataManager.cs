using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Holds the connection string and lazily creates the Wilson ObjectSpace for it.
	/// </summary>
	public sealed class DataManager
	{
        /// <summary>
        /// The mapping is read as an embedded resource scoped to this class's namespace, so the
        /// file must be built as Embedded Resource in the same folder as this class.
        /// </summary>
        private const string MAPPING_FILE = "mapping.config";
        /// <summary>
        /// Name looked up in the connectionStrings section when no connection string has been set
        /// explicitly.
        /// </summary>
        private const string CONNECTION_NAME = "ValviVik.CribMaster.Data.DataManager";

		/// <summary>
		/// Volatile so the double-checked reads outside the locks see a fully published value from
		/// another thread.
		/// </summary>
		volatile private string _connectionString;
		volatile private ObjectSpace _objectSpace;
		volatile private string _initialCatalog;
        /// <summary>
        /// Not consulted when the ObjectSpace is built; GetDefaultInstance works out its own
        /// provider from the connection string.
        /// </summary>
        private Provider _provider;
        public Provider ConnectionProvider
        {
            get { return _provider; }
            set { _provider = value; }
        }

		/// <summary>
		/// Three separate locks; the ConnectionString setter takes _connectionLock and then
		/// _objectLock, so any code needing both must take them in that order.
		/// </summary>
		private object _objectLock = new object();
		private object _connectionLock = new object();
		private object _catalogLock = new object();

		/// <summary>
		/// DataManager constructor
		/// </summary>
		public DataManager()
		{
		}

		/// <summary>
		/// The getter gets the current connectionstring instance or a new one if needed
		/// The setter sets the connectionstring, and discard the current objectspace
		/// </summary>
		public string ConnectionString
		{
			get 
			{
				
				// Double-Checked Locking Pattern
				if (_connectionString == null)
				{
					lock (_connectionLock)
					{
						if (_connectionString == null)
						{
							// Only reached when nothing has been set, so an explicit assignment
							// always wins over the configuration file.
							_connectionString = GetDefaultConnectionString();
						}
					}
				}
				
				return _connectionString;
			}
			set
			{
				// Assigning the same string keeps the existing ObjectSpace alive instead of
				// rebuilding it.
				if (value != _connectionString)
				{
					lock(_connectionLock)
					{
						_connectionString = value;
						_initialCatalog = null;
						// The ObjectSpace was built for the old connection string, so it is
						// disposed and cleared; the next ObjectSpace read rebuilds it for the new
						// one.
						lock(_objectLock)
						{
							if (_objectSpace != null)
							{
								_objectSpace.Dispose();
							}
							_objectSpace = null;
						}
					}
				}
			}
		}


		/// <summary>
		/// The getter gets the current objectspace instance or a new one if needed
		/// </summary>
		public ObjectSpace ObjectSpace
		{
			get
			{
				// Double-Checked Locking Pattern
				if (this._objectSpace == null)
				{
					lock (this._connectionLock)
					lock (this._objectLock)
					{
						if (this._objectSpace == null)
						{
							// Building the ObjectSpace may read ConnectionString; _connectionLock
							// is taken first here, in the same order as the setter.
							this._objectSpace = GetDefaultInstance();
						}
					}
				}
				
				return _objectSpace;
			}
		}

        /// <summary>
        /// A readonly property to return the InitialCatalog (database) attribute from the Connection String
        /// </summary>
		public string InitialCatalog
		{
			get
			{
				// Cached until ConnectionString is changed, which clears it so the catalog of the
				// new connection string is read.
				if (_initialCatalog == null)
				{
					lock(_catalogLock)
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

        #region Helpers
        /// <summary>
        /// A private method called by the "public readonly" InitialCatalog property
        /// </summary>
        private string GetInitialCatalog()
        {
            // Parses with SQL Server rules; a connection string with keywords that
            // SqlConnectionStringBuilder rejects throws here.
            SqlConnectionStringBuilder sqlConnectionString = new SqlConnectionStringBuilder(this.ConnectionString);
            return sqlConnectionString.InitialCatalog;
        }

        private ObjectSpace GetDefaultInstance()
        {
            using (Stream mapping = Assembly.GetAssembly(typeof(DataManager)).GetManifestResourceStream(typeof(DataManager), MAPPING_FILE))
            {
                if (mapping == null)
                {
                    throw new Exception(string.Format("Could not find the mapping file '{0}' as an Embedded Resource.  Please set the Build Action to Embedded Resource for file '{0}'.", MAPPING_FILE));
                }
                else
                {
                    // Provided the ORMapper not to autodetect the appropriate data provider, the user has to dynamically provide the information via the ConnectionString
                    Provider connectionProvider = Provider.MSSQL;
                    // Reads the property so a connection string still to be loaded from
                    // configuration is examined as well.
                    if (this.ConnectionString != null)
                    {
                        DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                        builder.ConnectionString = this.ConnectionString;
                        // if a provider attribute is part of the connection string then the programmer has specified which ORMapper provider
                        // should be used, otherwise the connection string is examined to see if its obviously an MSSQL or JET ConnectionString
                        // and the ORMapper will use its default fall through to MSSQL
                        if (builder.ContainsKey("provider"))
                        {
                            string providerString = builder["provider"] as string;
                            // Matching is case-insensitive and by substring, e.g.
                            // "Microsoft.Jet.OLEDB.4.0" contains "JET" and selects JET.
                            providerString = providerString.ToUpperInvariant();
                            if (providerString.Contains("JET"))
                            {
                                connectionProvider = Provider.JET;
                            }
                            else if (providerString.Contains("MSSQL"))
                            {
                                connectionProvider = Provider.MSSQL;
                            }
                            else
                            {
                                // Any provider value naming neither JET nor MSSQL falls back to
                                // ODBC.
                                connectionProvider = Provider.ODBC;
                            }
                        }
                        else if (!builder.ContainsKey("initial catalog") && builder.ContainsKey("data source"))
                        {
                            // a Jet connection string always has "data source" but will not have "initial catalog"
                            connectionProvider = Provider.JET;
                        }
                    }

                    // The trailing 20 and 5 are passed to the ObjectSpace constructor as given.
                    return new ObjectSpace(mapping, this.ConnectionString, connectionProvider, 20, 5);
                }
            }
        }

        private static string GetDefaultConnectionString()
        {
            // Throws rather than returning null, so ConnectionString never lazily resolves to
            // null.
            ConnectionStringSettings connectString = ConfigurationManager.ConnectionStrings[CONNECTION_NAME];
            if (connectString == null)
            {
                throw new Exception(string.Format("Could not find the connection string '{0}' in the configuration file.  Please add an entry to connectionStrings section named '{0}'.", CONNECTION_NAME));
            }
            else
            {
                return connectString.ConnectionString;
            }
        }
        #endregion
    }
}
