using System;

namespace libmpv.CommandLineArgs
{
    /// <summary>
    /// Inherited = false is ignored by the parser's inherit: true lookup on properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class OptionAttribute : Attribute
    {
        /// <summary>
        /// Set option short name.
        /// </summary>
        public string? ShortName { get; set; }

        /// <summary>
        /// Set option long name.
        /// </summary>
        public string? LongName { get; set; }

        /// <summary>
        /// Set option default value.
        /// </summary>
        public string? DefaultValue { get; set; }

        /// <summary>
        /// Define long option name.
        /// </summary>
        /// <param name="longName">Long option name.</param>
        public OptionAttribute(string longName) : this(longName, string.Empty) { }

        /// <summary>
        /// Define long and short option names.
        /// </summary>
        /// <param name="longName">Long option name.</param>
        /// <param name="shortName">Short option name.</param>
        public OptionAttribute(string longName, string shortName)
        {
            this.LongName = longName;
            this.ShortName = shortName;
            // An empty default makes the parser skip the property when the option is missing.
            this.DefaultValue = string.Empty;
        }
    }
}
