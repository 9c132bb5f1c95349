using System;

namespace libmpv.FastJson
{
    internal interface IJsonWriter : IDisposable
    {
        void Write(object value);
    }
}
