// Stand-in for the maker's framework (Lanlavik.Data.StreamHelper): stream utilities.
// (Part001's stub has a StreamHelper in Lanlavik.IO; 004's caller opens only Lanlavik.Data.)
using System.IO;

namespace Lanlavik.Data
{
    public static partial class StreamHelper
    {
        /// <summary>The bytes from the stream's current position to its end.</summary>
        public static byte[] StreamToByteArray(this Stream stream)
        {
            using (var copie = new MemoryStream())
            {
                stream.CopyTo(copie);
                return copie.ToArray();
            }
        }
    }
}
