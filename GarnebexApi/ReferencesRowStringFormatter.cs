using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Builds the display text of a reference book row from a user format.
    /// </summary>
    /// <remarks>
    /// <para>{n} is a column number, counted from 1: it takes args[n - 1]; the rest of an item is as in
    /// <see cref="string.Format(IFormatProvider, string, object[])"/>.</para>
    /// <para>[...] is an optional part: it is left out whole when every column in it gives empty (or blank) text.
    /// A part without columns is always kept. The brackets are not output.</para>
    /// </remarks>
    public static class ReferencesRowStringFormatter
    {
        private static readonly Regex OptionalPart = new Regex(@"(\[[^\[\]]*\])");
        private static readonly Regex ColumnItem = new Regex(@"(?<!\{)\{(\d+)");

        /// <summary>
        /// Formats <paramref name="args"/> (values in column-number order) by <paramref name="format"/>.
        /// </summary>
        /// <param name="provider">Culture for formattable values.</param>
        /// <param name="format">The format, for example "[{1}][ {2}][ {3}]".</param>
        /// <param name="args">The values; the value of column n is args[n - 1].</param>
        /// <exception cref="FormatException">The format is malformed or names a column outside 1..args.Length.</exception>
        public static string Rformat(IFormatProvider provider, string format, object[] args)
        {
            return string.Concat(OptionalPart.Split(format).Select(segment =>
            {
                if (!OptionalPart.IsMatch(segment))
                    return Format(provider, segment, args);
                var part = segment.Substring(1, segment.Length - 2);
                // Formatted first, so a part that names a column outside 1..args.Length throws as elsewhere.
                var text = Format(provider, part, args);
                var columns = ColumnItem.Matches(part).Cast<Match>().Select(item => int.Parse(item.Groups[1].Value)).ToArray();
                bool empty = columns.Length > 0 && columns.All(column =>
                    string.IsNullOrWhiteSpace(Convert.ToString(args.ElementAtOrDefault(column - 1), provider)));
                return empty ? string.Empty : text;
            }));
        }

        private static string Format(IFormatProvider provider, string format, object[] args)
        {
            // Column numbers count from 1, string.Format's indexes from 0.
            return string.Format(provider,
                ColumnItem.Replace(format, item => "{" + (int.Parse(item.Groups[1].Value) - 1)), args);
        }
    }
}
