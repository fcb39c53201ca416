using System.Collections.Generic;
using System.Linq;
using ISession = global::NHibernate.ISession;

namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// Cascades over collections of dependent objects.
    /// </summary>
    public static class DomainSessionExtensions
    {
        /// <summary>
        /// Saves or updates each non-null item.
        /// </summary>
        public static void SaveOrUpdateCollection<T>(this ISession session, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            // A snapshot, because the items' own hooks may change the collection.
            foreach (var item in items.ToList())
            {
                if (item != null)
                {
                    session.SaveOrUpdate(item);
                }
            }
        }

        /// <summary>
        /// Deletes each item. A lazy collection is loaded; the loop runs over a snapshot because
        /// deleting an item may remove it from the collection.
        /// </summary>
        public static void DeleteCollection<T>(this ISession session, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items.ToList())
            {
                if (item != null)
                {
                    session.Delete(item);
                }
            }
        }
    }
}
