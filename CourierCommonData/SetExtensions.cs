using System;
using System.Collections.Generic;
using System.Linq;

namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// A to-one link kept as a set of at most one element.
    /// </summary>
    public static class SetExtensions
    {
        /// <summary>
        /// The single element, or null when the set is empty and <paramref name="required" /> is false.
        /// </summary>
        /// <exception cref="InvalidOperationException">Empty and required, or more than one element.</exception>
        public static T GetSingle<T>(this ISet<T> set, bool required) where T : class
        {
            if (required && set.Count == 0)
            {
                throw new InvalidOperationException(string.Format("The one-element set of {0} is empty.", typeof(T).Name));
            }

            return set.SingleOrDefault();
        }

        /// <summary>
        /// Makes the set hold only <paramref name="value" /> (nothing when null); left untouched when it already does.
        /// </summary>
        public static void SetSingle<T>(this ISet<T> set, T value) where T : class
        {
            if (value == null ? set.Count == 0 : set.Count == 1 && set.Contains(value))
            {
                return;
            }

            set.Clear();
            if (value != null)
            {
                set.Add(value);
            }
        }

        /// <summary>
        /// Empties the set.
        /// </summary>
        public static void ClearSingle<T>(this ISet<T> set)
        {
            set.Clear();
        }
    }
}
