using System;
using System.Globalization;

namespace Garnebex.Courier.Common.CourierCommon.Addresses
{
    /// <summary>
    /// Application address in the form "AppType:AppPort:HostName", with AppType and AppPort as
    /// integers, e.g. "0:0:LOCALHOST".
    /// </summary>
    [Serializable]
    public class SocketAddress : IAddress
    {
        private const char Separator = ':';

        /// <summary>
        /// Parses a string written by <see cref="ToString"/>. The host name is everything after
        /// the second separator, so it may itself contain ':'.
        /// </summary>
        /// <exception cref="ArgumentNullException">value is null.</exception>
        /// <exception cref="FormatException">value does not have three parts or a number is wrong.</exception>
        public SocketAddress(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            var parts = value.Split(new[] { Separator }, 3);
            if (parts.Length != 3)
            {
                throw new FormatException(string.Format("Address \"{0}\" is not in the form AppType:AppPort:HostName.", value));
            }
            AppType = (CourierApplicationTypes)int.Parse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture);
            AppPort = int.Parse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture);
            HostName = parts[2];
        }

        /// <summary>
        /// Type of the application at this address.
        /// </summary>
        public CourierApplicationTypes AppType { get; set; }

        /// <summary>
        /// Port of the application.
        /// </summary>
        public int AppPort { get; set; }

        /// <summary>
        /// Host name or IP address.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Writes the address back in the form the constructor parses.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{3}{1}{3}{2}", (int)AppType, AppPort, HostName, Separator);
        }
    }
}
