/*
 * Lets handlers supply an object of type T, and the two-type form also carries a read-only
 * parameter of type A for them to use. Assigning RequestedObject marks Handled, so a default value
 * with Handled false means no handler answered.
 */
using System;

namespace ValviVik.CribMaster.UI 
{
    public class GetObjectEventArgs<T> : EventArgs 
    {
        private T _object;
     
        public GetObjectEventArgs()
        {
            _object = default(T);
            Handled = false;
        }

        public bool Handled { get; protected set; }

        public T RequestedObject 
        {
          get { return _object; }
          set { _object = value; 
                Handled = true; }
        }
    }

    public class GetObjectEventArgs<T, A> : EventArgs
    {
        private T _object;

        public GetObjectEventArgs(A parm)
        {
            Parameter = parm;
            _object = default(T);
            Handled = false;
        }

        public bool Handled { get; protected set; }
        public A Parameter { get; protected set; }

        public T RequestedObject
        {
            get { return _object; }
            set
            {
                _object = value;
                Handled = true;
            }
        }
    }
}
