/*
 * Turns a command-line argument array into an object of type T: ArgsToDictionary collects
 * name/value pairs plus a media target under the key "f", then Parse fills each public writable
 * property marked with OptionAttribute, converting text through the base class's TypeConverters
 * table. Instance creates the parser on first use and stores it in BaseInstance for later calls.
 */
using libmpv.Extensions;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace libmpv.CommandLineArgs
{
    public class CommandLineParser : CommandLineParserBase
    {
        public static CommandLineParserBase Instance
        {
            get
            {
                var cmd = BaseInstance;
                if (cmd is not null)
                    return cmd;

                cmd = new CommandLineParser();
                BaseInstance = cmd;
                return cmd;
            }
        }
        #region Overrides

        public override async Task<T> ParseAsync<T>(string[] args)
            => await Task.Run<T>(() => Parse<T>(args)).ConfigureAwait(false);

        /// <summary>
        /// Lookup order is short name, then long name, then the attribute's DefaultValue. An empty
        /// value or a property type with no converter yields null, leaving the property at whatever
        /// new T() gave it.
        /// </summary>
        public override T Parse<T>(string[] args)
        {
            var dic = ArgsToDictionary(args);

            var obj = new T();
            foreach (var prop in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var attrib = Attribute.GetCustomAttribute(prop, typeof(OptionAttribute), true) as OptionAttribute;
                if (attrib is null || !prop.CanWrite)
                    continue;

                //parsing short name first
                if (!dic.TryGetValue(attrib.ShortName, out var val))
                    if (!dic.TryGetValue(attrib.LongName, out val))
                        val = attrib.DefaultValue;

                var itemValue = ParseValueToObject(prop.PropertyType, val);
                if (itemValue is not null)
                    prop.SetValue(obj, itemValue, null);
            }
            return obj;
        }

        #endregion Overrides
        #region Implementations

        private Collections.SafeDictionary<string, string> ArgsToDictionary(string[] args)
        {
            var dic = new Collections.SafeDictionary<string, string>(args.Length);

            var length = args.Length;
            if (length == 0)
                return dic;

            // A single argument is taken as the media target under "f" without the file or URL
            // check applied below.
            if (length < 2)
            {
                var val = args[0].TrimFast();
                if (!val.IsEmpty())
                    dic["f"] = val;
                return dic;
            }

            for (var i = 0; i < length; i++)
            {
                var arg = args[i].TrimFast();
                if (arg.IsEmpty())
                    continue;

                // A dash-prefixed argument always consumes the next one as its value, even if that
                // also starts with a dash; one in last position is skipped. Example:
                // ["--volume","50"] stores volume = "50".
                if (arg[0] == '-')
                {
                    if (i + 1 >= length) continue;
                    var name = arg.TrimFast('-', ' ');
                    var val = args[i += 1].TrimFast();
                    // A lone "-" or "--" has no name and is not stored, so it can't match an option
                    // whose short name is empty.
                    if (!name.IsEmpty())
                        dic[name] = val;
                    continue;
                }

                if (!arg.IsHttp() && !arg.StartsWithQuick("ytdl://") && !File.Exists(arg))
                    continue;

                if (!dic.ContainsKey("f"))
                    dic["f"] = arg;
            }

            return dic;
        }

        private object? ParseValueToObject(Type type, string value)
        {
            if (value.IsEmpty())
                return null;

            if (!TypeConverters.TryGetValue(type, out var func))
                return null;

            return func(value);
        }

        #endregion Implementations
    }
}
