// Stand-in for Wilson ORMapper (not served by any registry): the interfaces entities and hosts
// implement. Written from the callers' implementations.
using System;
using System.Data;

namespace Wilson.ORMapper
{
    /// <summary>Gets and sets an entity's mapped members by member name (e.g. "_itemNo").</summary>
    public interface IObjectHelper
    {
        object this[string memberName] { get; set; }
    }

    /// <summary>Told about the life of a persisted entity.</summary>
    public interface IObjectNotification
    {
        void OnCreated(Transaction transaction);
        void OnCreating(Transaction transaction);
        void OnDeleted(Transaction transaction);
        void OnDeleting(Transaction transaction);
        void OnMaterialized(IDataRecord dataRecord);
        void OnPersistError(Transaction transaction, Exception exception);
        void OnUpdated(Transaction transaction);
        void OnUpdating(Transaction transaction);
    }

    /// <summary>Gives the key an ObjectSet finds the entity by.</summary>
    public interface IObjectSetKey
    {
        object GetObjectKey();
    }

    /// <summary>Sees every command before it runs.</summary>
    public interface IInterceptCommand
    {
        void InterceptCommand(Guid transactionId, Type entityType, CommandInfo commandInfo, IDbCommand dbCommand);
    }

    /// <summary>Thrown when a write finds no row to change (the row was changed or removed meanwhile).</summary>
    [Serializable]
    public class PersistenceException : Exception
    {
        public PersistenceException(string message) : base(message) { }
        public PersistenceException(string message, Exception inner) : base(message, inner) { }
        protected PersistenceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
