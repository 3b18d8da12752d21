// Missing from the first commit, written from its caller (ConcertoService, part 014: the customs service's error
// messages come base64-encoded and are read as XML text).
using System;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text that the base64 string encodes (no file shows the encoding; chosen: UTF-8, XML's default).</summary>
        public static string DecoderBase64String(this string texteBase64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(texteBase64));
        }
    }
}
