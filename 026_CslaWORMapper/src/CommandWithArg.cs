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
    /// <typeparam name="A">
    /// Type of a single argument value that
    /// will be taken by the Execute method.
    /// </typeparam>
    /// 
    [Serializable]
    public abstract class CommandWithArg<T, V, A> : CommandBase where V : CommandWithArg<T, V, A>
    {
        /// <summary>
        /// Single argument, set through the constructor or CreateCommand before the command is
        /// executed.
        /// </summary>
        protected A _arg;
        
        protected T _result;

        protected string _databaseKey;

        protected CommandWithArg()
        {
            _databaseKey = "Base";
        }

        protected CommandWithArg(A arg) : this("Base", arg) { }

        protected CommandWithArg(string databaseKey, A arg)
        {
            _arg = arg;
            _databaseKey = databaseKey;
        }

        public static T Execute(A arg)
        {
            return Execute("Base", arg);
        }

        public static T Execute(string databaseKey, A arg)
        {
            return DataPortal.Execute(CreateCommand(databaseKey, arg))._result;
        }

        /// <summary>
        /// V needs a public parameterless constructor for Activator. The key and argument are set
        /// on fields after construction, not through a constructor.
        /// </summary>
        protected static V CreateCommand(string databaseKey, A arg)
        {
            var cmd = Activator.CreateInstance<V>();
            cmd._databaseKey = databaseKey;
            cmd._arg = arg;
            return cmd;
        }

        protected override void DataPortal_Execute()
        {
            throw new NotImplementedException("Method DataPortal_Execute() must be implemented in derived class");
        }
    }


    /// <summary>
    /// This is a command object base class which provides a convenient
    /// mechanism for executing arbitrary methods on the server (database)
    /// from the client.
    /// </summary>
    /// <typeparam name="T">
    /// Type of result value expected from the Execute method.
    /// </typeparam>
    /// <typeparam name="V">
    /// Type of command object that derives from this class.
    /// </typeparam>
    /// <typeparam name="A">
    /// Type of first argument value
    /// for the Execute method.
    /// </typeparam>
    /// <typeparam name="A2">
    /// Type of second argument value
    /// for the Execute method.
    /// </typeparam>
    /// 
    [Serializable]
    public abstract class CommandWithArg<T, V, A, A2> : CommandWithArg<T, V, A>
        where V : CommandWithArg<T, V, A, A2>
    {
        protected A2 _arg2;

        public A2 Argument2
        {
            get { return _arg2; }
            protected set { _arg2 = value; }
        }

        /// <summary>
        /// Note the argument order: here the database key comes last, while in the base class
        /// Execute(string, A) it comes first.
        /// </summary>
        public static T Execute(A arg, A2 arg2)
        {
            return Execute(arg, arg2, "Base");
        }

        public static T Execute(A arg, A2 arg2, string databaseKey)
        {
            V cmd = CreateCommand(databaseKey, arg);
            // The second argument is set after CreateCommand, which sets only the first argument
            // and the database key.
            cmd._arg2 = arg2;
            return DataPortal.Execute(cmd)._result;
        }

        protected CommandWithArg() : base() { }
    }

    /// <summary>
    /// This is a command object base class which provides a convenient
    /// mechanism for executing arbitrary methods on the server (database)
    /// from the client.
    /// </summary>
    /// <typeparam name="T">
    /// Type of result value expected from the Execute method.
    /// </typeparam>
    /// <typeparam name="V">
    /// Type of command object that derives from this class.
    /// </typeparam>
    /// <typeparam name="A">
    /// Type of first argument value
    /// for the Execute method.
    /// </typeparam>
    /// <typeparam name="A2">
    /// Type of second argument value
    /// for the Execute method.
    /// </typeparam>
    /// <typeparam name="A3">
    /// Type of third argument value
    /// for method.
    /// </typeparam>
    /// 
    [Serializable]
    public abstract class CommandWithArg<T, V, A, A2, A3> : CommandWithArg<T, V, A, A2>
        where V : CommandWithArg<T, V, A, A2, A3>
    {
        protected A3 _arg3;

        public A3 Argument3
        {
            get { return _arg3; }
            protected set { _arg3 = value; }
        }

        public static T Execute(A arg, A2 arg2, A3 arg3)
        {
            return Execute(arg, arg2, arg3, "Base");
        }

        public static T Execute(A arg, A2 arg2, A3 arg3, string databaseKey)
        {
            V cmd = CreateCommand(databaseKey, arg);
            cmd._arg2 = arg2;
            cmd._arg3 = arg3;
            return DataPortal.Execute(cmd)._result;
        }

        protected CommandWithArg() : base() { }
    }
}
