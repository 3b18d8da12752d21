// Stand-in for the maker's framework (Lanlavik.IO: DirectoryHelper, StreamHelper, the file set's AddFile/Save; Lanlavik.Diagnostics:
// Trace.Write of an exception): temporary directories, bounded stream copies, files added to a file set from disk.
using System;
using System.IO;

namespace Lanlavik.IO
{
    public static class DirectoryHelper
    {
        /// <summary>Creates a new, empty directory under the temporary folder and returns its path.</summary>
        public static string CreateUniqueTempDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        }

        public static void Delete(string path, bool recursive)
        {
            Directory.Delete(path, recursive);
        }
    }

    public static partial class StreamHelper
    {
        /// <summary>Copies at most length bytes of the source into the destination.</summary>
        public static void CopyStream(Stream source, long length, Stream destination)
        {
            byte[] tampon = new byte[81920];
            long reste = length;
            int lus;
            while (reste > 0 && (lus = source.Read(tampon, 0, (int)System.Math.Min(tampon.Length, reste))) > 0)
            {
                destination.Write(tampon, 0, lus);
                reste -= lus;
            }
        }

        /// <summary>Reads count bytes of the source into the buffer from offset; fails if the source ends first.</summary>
        public static void CopyTo(Stream source, byte[] buffer, int offset, long count)
        {
            long lu = 0;
            while (lu < count)
            {
                int n = source.Read(buffer, offset + (int)lu, (int)(count - lu));
                if (n == 0)
                    throw new EndOfStreamException();
                lu += n;
            }
        }
    }

    public partial interface IFileSetWriter
    {
        void AddFile(string name, string path);

        void Save();
    }

    public static partial class FileSetHelper
    {
        private sealed partial class ZipFileSet
        {
            public void AddFile(string name, string path)
            {
                using (FileStream contenu = File.OpenRead(path))
                    AddFileStream(name, contenu);
            }

            /// <summary>Writes the set's directory to its stream; no file can be added afterwards.</summary>
            public void Save()
            {
                _zip.Dispose();
            }
        }
    }
}

namespace Lanlavik.Diagnostics
{
    public static partial class Trace
    {
        public static void Write(Exception exception, TraceLevel level)
        {
            System.Diagnostics.Trace.WriteLine(exception.ToString(), level.ToString());
        }
    }
}
