using System;

namespace Garnebex.Courier.Common.GarnebexApi.Strings
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Cuts <paramref name="s"/> to at most <paramref name="maxLength"/> characters, back to the last word break.
        /// A string that fits is returned as is; with no break in reach the cut is made at <paramref name="maxLength"/>.
        /// </summary>
        public static string TruncateAtWord(this string s, int maxLength)
        {
            if (maxLength < 0)
                throw new ArgumentOutOfRangeException("maxLength");
            if (s == null || s.Length <= maxLength)
                return s;

            // A break at index maxLength still leaves whole words in the first maxLength characters.
            for (int i = maxLength; i > 0; i--)
            {
                if (char.IsWhiteSpace(s[i]))
                {
                    var cut = s.Substring(0, i).TrimEnd();
                    if (cut.Length > 0)
                        return cut;
                    break;
                }
            }

            // Hard cut; a surrogate pair is not split.
            int length = maxLength;
            if (length > 0 && char.IsHighSurrogate(s[length - 1]))
                length--;
            return s.Substring(0, length);
        }
    }
}
