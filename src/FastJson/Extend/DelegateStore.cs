/*
 * Shared cache of object-creation delegates keyed by string, backed by a concurrent dictionary for
 * use across threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace libmpv.FastJson.Extend
{
    internal static class DelegateStore
    {

        public static IDictionary<string, Func<object>> Store = new ConcurrentDictionary<string, Func<object>>();

    }
}
