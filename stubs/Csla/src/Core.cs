// Stand-in for the CSLA .NET framework (not served by any registry): the core interfaces and
// small helper types of Csla.Core, written from what the suite's parts call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Csla.Core
{
    /// <summary>Marks a business object of the framework.</summary>
    public interface IBusinessObject { }

    /// <summary>Status of an editable object.</summary>
    public interface ITrackStatus
    {
        bool IsValid { get; }
        bool IsSelfValid { get; }
        bool IsDirty { get; }
        bool IsSelfDirty { get; }
        bool IsDeleted { get; }
        bool IsNew { get; }
    }

    /// <summary>An object that holds child objects.</summary>
    public interface IParent
    {
        void RemoveChild(IEditableBusinessObject child);
        void ApplyEditChild(IEditableBusinessObject child);
    }

    /// <summary>n-level undo.</summary>
    public interface IUndoableObject : IBusinessObject
    {
        int EditLevel { get; }
        void CopyState(int parentEditLevel, bool parentBindingEdit);
        void UndoChanges(int parentEditLevel, bool parentBindingEdit);
        void AcceptChanges(int parentEditLevel, bool parentBindingEdit);
    }

    public interface ISupportUndo
    {
        void BeginEdit();
        void CancelEdit();
        void ApplyEdit();
    }

    /// <summary>An editable object that may be the child of another.</summary>
    public interface IEditableBusinessObject : IBusinessObject, ISupportUndo, IUndoableObject, ITrackStatus
    {
        void DeleteChild();
        void SetParent(IParent parent);
    }

    /// <summary>An editable collection that may be the child of another object.</summary>
    public interface IEditableCollection : IBusinessObject, ISupportUndo, IUndoableObject, ITrackStatus
    {
        void RemoveChild(IEditableBusinessObject child);
        void SetParent(IParent parent);
    }

    /// <summary>An object that can be saved through the data portal.</summary>
    public interface ISavable
    {
        object Save();
        void SaveComplete(object newObject);
        event EventHandler<SavedEventArgs> Saved;
    }

    /// <summary>Access to the managed (registered) properties of an object.</summary>
    public interface IManageProperties
    {
        List<IPropertyInfo> GetManagedProperties();
        object ReadProperty(IPropertyInfo propertyInfo);
        void LoadProperty(IPropertyInfo propertyInfo, object newValue);
    }

    /// <summary>Describes a registered property.</summary>
    public interface IPropertyInfo
    {
        string Name { get; }
        string FriendlyName { get; }
        Type Type { get; }
        object DefaultValue { get; }
        int Index { get; set; }
        FieldManager.IFieldData NewFieldData(string name);
    }

    /// <summary>Arguments of the Saved event.</summary>
    public class SavedEventArgs : EventArgs
    {
        public SavedEventArgs(object newObject) { NewObject = newObject; }
        public SavedEventArgs(object newObject, Exception error, object userState)
        { NewObject = newObject; Error = error; UserState = userState; }
        public object NewObject { get; private set; }
        public Exception Error { get; private set; }
        public object UserState { get; private set; }
    }

    /// <summary>Arguments of the ChildChanged event.</summary>
    public class ChildChangedEventArgs : EventArgs
    {
        public ChildChangedEventArgs(object childObject, PropertyChangedEventArgs propertyArgs, ListChangedEventArgs listArgs)
        { ChildObject = childObject; PropertyChangedArgs = propertyArgs; ListChangedArgs = listArgs; }
        public object ChildObject { get; private set; }
        public PropertyChangedEventArgs PropertyChangedArgs { get; private set; }
        public ListChangedEventArgs ListChangedArgs { get; private set; }
    }

    /// <summary>Deep copy of a serializable object graph.</summary>
    public static class ObjectCloner
    {
        public static object Clone(object obj)
        {
            using (var buffer = new MemoryStream())
            {
                var formatter = Csla.Serialization.SerializationFormatterFactory.GetFormatter();
                formatter.Serialize(buffer, obj);
                buffer.Position = 0;
                return formatter.Deserialize(buffer);
            }
        }
    }
}

namespace Csla.Serialization
{
    /// <summary>Gives the formatter used to copy and transfer objects.</summary>
    public static class SerializationFormatterFactory
    {
        public static System.Runtime.Serialization.IFormatter GetFormatter()
        {
            return new BinaryFormatter();
        }
    }
}
