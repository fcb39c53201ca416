/*
 * Exception type for a child device count going over its limit; each of its four constructors only
 * passes its arguments on to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Исключение, возникающее при превышении максимального количества дочерних устройств.
    /// </summary>
    [Serializable]
    public class MaxChildCountExceedException : Exception
    {
        #region ' Конструторы '

        public MaxChildCountExceedException()
        {
        }

        public MaxChildCountExceedException(string message)
            : base(message)
        {
        }

        public MaxChildCountExceedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor that rebuilds the exception from SerializationInfo when a
        /// [Serializable] instance is deserialized.
        /// </summary>
        protected MaxChildCountExceedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
