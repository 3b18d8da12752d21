// Stands in for the maker's framework (Lanlavik.Data.StreamHelper.FileToMemomyStream): the content of a file,
// named by its path, in a memory stream (no path: no stream).
using System.IO;

namespace Lanlavik.Data
{
    public static partial class StreamHelper
    {
        public static MemoryStream FileToMemomyStream(string path)
        {
            return string.IsNullOrEmpty(path) ? null : new MemoryStream(File.ReadAllBytes(path));
        }
    }
}
