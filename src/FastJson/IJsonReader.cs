using System;

namespace libmpv.FastJson
{
    internal interface IJsonReader : IDisposable
    {
        /// <summary>
        /// Reads JSON text into an object of the given type.
        /// </summary>
        object Read(string input, Type type);
    }
}
