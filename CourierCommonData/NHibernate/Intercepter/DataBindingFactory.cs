using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter
{
    /// <summary>
    /// Creates domain objects for data binding.
    /// </summary>
    public static class DataBindingFactory
    {
        /// <summary>
        /// Creates a T through the constructor matching <paramref name="ctorArgs" /> (non-public allowed).
        /// The object is built directly: every type created here is marked <see cref="ShouldNotBeProxiedAttribute" />.
        /// </summary>
        public static T Create<T>(params object[] ctorArgs) where T : class
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            try
            {
                return (T) Activator.CreateInstance(typeof(T), flags, null, ctorArgs ?? new object[0], null);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                // The constructor's own exception, not the reflection wrapper.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
