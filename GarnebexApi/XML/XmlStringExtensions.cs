/*
 * Strips characters that XML 1.0 forbids, in two passes: a scan over UTF-16 units drops raw
 * forbidden characters, then, only when "&#" occurs, a regular expression drops numeric character
 * references to forbidden code points. The scan copies nothing until the first forbidden unit, so
 * a clean string comes back as the same instance.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Garnebex.Courier.Common.GarnebexApi.XML
{
    /// <summary>
    /// XML text helpers.
    /// </summary>
    public static class XmlStringExtensions
    {
        /// <summary>
        /// Removes the characters that XML 1.0 does not allow: control characters other than tab, CR and LF,
        /// lone surrogates, U+FFFE and U+FFFF, and the character references to them (an XmlWriter with
        /// CheckCharacters off writes them so). A string without them is returned as is.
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
                    // A high surrogate counts only when a low surrogate follows; a low surrogate
                    // reached on its own falls to the else branch, where the ranges reject it.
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
                // Skips the low half of a kept pair; a dropped unit has length 1, so the loop just
                // moves on.
                i += length - 1;
            }
            string cleaned = result == null ? s : result.ToString();
            return cleaned.IndexOf("&#", System.StringComparison.Ordinal) < 0 ? cleaned : CharReference.Replace(cleaned, DropForbidden);
        }

        private static readonly Regex CharReference = new Regex("&#(x[0-9A-Fa-f]+|[0-9]+);");

        private static string DropForbidden(Match reference)
        {
            string digits = reference.Groups[1].Value;
            int code;
            bool parsed = digits[0] == 'x'
                ? int.TryParse(digits.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code)
                : int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out code);
            // A number too large for int fails to parse and is dropped as well; a reference
            // written with an upper-case X does not match the pattern and stays.
            bool allowed = parsed && (code == 0x9 || code == 0xA || code == 0xD || (code >= 0x20 && code <= 0xD7FF)
                || (code >= 0xE000 && code <= 0xFFFD) || (code >= 0x10000 && code <= 0x10FFFF));
            return allowed ? reference.Value : string.Empty;
        }
    }
}
