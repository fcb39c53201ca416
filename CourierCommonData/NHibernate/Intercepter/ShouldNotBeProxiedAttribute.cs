using System;

namespace Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter
{
    /// <summary>
    /// Excludes a class or property from the data-binding proxy.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = false)]
    public sealed class ShouldNotBeProxiedAttribute : Attribute
    {
        /// <summary>
        /// Marks the target, with an optional reason.
        /// </summary>
        public ShouldNotBeProxiedAttribute(string reason = "")
        {
            Reason = reason ?? string.Empty;
        }

        /// <summary>
        /// Why the target is not proxied.
        /// </summary>
        public string Reason { get; private set; }
    }
}
