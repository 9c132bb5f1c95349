/*
 * Holds shared, preallocated event arguments for Count, indexer and Reset notifications, so the
 * collection can raise them repeatedly without allocating new arguments each time.
 */
using System.Collections.Specialized;
using System.ComponentModel;

namespace libmpv.Collections
{
    internal static class EventArgsCache
    {
        internal static readonly PropertyChangedEventArgs CountPropertyChanged = new PropertyChangedEventArgs("Count");
        internal static readonly PropertyChangedEventArgs IndexerPropertyChanged = new PropertyChangedEventArgs("Item[]");

        internal static readonly NotifyCollectionChangedEventArgs ResetCollectionChanged =
            new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
    }
}
