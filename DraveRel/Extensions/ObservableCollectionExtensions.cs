/*
 * Adds each item of a sequence to an observable collection one at a time, so every item raises its
 * own change notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DraveRel.Extensions
{
    public static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> range)
        {
            foreach (var item in range) collection.Add(item);
        }
    }
}
