using global::NHibernate.Proxy;

namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// Unwrapping of NHibernate lazy proxies.
    /// </summary>
    public static class DomainObjectExtensions
    {
        /// <summary>
        /// Returns the real object behind a lazy proxy (initializing it); any other object as is.
        /// </summary>
        public static object ExtractFromProxy(this IDomainObject obj)
        {
            return Unproxy(obj);
        }

        /// <summary>
        /// Returns the real object behind a lazy proxy, typed as the argument.
        /// May throw NHibernate.ObjectNotFoundException when the row is missing.
        /// </summary>
        public static T ExtractProxyExplicit<T>(this T obj) where T : class
        {
            return (T) Unproxy(obj);
        }

        private static object Unproxy(object obj)
        {
            var proxy = obj as INHibernateProxy;
            return proxy == null ? obj : proxy.HibernateLazyInitializer.GetImplementation();
        }
    }
}
