using System;

namespace libmpv.FastJson.Extend
{
    internal abstract class ReflectionDelegateFactory
    {
        public abstract object CreateDefaultConstructor(Type type);
    }
}
