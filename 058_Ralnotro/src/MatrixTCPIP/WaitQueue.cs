using System;
using System.Threading;
using System.Collections.Generic;

namespace Ralnotro.MatrixTCPIP
{
    /// <summary>
    /// Implements a thread-safe wait queue.
    /// </summary>
    public class WaitQueue<T> : IDisposable
    {
        /// <summary>
        /// The event stays signaled while the queue holds items and is reset only when Dequeue
        /// takes the last one, so a waiter never blocks on a non-empty queue.
        /// </summary>
        private readonly ManualResetEvent m_pulseEvent;
        /// <summary>
        /// Every access to m_queue and every change to the event happens under this lock, which
        /// keeps the queue contents and the event state consistent with each other.
        /// </summary>
        private readonly object m_syncObject;
        /// <summary>
        /// Set to null by Dispose, and a null value is the disposed marker that CheckDisposed
        /// tests.
        /// </summary>
        private Queue<T> m_queue;

        /// <summary>
        /// Initializes a new instance of the WaitQueue(Of T) class.
        /// </summary>
        public WaitQueue()
        {
            // initialize a wait event instance that 
            // is set to non-signaled by default
            this.m_pulseEvent = new ManualResetEvent(false);
            // initialize the queue 
            this.m_queue = new Queue<T>();
            // store a new synchronization object
            this.m_syncObject = new object();
        }

        /// <summary>
        /// Gets the number of items contained in this wait queue.
        /// </summary>
        public int Count
        {
            get
            {
                lock (this.m_syncObject)
                {
                    this.CheckDisposed();
                    return this.m_queue.Count;
                }
            }
        }

        /// <summary>
        /// Releases all the resources used for this instance.
        /// </summary>
        public void Dispose()
        {
            lock (this.m_syncObject)
            {
                // A second Dispose call finds the queue already null and returns, so the event is
                // never closed twice.
                if (this.m_queue == null)
                    return;
                // The event is set before it is closed so that a thread blocked in WaitForItem
                // wakes up instead of waiting out its full timeout.
                this.m_queue.Clear();
                this.m_queue = null;
                // pulse the event to free the thread 
                // that could be waiting for this event
                this.m_pulseEvent.Set();
                // release the event
                this.m_pulseEvent.Close();
            }
        }

        /// <summary>
        /// Adds a new item to this wait queue and allows any threads 
        /// that are waiting for an item to be added to this 
        /// collection to resume execution. 
        /// </summary>
        public void Enqueue(T value)
        {
            lock (this.m_syncObject)
            {
                this.CheckDisposed();
                this.m_queue.Enqueue(value);
                // pulse the event to free the
                // thread that is waiting for this event
                this.m_pulseEvent.Set();
            }
        }

        /// <summary>
        /// Gets the first element of this wait queue.
        /// </summary>
        public T Dequeue()
        {
            // When the queue is empty this returns default(T) without blocking, so callers cannot
            // tell an empty queue from a stored default value.
            T result = default(T);
            lock (this.m_syncObject)
            {
                this.CheckDisposed();
                // only if there is an element in the queue
                if ((this.m_queue.Count > 0))
                {
                    // store the first element 
                    result = this.m_queue.Peek();
                    // remove it from the collection
                    this.m_queue.Dequeue();
                    // if there are no more items in the collection, reset 
                    // the event. This and the Peek call is needed because 
                    // we don't want to empty the queue when we reset
                    // the event, we only want to reset the event when we
                    // have emptied the queue
                    if ((this.m_queue.Count == 0))
                        this.m_pulseEvent.Reset();
                }
            }
            return result;
        }

        /// <summary>
        /// Waits until there's at least one item in this wait queue.
        /// </summary>
        /// <param name="timeout">
        /// The time, in milliseconds, to wait for a new element added to the queue.
        /// </param>
        public void WaitForItem(int timeout)
        {
            // The count is read under the lock, but the wait happens outside it; blocking while
            // holding the lock would keep Enqueue from ever signaling.
            bool needToWait = false;
            lock (this.m_syncObject)
            {
                this.CheckDisposed();
                // CheckDisposed has just thrown if m_queue is null, so the null test here can only
                // pass.
                needToWait = (this.m_queue != null && this.m_queue.Count == 0 ? true : false);
            }
            // this blocks the caller until there are items to be fetched
            if (needToWait)
                this.m_pulseEvent.WaitOne(timeout, false);
        }
        /// <summary>
        /// Returns all elements remaining in the queue as an array of elements
        /// and removes everything in the queue.
        /// </summary>
        public T[] FlushToArray()
        {
            lock (this.m_syncObject)
            {
                this.CheckDisposed();

                // The event is reset here, so after a flush it is not left signaled on an empty
                // queue and the next WaitForItem blocks until an item arrives.
                var returnArray = this.m_queue.ToArray();
                this.m_queue.Clear();
                this.m_pulseEvent.Reset();

                return returnArray;
            }
        }
        /// <summary>
        /// Checks if the queue is already disposed.
        /// </summary>
        private void CheckDisposed()
        {
            if (this.m_queue == null)
                throw new ObjectDisposedException("Cannot access to disposed object");
        }
    }
}
