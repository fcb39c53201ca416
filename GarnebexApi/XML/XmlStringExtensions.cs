using System.Text;

namespace Garnebex.Courier.Common.GarnebexApi.XML
{
    /// <summary>
    /// XML text helpers.
    /// </summary>
    public static class XmlStringExtensions
    {
        /// <summary>
        /// Removes the characters that XML 1.0 does not allow: control characters other than tab, CR and LF,
        /// lone surrogates, U+FFFE and U+FFFF. A string without them is returned as is.
        /// </summary>
        public static string CleanInvalidXmlChars(this string s)
        {
            if (s == null)
                return null;

            StringBuilder result = null;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                int length = 1;
                bool valid;
                if (char.IsHighSurrogate(c))
                {
                    valid = i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]);
                    if (valid)
                        length = 2;
                }
                else
                {
                    valid = c == '\t' || c == '\n' || c == '\r'
                        || (c >= '\u0020' && c <= '\uD7FF')
                        || (c >= '\uE000' && c <= '\uFFFD');
                }

                if (valid)
                {
                    if (result != null)
                        result.Append(s, i, length);
                }
                else if (result == null)
                {
                    result = new StringBuilder(s.Length);
                    result.Append(s, 0, i);
                }
                i += length - 1;
            }
            return result == null ? s : result.ToString();
        }
    }
}
