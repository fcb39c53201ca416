using System.Globalization;

namespace Garnebex.Courier.Common.GarnebexApi.Strings
{
    /// <summary>
    /// Natural string comparison: runs of digits compare by their numeric value, so "Item2" comes before "Item10".
    /// </summary>
    public static class NumericStringsComparer
    {
        /// <summary>
        /// Compares two strings, digit runs by number and other text by <paramref name="culture"/>.
        /// Null comes before every string, including the empty one.
        /// </summary>
        /// <param name="x">First string.</param>
        /// <param name="y">Second string.</param>
        /// <param name="ignoreCase">True to ignore case in the text parts.</param>
        /// <param name="culture">Culture for the text parts; null means the current culture.</param>
        /// <returns>Less than zero, zero or greater than zero, as <paramref name="x"/> sorts before, with or after <paramref name="y"/>.</returns>
        public static int Comare(string x, string y, bool ignoreCase, CultureInfo culture)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;

            var compareInfo = (culture ?? CultureInfo.CurrentCulture).CompareInfo;
            var options = ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None;

            int ix = 0;
            int iy = 0;
            while (ix < x.Length && iy < y.Length)
            {
                bool xDigits = IsDigit(x[ix]);
                bool yDigits = IsDigit(y[iy]);
                int xEnd = RunEnd(x, ix, xDigits);
                int yEnd = RunEnd(y, iy, yDigits);

                int result = xDigits && yDigits
                    ? CompareNumbers(x, ix, xEnd, y, iy, yEnd)
                    : compareInfo.Compare(x, ix, xEnd - ix, y, iy, yEnd - iy, options);
                if (result != 0)
                    return result;

                ix = xEnd;
                iy = yEnd;
            }

            if (ix < x.Length)
                return 1;
            if (iy < y.Length)
                return -1;

            // Equal run by run ("01" and "1"): the whole strings decide.
            return compareInfo.Compare(x, y, options);
        }

        private static bool IsDigit(char c)
        {
            return c >= '0' && c <= '9';
        }

        private static int RunEnd(string s, int start, bool digits)
        {
            int end = start;
            while (end < s.Length && IsDigit(s[end]) == digits)
                end++;
            return end;
        }

        /// Compares two digit runs by value, of any length.
        private static int CompareNumbers(string x, int xStart, int xEnd, string y, int yStart, int yEnd)
        {
            while (xStart < xEnd - 1 && x[xStart] == '0')
                xStart++;
            while (yStart < yEnd - 1 && y[yStart] == '0')
                yStart++;

            int lengthDiff = (xEnd - xStart) - (yEnd - yStart);
            if (lengthDiff != 0)
                return lengthDiff;

            for (; xStart < xEnd; xStart++, yStart++)
            {
                int diff = x[xStart] - y[yStart];
                if (diff != 0)
                    return diff;
            }
            return 0;
        }
    }
}
