/*
 * Holds one named database connection, built by NewDatabaseConfiguration from a
 * ConnectionStringSettings entry, and exposes the connection's server, database, user and
 * generated connection string, with an empty string for each when there is no descriptor. It also
 * serves as an IInterceptCommand hook: when debug logging is on, it writes each ADO.NET command to
 * the log with its transaction id, command kind, text and parameter values. ObjectSpace is a plain
 * settable slot and is not filled from the descriptor here.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;

using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using ValviVik.CribMaster.Util;
using log4net;

namespace Csla.WORMapper
{
	internal class DatabaseConfiguration : IInterceptCommand
	{
        #region used to create logger

        /// <summary>
        /// Simple Singleton pattern.
        /// 
        /// This ensures that the logger is only initialized when it is needed.  
        /// It unfortunately wasn't initializing in Web apps when it was done in 
        /// a static var.
        /// </summary>
        private class SingletonLogger
        {
            /// <summary>
            /// The nested class's type initializer sets this field, so the logger is created when
            /// it is first used through Logger and not along with DatabaseConfiguration's own
            /// statics.
            /// </summary>
            static internal readonly log4net.ILog _logger = log4net.LogManager.GetLogger( typeof( DatabaseConfiguration ) );
        }


        internal static log4net.ILog Logger
        {
            get { return SingletonLogger._logger; }
        }
		#endregion

		private const string MAPPING_FILE	= "mapping.config";

		#region fields

		private ConnectionDescriptor _descriptor;
		private string _key;
		private ObjectSpace _objectSpace;

		#endregion

		#region Public Properties
		public string ConnectionString
		{
			get
			{
				if (_descriptor != null)
					return _descriptor.GeneratedConnectionString;

				return string.Empty;
			}
		}
		
		public string Key
		{
			get { return _key; }
		}
		
		public ObjectSpace ObjectSpace
		{
			get { return _objectSpace; }
			set { _objectSpace = value; }
		}

		public string ServerName
		{
			get
			{
				if (_descriptor != null)
					return _descriptor.ServerName;

				return string.Empty;
			}
		}

		public string DatabaseName
		{
			get
			{
				if (_descriptor != null)
					return _descriptor.DatabaseName;

				return string.Empty;
			}
		}

		public string UserName
		{
			get
			{
				if ( _descriptor != null )
					return _descriptor.UserName;

				return string.Empty;
			}
		}

		public bool IsEmpty
		{
			get
			{
				// A descriptor whose type is Empty counts as empty in the same way as a missing
				// descriptor.
				return (_descriptor == null || _descriptor.DescriptorType == ConnectionDescriptor.DescriptorTypeEnum.Empty);
			}
		}

		#endregion

        /// <summary>
        /// The constructor is private, so instances come only from NewDatabaseConfiguration, which
        /// sets both the key and the descriptor.
        /// </summary>
        private DatabaseConfiguration()
        {
        }

		public static DatabaseConfiguration NewDatabaseConfiguration( ConnectionStringSettings settings )
		{
			DatabaseConfiguration databaseConfiguration = new DatabaseConfiguration();

			// A null settings argument throws NullReferenceException here, before any descriptor
			// is built.
			databaseConfiguration._key = settings.Name;
			databaseConfiguration._descriptor = ConnectionDescriptor.CreateFromConnectionStringSettings( settings );

			return databaseConfiguration;
		}

		#region IInterceptCommand Members
		void IInterceptCommand.InterceptCommand(Guid transactionId, Type entityType, CommandInfo commandInfo, IDbCommand dbCommand)
		{
			// The string is only built when debug logging is enabled, so commands cost nothing
			// extra otherwise.
			if ( Logger.IsDebugEnabled )
			{
				//buffer the string used to log the information.
				System.Text.StringBuilder structLog = new System.Text.StringBuilder();

				#region build the log string for the ADO.NET command object

				structLog.Append( transactionId.ToString() );
				structLog.Append( " - " );
				structLog.Append( commandInfo.ToString() );
				if ( dbCommand != null )
				{
					structLog.Append(": ");
					structLog.Append(dbCommand.CommandText);
					for (int i = 0; i < dbCommand.Parameters.Count; i++)
					{
						// The parameters go on a new, indented line. With two parameters the
						// output reads "guid - kind: text", a line break, then "  @a = 1, @b = 2".
						if (i == 0) {structLog.Append("\r\n  ");}
						// IDataParameterCollection derives from IList, so this cast gives indexed
						// access to the parameters.
						IDbDataParameter idbDataParameter = ( (IList)dbCommand.Parameters )[i] as IDbDataParameter;

						structLog.Append(idbDataParameter.ParameterName);
						structLog.Append(" = ");
						structLog.Append(idbDataParameter.Value);

						if (i < dbCommand.Parameters.Count - 1)
							structLog.Append(", ");
					}

					// Query, Commit and Rollback commands get no "(no parameters)" note when they
					// have no parameters; other kinds do.
					if (dbCommand.Parameters.Count == 0 && commandInfo != CommandInfo.Query && commandInfo != CommandInfo.Commit && commandInfo != CommandInfo.Rollback )
						structLog.Append(" (no parameters)");
				}//end if
				#endregion

				//write the log string into the logger
				Logger.DebugFormat( structLog.ToString() );
				
			}//end if
		}
		#endregion
	}
}
