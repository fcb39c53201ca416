using System;
using System.Collections.Generic;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Joins strings with a delimiter.
    /// </summary>
    public static class DelimiterSeparatedString
    {
        /// <summary>
        /// Joins <paramref name="items"/> with <paramref name="delimiter"/>; empty and null items are kept as empty parts.
        /// </summary>
        public static string GetSeparatedString(this IEnumerable<string> items, string delimiter)
        {
            if (items == null)
                throw new ArgumentNullException("items");
            return string.Join(delimiter ?? string.Empty, items);
        }
    }
}
