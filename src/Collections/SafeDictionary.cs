using System.Collections.Generic;

namespace libmpv.Collections
{
    /// <summary>
    /// A Dictionary whose lookups don't throw: a missing key reads as default, and a null key is
    /// simply not found.
    /// </summary>
    public class SafeDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SafeDictionary(int capacity) : base(capacity) { }

        public new TValue this[TKey key]
        {
            get => TryGetValue(key, out var value) ? value : default!;
            set => base[key] = value;
        }

        public new bool TryGetValue(TKey key, out TValue value)
        {
            if (key is null)
            {
                value = default!;
                return false;
            }
            return base.TryGetValue(key, out value);
        }

        public new bool ContainsKey(TKey key) => key is not null && base.ContainsKey(key);
    }
}
