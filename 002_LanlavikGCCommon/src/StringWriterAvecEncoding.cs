using System;
using System.IO;
using System.Text;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// A StringWriter that reports the given encoding (a plain StringWriter always reports UTF-16).
    /// </summary>
    public class StringWriterAvecEncoding : StringWriter
    {
        private readonly Encoding _encoding;

        public StringWriterAvecEncoding(Encoding encoding, IFormatProvider formatProvider)
            : base(formatProvider)
        {
            _encoding = encoding;
        }

        public override Encoding Encoding
        {
            get { return _encoding; }
        }
    }

    public static partial class StringHelperGc
    {
        /// <summary>
        /// The UTF-8 bytes of the text (no byte order mark).
        /// </summary>
        public static byte[] StringToByteArray(this string texte)
        {
            return Encoding.UTF8.GetBytes(texte);
        }
    }
}
