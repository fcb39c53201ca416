using System;
using System.Collections;
using System.Collections.Generic;

namespace Garnebex.Courier.Common.CourierCommonData.Collections
{
    /// <summary>
    /// A live read-only wrapper over a collection: nothing is copied, items come in the inner order.
    /// </summary>
    public class DomainsCollection<T> : IDomainsCollection<T>
    {
        private readonly ICollection<T> items;

        /// <summary>
        /// Wraps <paramref name="items" />.
        /// </summary>
        public DomainsCollection(ICollection<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            this.items = items;
        }

        /// <summary>
        /// Enumerates the inner collection.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
