using libmpv.Collections;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xunit;

namespace libmpv.Tests
{
    public class CollectionsTests
    {
        [Fact]
        public void BulkChangesRaiseOneResetEach()
        {
            var collection = new ObservableCollectionEx<int>(new List<int> { 3, 1, 2 });
            var events = new List<NotifyCollectionChangedAction>();
            collection.CollectionChanged += (s, e) => events.Add(e.Action);

            collection.AddRange(new[] { 5, 4 });
            Assert.Equal(new[] { 3, 1, 2, 5, 4 }, collection);
            collection.Sort();
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, collection);
            collection.RemoveAll(i => i % 2 == 0);
            Assert.Equal(new[] { 1, 3, 5 }, collection);
            // Nothing matches, so nothing is raised.
            collection.RemoveAll(i => i > 10);
            collection.ReplaceRange(new[] { 9, 8 });
            Assert.Equal(new[] { 9, 8 }, collection);

            Assert.Equal(4, events.Count);
            Assert.All(events, action => Assert.Equal(NotifyCollectionChangedAction.Reset, action));
        }

        [Fact]
        public void OutOfRangeIndexesAndNullArgumentsFollowTheirRules()
        {
            var collection = new ObservableCollectionEx<string>(new List<string> { "a" });
            var raised = 0;
            collection.CollectionChanged += (s, e) => raised++;

            collection[5] = "x";
            collection.ReplaceAt(-1, "x");
            Assert.Equal(new[] { "a" }, collection);
            Assert.Equal(0, raised);

            Assert.Throws<ArgumentOutOfRangeException>(() => collection.RemoveIndex(1));
            Assert.Throws<ArgumentNullException>(() => collection.RemoveItem(null));
            Assert.Throws<ArgumentNullException>(() => collection.RemoveAll(null));
        }
    }
}
