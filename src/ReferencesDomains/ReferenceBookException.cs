/*
 * Exception type for failures while working with references, with the usual set of constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Исключение при работе со справочниками
    /// </summary>
    [Serializable]
    public class ReferenceBookException : Exception
    {
        public ReferenceBookException()
        {
        }

        public ReferenceBookException(string message) : base(message)
        {
        }

        public ReferenceBookException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization needs this constructor, because the class is marked Serializable.
        /// </summary>
        protected ReferenceBookException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
