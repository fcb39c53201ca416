using System;
using System.Collections.Generic;

namespace Garnebex.Courier.Common.GarnebexApi.Collections
{
    /// <summary>
    /// Sequence helpers.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs <paramref name="action"/> on each element of <paramref name="source"/> in order.
        /// The source is enumerated directly, so the action must not modify it.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (action == null)
                throw new ArgumentNullException("action");
            foreach (var item in source)
                action(item);
        }
    }
}
