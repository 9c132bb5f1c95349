/*
 * Marker attribute for properties, allowed once per property, carrying no data.
 */
using System;

namespace libmpv.Network.Http
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class AttachedFileAttribute : Attribute
    {
        public AttachedFileAttribute()
        {
        }
    }
}
