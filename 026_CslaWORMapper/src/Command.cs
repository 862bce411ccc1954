using System;
using Csla;
using Csla.Core;

namespace Csla.WORMapper
{
	/// <summary>
	/// This is a command object base class which provides a convenient
	/// mechanism for executing arbitrary methods on the server (database)
	/// from the client.
	/// </summary>
	/// <typeparam name="T">
	/// Type of result value expected from the
	/// Execute method.
	/// </typeparam>
	/// <typeparam name="V">
	/// Type of command object that derives from this class.
	/// </typeparam>
	/// 
    [Serializable]
    public class Command<T, V> : CommandBase where V : Command<T, V>
    {
        protected T _result;

        protected string _databaseKey;

        protected Command() : this("Base") { }

        protected Command(string databaseKey)
        {
            _databaseKey = databaseKey;
        }

        /// <summary>
        /// Runs the command against the "Base" database key.
        /// </summary>
        public static T Execute()
        {
            return Execute("Base");
        }

        public static T Execute(string databaseKey)
        {
            // V needs a public parameterless constructor. Otherwise Activator throws at run time.
            var cmd = Activator.CreateInstance<V>();
            cmd._databaseKey = databaseKey;

            // The result comes back from the copy returned by the data portal, not from the local
            // cmd.
            return DataPortal.Execute(cmd)._result;
        }

        /// <summary>
        /// Derived classes must override this and set _result.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            throw new NotImplementedException("Method DataPortal_Execute() must be implemented in derived class");
        }
    }
}
