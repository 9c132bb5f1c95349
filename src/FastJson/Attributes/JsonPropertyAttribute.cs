using System;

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
    }
}
