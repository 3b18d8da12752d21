// Missing from the first commit, written from its callers (part 006's history import; part 015's imports call another form):
// the encoding an import file's content is read with. No file shows the encodings accepted; chosen: UTF-8 (with or without its
// mark) when the bytes are valid UTF-8, else Windows-1252; an empty content, or a UTF-16 one (its mark or NUL bytes), is refused.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportFichiersRules
    {
        public static BusinessResult<Encoding> VerifierEncodageContenuFichier(string nomFichier, StreamReader reader)
        {
            var result = new BusinessResult<Encoding>();
            byte[] octets;
            using (var contenu = new MemoryStream())
            {
                reader.BaseStream.CopyTo(contenu);
                octets = contenu.ToArray();
            }
            if (octets.Length == 0)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursFormatFichierImport.FichierCibleVide, BusinessErrorResCommon.ErreursFormatFichierImport.FichierCibleVide, nomFichier);
            }
            else if ((octets.Length > 1 && (octets[0] == 0xFF && octets[1] == 0xFE || octets[0] == 0xFE && octets[1] == 0xFF)) || octets.Contains((byte)0))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursFormatFichierImport.EncodageFichierNonValide, BusinessErrorResCommon.ErreursFormatFichierImport.EncodageFichierNonValide, nomFichier);
            }
            else
            {
                try
                {
                    new UTF8Encoding(false, true).GetString(octets);
                    result.Value = Encoding.UTF8;
                }
                catch (DecoderFallbackException)
                {
                    result.Value = Encoding.GetEncoding(1252);
                }
            }
            return result;
        }
    }
}
