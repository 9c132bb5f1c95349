using System;
using System.Reflection;

namespace libmpv.FastJson.Attributes
{
    /// <summary>
    /// The member's name in JSON, where it differs from the property's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class JsonPropertyAttribute : Attribute
    {
        public string Name { get; private set; }

        public JsonPropertyAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// The property's name in JSON: its JsonProperty name, else the property's name.
        /// </summary>
        internal static string NameOf(PropertyInfo property)
            => (GetCustomAttribute(property, typeof(JsonPropertyAttribute), true) as JsonPropertyAttribute)?.Name ?? property.Name;
    }
}
