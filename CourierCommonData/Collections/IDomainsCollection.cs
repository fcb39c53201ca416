using System.Collections.Generic;

namespace Garnebex.Courier.Common.CourierCommonData.Collections
{
    /// <summary>
    /// A read-only view of a domain object's collection.
    /// </summary>
    public interface IDomainsCollection<out T> : IEnumerable<T>
    {
    }
}
