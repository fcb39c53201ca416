using System.Linq;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Small service helpers.
    /// </summary>
    public static class ServiceFunctions
    {
        /// <summary>
        /// Returns a person's display name "Last First Middle": the non-empty parts, trimmed and joined by single spaces.
        /// </summary>
        public static string GetUserString(string lastName, string firstName, string middleName)
        {
            return string.Join(" ", new[] { lastName, firstName, middleName }
                .Where(part => !string.IsNullOrWhiteSpace(part))
                .Select(part => part.Trim()));
        }
    }
}
