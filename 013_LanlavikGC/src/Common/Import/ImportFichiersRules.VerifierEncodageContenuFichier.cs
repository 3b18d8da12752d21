// Missing from the first commit, written from its callers (part 015's imports: the contributors' import, the inventories'
// import): the encoding of an import file's content, read from the file itself (the same checks as for an open reader).
using System.IO;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportFichiersRules
    {
        public static BusinessResult<Encoding> VerifierEncodageContenuFichier(FileInfo fichier)
        {
            using (var reader = new StreamReader(fichier.FullName))
            {
                return VerifierEncodageContenuFichier(fichier.Name, reader);
            }
        }
    }
}
