// Missing from the first commit, written from its callers (part 013 PrestashopRules names it Lanlavik.GC.Common.StreamHelper;
// parts 004, 009, 014 and 015 call it with Lanlavik.GC.Common open): the GC's stream helpers, in the one namespace all callers open.
using System.IO;

namespace Lanlavik.GC.Common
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

        /// <summary>The content of a file, named by its path, in a memory stream (no path: no stream).</summary>
        public static MemoryStream FileToMemomyStream(string path)
        {
            return string.IsNullOrEmpty(path) ? null : new MemoryStream(File.ReadAllBytes(path));
        }
    }
}
