/*
 * Declares one operation that applies an entity filter from a query string and an untyped
 * IEnumerable of values.
 */
using System.Collections;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface ITemporaryTableFilterDao
    {
        void SetEntityFilter(string setQuery, IEnumerable values);
    }
}
