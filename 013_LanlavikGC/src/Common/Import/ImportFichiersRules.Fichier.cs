// Missing from the first commit, written from its callers (part 015's imports: the contributors' import, the inventories'
// import): the encoding check of an import file given by its file, read as the file-and-reader form reads it.
using System;
using System.IO;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportFichiersRules
    {
        public static BusinessResult<Encoding> VerifierEncodageContenuFichier(FileInfo fichier)
        {
            if (fichier == null)
            {
                throw new ArgumentNullException("fichier");
            }
            // Opened read-only with ReadWrite sharing, as the imports open their files, so a file held open elsewhere can be checked.
            using (var reader = new StreamReader(fichier.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return VerifierEncodageContenuFichier(fichier.Name, reader);
            }
        }
    }
}
