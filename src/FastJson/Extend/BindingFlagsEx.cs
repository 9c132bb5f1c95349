/*
 * Shared binding flags selecting public instance members, with FlattenHierarchy also set.
 */
using System.Reflection;

namespace libmpv.FastJson.Extend
{
    internal static class BindingFlagsEx
    {
        internal static readonly BindingFlags PublicInstance = BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
    }
}
