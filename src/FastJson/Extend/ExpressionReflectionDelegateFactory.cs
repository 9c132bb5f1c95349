/*
 * Creates instances of a type through a no-argument delegate. It builds that delegate by compiling
 * a LINQ expression that calls the parameterless constructor, then caches it in DelegateStore
 * under the type's full name so later requests skip compilation. Abstract types, and types whose
 * expression fails to build or compile, get a delegate that calls Activator.CreateInstance
 * instead.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace libmpv.FastJson.Extend
{
    internal class ExpressionReflectionDelegateFactory : ReflectionDelegateFactory
    {

        /// <summary>
        /// 类型缓存
        /// </summary>
        public override object CreateDefaultConstructor(Type type)
        {

            string tName = type.FullName;

            // Each call invokes the delegate, so every request returns a fresh object.
            if (DelegateStore.Store.TryGetValue(tName, out Func<object> result))
            {
                return result.Invoke();
            }
            else
            {
                if (type.IsAbstract)
                {
                    result = () => Activator.CreateInstance(type);
                    DelegateStore.Store[tName] = result;
                    return result.Invoke();
                }
                try
                {
                    Expression body = Expression.New(type);
                    // Value types are boxed to object here; reference types pass through unchanged
                    // because object is assignable from them.
                    body = EnsureCastExpression(body, type, typeof(object));
                    result = (Func<object>)Expression.Lambda(typeof(Func<object>), body, new ParameterExpression[0]).Compile();
                    DelegateStore.Store[tName] = result;
                    return result.Invoke();
                }
                catch
                {
                    // Reached, for example, when the type has no parameterless constructor and
                    // Expression.New throws.
                    result = () => Activator.CreateInstance(type);
                    DelegateStore.Store[tName] = result;
                    return result.Invoke();
                }
            }
        }
        private Expression EnsureCastExpression(Expression expression, Type expressionType, Type targetType)
        {
            if (expressionType == targetType ||
                (expressionType.IsValueType == false && targetType.IsAssignableFrom(expressionType)))
                return expression;

            // A null expression maps to the target's default value; anything else is unboxed.
            if (targetType.IsValueType)
                return Expression.Condition(Expression.Equal(expression, Expression.Constant(null)),
                    Expression.Default(targetType), Expression.Unbox(expression, targetType));

            return Expression.Convert(expression, targetType);
        }
    }
}
