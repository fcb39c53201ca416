using System;

namespace Garnebex.Courier.Common.GarnebexApi.XML
{
    /// <summary>
    /// An XML document does not match its XSD schema.
    /// </summary>
    public class ValidateXMLException : Exception
    {
        /// <summary>
        /// Creates the exception with the validation errors as its message.
        /// </summary>
        public ValidateXMLException(string message)
            : base(message)
        {
        }
    }
}
