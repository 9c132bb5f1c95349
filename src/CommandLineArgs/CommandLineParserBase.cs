using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace libmpv.CommandLineArgs
{
    /// <summary>
    /// Base of the command-line parsers: the shared instance and the converters from an option's
    /// text to its property type.
    /// </summary>
    public abstract class CommandLineParserBase
    {
        public static CommandLineParserBase? BaseInstance { get; protected set; }

        /// <summary>
        /// A value that doesn't convert gives null, so the property keeps its initial value.
        /// </summary>
        protected static readonly Dictionary<Type, Func<string, object?>> TypeConverters = new Dictionary<Type, Func<string, object?>>
        {
            { typeof(string), s => s },
            { typeof(bool), s => bool.TryParse(s, out var v) ? v : null },
            { typeof(int), s => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : null },
            { typeof(long), s => long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : null },
            { typeof(float), s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : null },
            { typeof(double), s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : null },
        };

        public abstract T Parse<T>(string[] args) where T : new();

        public abstract Task<T> ParseAsync<T>(string[] args) where T : new();
    }
}
