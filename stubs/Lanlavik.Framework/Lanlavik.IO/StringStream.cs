// Stands in for the maker's string stream (Lanlavik.IO.StringStream): a stream in memory that a serializer writes to and
// whose text (UTF-8) ToString gives back, as the customer and supplier lookups keep their saved filter.
using System.IO;
using System.Text;

namespace Lanlavik.IO
{
    public class StringStream : MemoryStream
    {
        /// <summary>The text written to the stream (UTF-8, without its byte-order mark).</summary>
        public override string ToString()
        {
            byte[] octets = ToArray();
            int debut = octets.Length >= 3 && octets[0] == 0xEF && octets[1] == 0xBB && octets[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(octets, debut, octets.Length - debut);
        }
    }
}
