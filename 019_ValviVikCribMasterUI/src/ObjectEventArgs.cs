/*
 * Wraps one value of type T, fixed at construction and read-only, for the matching generic handler
 * delegate.
 */
using System;

namespace ValviVik.CribMaster.UI 
{
    public class ObjectEventArgs<T> : EventArgs
    {
        private T _object;

        public ObjectEventArgs(T obj)
        {
            _object = obj;
        }

        public T EventObject
        {
            get { return _object; }
        }
    }

    public delegate void ObjectEventHandler<T>(object sender, ObjectEventArgs<T> e);
}
