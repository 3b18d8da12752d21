// Stand-in for the maker's framework (Lanlavik.IO): a set of named files written into, or read
// from, one stream (a zip archive here, System.IO.Compression).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Lanlavik.IO
{
    public enum FileSetCompressionLevel
    {
        Normal,
        Fast,
    }

    public partial interface IFileSetWriter : IDisposable
    {
        void AddFileStream(string name, Stream content);
    }

    public partial interface IFileSetReader : IDisposable
    {
        IEnumerable<string> Files { get; }
        void GetFileStream(string name, Stream destination);
    }

    public static partial class FileSetHelper
    {
        public static IFileSetWriter CreateFileSetWriter(Stream stream)
        {
            return CreateFileSetWriter(stream, FileSetCompressionLevel.Normal);
        }

        public static IFileSetWriter CreateFileSetWriter(Stream stream, FileSetCompressionLevel level)
        {
            return new ZipFileSet(new ZipArchive(stream, ZipArchiveMode.Create, true),
                level == FileSetCompressionLevel.Fast ? CompressionLevel.Fastest : CompressionLevel.Optimal);
        }

        public static IFileSetReader CreateFileSetReader(Stream stream)
        {
            return new ZipFileSet(new ZipArchive(stream, ZipArchiveMode.Read, true), CompressionLevel.Optimal);
        }

        private sealed partial class ZipFileSet : IFileSetWriter, IFileSetReader
        {
            private readonly ZipArchive _zip;
            private readonly CompressionLevel _level;

            public ZipFileSet(ZipArchive zip, CompressionLevel level)
            {
                _zip = zip;
                _level = level;
            }

            public IEnumerable<string> Files
            {
                get { return _zip.Entries.Select(e => e.FullName).ToList(); }
            }

            public void AddFileStream(string name, Stream content)
            {
                using (Stream entry = _zip.CreateEntry(name, _level).Open())
                    content.CopyTo(entry);
            }

            public void GetFileStream(string name, Stream destination)
            {
                ZipArchiveEntry entry = _zip.GetEntry(name);
                if (entry == null)
                    throw new FileNotFoundException(name);
                using (Stream source = entry.Open())
                    source.CopyTo(destination);
            }

            public void Dispose()
            {
                _zip.Dispose();
            }
        }
    }
}
