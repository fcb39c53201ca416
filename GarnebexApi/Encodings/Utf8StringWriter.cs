using System.IO;
using System.Text;

namespace Garnebex.Courier.Common.GarnebexApi.Encodings
{
    /// <summary>
    /// A <see cref="StringWriter"/> that reports UTF-8, so an XML declaration written through it says utf-8.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// Writes into <paramref name="sb"/>.
        /// </summary>
        public Utf8StringWriter(StringBuilder sb)
            : base(sb)
        {
        }

        /// <summary>
        /// UTF-8.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
