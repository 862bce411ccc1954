/*
 * Removes from a collection each item the Decide callback selects, using two passes over the data.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// 
    /// This leverages predicate to check for the remove condition
    /// 
    /// </summary>
    public static class SafeRemoveItems<T>
    {
        public delegate Boolean Decide(T item);

        public static void Execute(
            ICollection<T> collection,
            Decide decide)
        {
            List<T> removeItems = new List<T>();

            // This pass only gathers matches; removing inside this loop would change the
            // collection while it is being enumerated, which List<T> rejects with an exception.
            foreach (T item in collection)
                if (decide(item))
                    removeItems.Add(item);

            foreach (T item in removeItems)
                collection.Remove(item);

            removeItems.Clear();
        }
    }
}
