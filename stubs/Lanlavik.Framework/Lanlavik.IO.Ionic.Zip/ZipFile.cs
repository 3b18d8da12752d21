// Stands in for the Ionic zip library as the maker's framework ships it (Lanlavik.IO.Ionic.Zip: ZipFile, ExtractExistingFileAction):
// whether a file is a zip archive, and the extraction of all its entries into a folder (System.IO.Compression here), files
// already there kept, overwritten or refused as asked.
using System;
using System.IO;
using System.IO.Compression;

namespace Lanlavik.IO.Ionic.Zip
{
    public enum ExtractExistingFileAction
    {
        Throw,
        OverwriteSilently,
        DoNotOverwrite,
        InvokeExtractProgressEvent
    }

    public partial class ZipFile : IDisposable
    {
        private readonly ZipArchive _archive;

        private ZipFile(ZipArchive archive)
        {
            _archive = archive;
        }

        /// <summary>What an extraction does with a file already in the folder (Throw by default).</summary>
        public ExtractExistingFileAction ExtractExistingFile { get; set; }

        /// <summary>True when the file can be read as a zip archive.</summary>
        public static bool IsZipFile(string fileName)
        {
            try
            {
                using (var archive = System.IO.Compression.ZipFile.OpenRead(fileName))
                {
                    return archive.Entries != null;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static ZipFile Read(string fileName)
        {
            return new ZipFile(System.IO.Compression.ZipFile.OpenRead(fileName));
        }

        /// <summary>Writes every entry of the archive under this folder.</summary>
        public void ExtractAll(string path)
        {
            string racine = Path.GetFullPath(path);
            foreach (var entree in _archive.Entries)
            {
                string cible = Path.GetFullPath(Path.Combine(racine, entree.FullName));
                if (!cible.StartsWith(racine, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("The entry " + entree.FullName + " lies outside the folder.");
                }
                if (string.IsNullOrEmpty(entree.Name))
                {
                    Directory.CreateDirectory(cible);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(cible));
                if (File.Exists(cible))
                {
                    if (ExtractExistingFile == ExtractExistingFileAction.DoNotOverwrite) continue;
                    if (ExtractExistingFile != ExtractExistingFileAction.OverwriteSilently) throw new IOException("The file " + cible + " already exists.");
                }
                using (var source = entree.Open())
                using (var destination = File.Create(cible))
                {
                    source.CopyTo(destination);
                }
            }
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
