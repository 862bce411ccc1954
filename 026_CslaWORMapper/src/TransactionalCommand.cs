/*
 * Base class for CSLA commands that run an overridable body inside a TransactionContext on the
 * data portal, typed by the derived command T and up to three arguments. Static Execute creates a
 * T with Activator.CreateInstance, stores the arguments and database key, and passes the command
 * to DataPortal.Execute. DataPortal_Execute then calls TransactionContext.ExecuteInTransaction
 * with Execute(context) and AutoBeginTrans. Overloads without a database key use "Base".
 */
using System;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
    [Serializable]
    public class TransactionalCommand<T, V> : CommandBase, Util.IExecuteInTransaction, ICloneable
        where T : TransactionalCommand<T, V>
    {
        protected V _arg = default(V);
        protected string _databaseKey;

        protected TransactionalCommand() : this("Base")
        { }

        private bool _autoBeginTrans = true;

        protected TransactionalCommand(string databaseKey)
        {
            _databaseKey = databaseKey;
        }

        public static V Execute(V arg)
        {
            return Execute(arg, "Base");
        }

        public virtual bool AutoBeginTrans
        {
            get { return _autoBeginTrans; }
            set { _autoBeginTrans = value; }
        }

        public V Argument
        {
            get { return _arg; }
            protected set { _arg = value; }
        }

        public static V Execute(V arg, string databaseKey)
        {
            // The result is read from the command DataPortal.Execute returns, so whatever
            // Execute(context) leaves in _arg becomes the caller's result.
            return ((TransactionalCommand<T, V>)DataPortal.Execute(CreateCommand(arg, databaseKey)))._arg;
        }

        public static T CreateCommand(V arg)
        {
            return CreateCommand(arg, "Base");
        }

        public static T CreateCommand(V arg, string databaseKey)
        {
            // T needs a parameterless constructor that Activator.CreateInstance<T> can call. The
            // key set here replaces the "Base" assigned by the default constructor.
            T cmd = Activator.CreateInstance<T>();
            cmd._arg = arg;
            cmd._databaseKey = databaseKey;

            return cmd;
        }

        protected override void DataPortal_Execute()
        {
            // Execute(context) is passed as the callback, together with this command's
            // AutoBeginTrans setting.
            TransactionContext.ExecuteInTransaction(_databaseKey, Execute,AutoBeginTrans);
        }

        protected virtual void Execute(TransactionContext context)
        {
            // Derived commands must override this method; the base body only throws.
            throw new NotImplementedException("Method Execute() must be implemented in derived class");
        }
      
        void Util.IExecuteInTransaction.Execute(TransactionContext context)
        {
            Execute(context);
        }

        object ICloneable.Clone()
        {
            return GetClone();
        }

        #region Clone

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        protected virtual object GetClone()
        {
            // The clone is produced through Csla.Core.ObjectCloner.
            return Csla.Core.ObjectCloner.Clone(this);
        }

        #endregion
    }

    [Serializable]
    public class TransactionalCommand<T, V, V2> : TransactionalCommand<T, V>
        where T : TransactionalCommand<T, V, V2>
    {
        protected V2 _arg2 = default(V2);

        public V2 Argument2
        {
            get { return _arg2; }
            protected set { _arg2 = value; }
        }

        public static T Execute(V arg, V2 arg2)
        {
            // Unlike the single-argument form, these overloads return the whole executed command,
            // so derived classes expose results through its members.
            return Execute(arg, arg2,"Base");
        }

        public static T Execute(V arg, V2 arg2, string databaseKey)
        {
            T result = CreateCommand(arg, databaseKey);
            result._arg2 = arg2;

            return DataPortal.Execute(result);
        }

        public static T CreateCommand(V arg, V2 arg2, string databaseKey)
        {
            T cmd = Activator.CreateInstance<T>();
            cmd._arg = arg;
            cmd._arg2 = arg2;
            cmd._databaseKey = databaseKey;

            return cmd;
        }
    }

    [Serializable]
    public class TransactionalCommand<T, V, V2, V3> : TransactionalCommand<T, V, V2>
        where T : TransactionalCommand<T, V, V2, V3>
    {
        protected V3 _arg3 = default(V3);

        public V3 Argument3
        {
            get { return _arg3; }
            protected set { _arg3 = value; }
        }

        public static T Execute(V arg, V2 arg2, V3 arg3)
        {
            return Execute(arg, arg2, arg3,"Base");
        }

        public static T Execute(V arg, V2 arg2, V3 arg3, string databaseKey)
        {
            return DataPortal.Execute(CreateCommand(arg, arg2, arg3, databaseKey));
        }

        public static T CreateCommand(V arg, V2 arg2, V3 arg3, string databaseKey)
        {
            // Builds the command with the two-argument factory, then adds the third argument.
            T cmd = TransactionalCommand<T, V, V2>.CreateCommand(arg, arg2, databaseKey);
            cmd._arg3 = arg3;

            return cmd;
        }
    }
}
