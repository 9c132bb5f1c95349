/*
 * Adds bulk and in-place operations to ObservableCollection that write straight to the underlying
 * Items list, bypassing the base insert, remove and set overrides, and then raise notifications by
 * hand. Bulk edits finish with a single Reset, so bound listeners reload once instead of handling
 * one event per item, while single-item edits raise Remove or Replace with the affected index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;

namespace libmpv.Collections
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx() { }
        public ObservableCollectionEx(IEnumerable<T> collection) : base(collection) { }
        public ObservableCollectionEx(List<T> collection) : base(collection) { }

        #region Properties

        /// <summary>
        /// Because it is declared new, code holding this object as ObservableCollection&lt;T&gt; or
        /// IList&lt;T&gt; reaches the base indexer instead. Here an out-of-range set is ignored
        /// without events, while get still throws from the list.
        /// </summary>
        public new T this[int index]
        {
            get => this.Items[index];
            set
            {
                var items = this.Items;
                if (index < 0 || index >= items.Count)
                    return;

                var item = items[index];

                items[index] = value;
                OnCountPropertyChanged();
                OnIndexerPropertyChanged();
                OnCollectionReplace(value!, item!, index);
            }
        }

        #endregion Properties

        #region Implementations

        /// <summary>
        /// Stops early once ct is cancelled; items added up to then stay and are still announced.
        /// Example: adding three items raises one Count change and one Reset, not three Add events.
        /// </summary>
        public void AddRange(IEnumerable<T> collection, CancellationToken ct = default)
        {
            if (collection is null)
                return;

            var items = this.Items;
            using var e = collection.GetEnumerator();
            while (e.MoveNext() && !ct.IsCancellationRequested)
                items.Add(e.Current);

            OnCountPropertyChanged();
            OnCollectionReset();
        }

        /// <summary>
        /// Announced as a Reset, so listeners rebuild rather than receive an Add at index 0.
        /// </summary>
        public void AddFirst(T item)
        {
            var items = this.Items;
            if (items.Count > 0)
                items.Insert(0, item);
            else
                items.Add(item);

            OnCountPropertyChanged();
            OnCollectionReset();
        }

        /// <summary>
        /// Reads the previous value first so the Replace event carries old and new items; an
        /// invalid index is ignored with no events.
        /// </summary>
        public void ReplaceAt(int index, T item)
        {
            var items = this.Items;
            if (index < 0 || index >= items.Count)
                return;

            var value = items[index];

            items[index] = item;
            OnCountPropertyChanged();
            OnIndexerPropertyChanged();
            OnCollectionReplace(item!, value!, index);
        }

        /// <summary>
        /// Leaves exactly one element by routing through ReplaceRange.
        /// </summary>
        public void ReplaceAll(T item)
            => ReplaceRange(new[] { item });

        /// <summary>
        /// Clears before filling, so a cancelled ct leaves only the items copied so far; events are
        /// raised even if contents end up unchanged.
        /// </summary>
        public void ReplaceRange(IEnumerable<T> collection, CancellationToken ct = default)
        {
            var items = this.Items;

            items.Clear();
            using var e = collection.GetEnumerator();
            while (e.MoveNext() && !ct.IsCancellationRequested)
                items.Add(e.Current);

            OnCountPropertyChanged();
            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        /// <summary>
        /// Appends to list without clearing it and raises nothing, since this collection is not
        /// modified.
        /// </summary>
        public void CopyTo(IList<T> list)
        {
            var items = this.Items;
            if (items.Count <= 0)
                return;

            using var e = items.GetEnumerator();
            while (e.MoveNext())
                list.Add(e.Current);
        }

        public void Sort()
        {
            // The cast needs Items to be a List<T>, otherwise InvalidCastException is thrown; no
            // Count change is raised because sorting only reorders.
            var list = (List<T>)this.Items;
            list.Sort();

            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        public void Sort(IComparer<T> comparer)
        {
            var list = (List<T>)this.Items;
            list.Sort(comparer);

            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        public void Sort(Comparison<T> comparison)
        {
            var list = (List<T>)this.Items;
            list.Sort(comparison);

            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        public void Reverse()
        {
            var list = (List<T>)this.Items;
            list.Reverse();

            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift indices still to be visited. anyRemove stays
        /// -1 only when nothing matched, and then no events are raised.
        /// </summary>
        public void RemoveAll(Predicate<T> match)
        {
            if (match is null)
                throw new ArgumentNullException(nameof(match));

            var items = this.Items;
            var anyRemove = -1;

            for (var i = items.Count - 1; i >= 0; i--)
            {
                if (!match(items[i]))
                    continue;

                items.RemoveAt(i);
                ++anyRemove;
            }

            if (anyRemove == -1)
                return;

            OnCountPropertyChanged();
            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        /// <summary>
        /// Removes only the first occurrence found by IndexOf; the null check can only fire for
        /// reference or nullable types.
        /// </summary>
        public bool RemoveItem(T item)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));

            var items = this.Items;
            var index = items.IndexOf(item);
            if (index < 0)
                return false;

            items.RemoveAt(index);
            OnCountPropertyChanged();
            OnIndexerPropertyChanged();
            OnCollectionRemove(item, index);
            return true;
        }

        /// <summary>
        /// Unlike ReplaceAt, an invalid index throws here.
        /// </summary>
        public void RemoveIndex(int index)
        {
            var items = this.Items;
            if (index < 0 || index >= items.Count)
                throw new ArgumentOutOfRangeException(nameof(index));

            var item = items[index];

            items.RemoveAt(index);
            OnCountPropertyChanged();
            OnIndexerPropertyChanged();
            OnCollectionRemove(item!, index);
        }

        public int FindIndex(Predicate<T> match)
        {
            if (match is null)
                throw new ArgumentNullException(nameof(match));

            var items = this.Items;
            for (var i = 0; i < items.Count; i++)
                if (match(items[i]))
                    return i;

            return -1;
        }

        /// <summary>
        /// A stored default value is indistinguishable from no match; FindIndex returns -1 in that
        /// case.
        /// </summary>
        public T? Find(Predicate<T> match)
        {
            if (match is null)
                throw new ArgumentNullException(nameof(match));

            var items = this.Items;
            for (var i = 0; i < items.Count; i++)
                if (match(items[i]))
                    return items[i];

            return default;
        }

        public void ForEach(Action<T> action)
        {
            if (action is null)
                return;

            var items = this.Items;
            for (var i = 0; i < items.Count; i++)
                action(items[i]);
        }

        /// <summary>
        /// Returns a copy, so later changes to this collection do not show in it.
        /// </summary>
        public List<T> ToList()
        {
            var items = this.Items;
            return items.Count > 0
                ? new List<T>(items)
                : new List<T>();
        }

        #endregion Implementations

        #region Notifier Implementations

        private void OnCountPropertyChanged() => OnPropertyChanged(EventArgsCache.CountPropertyChanged);
        private void OnIndexerPropertyChanged() => OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);
        private void OnCollectionReset() => OnCollectionChanged(EventArgsCache.ResetCollectionChanged);
        /// <summary>
        /// Remove and Replace allocate fresh arguments per call because they carry the item and
        /// index, unlike the cached ones above.
        /// </summary>
        private void OnCollectionRemove(object obj, int index) => OnCollectionChanged(new(NotifyCollectionChangedAction.Remove, obj, index));
        private void OnCollectionReplace(object newValue, object oldValue, int index) => OnCollectionChanged(new(NotifyCollectionChangedAction.Replace, newValue, oldValue, index));

        #endregion Notifier Implementations
    }
}
