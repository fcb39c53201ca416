using System;
using System.Runtime.Serialization;

namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Thrown when a token's password is missing or cannot be used.
    /// </summary>
    [Serializable]
    public class TokenPasswordException : Exception
    {
        /// <summary>
        /// Creates the exception with the given message.
        /// </summary>
        public TokenPasswordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Restores the exception from serialized data.
        /// </summary>
        protected TokenPasswordException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
