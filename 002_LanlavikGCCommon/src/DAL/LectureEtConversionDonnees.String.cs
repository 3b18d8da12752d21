// Missing from the first commit, written from its callers (part 014 DALs): a text column read as a string.
using System.Data;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class LectureEtConversionDonnees
    {
        /// <summary>
        /// Lit la colonne texte champ de la ligne courante ; valeurParDefaut si elle est nulle
        /// </summary>
        public static string LitDataReaderString(this IDataRecord reader, string champ, string valeurParDefaut)
        {
            return LitDataReader<string>(reader, champ, valeurParDefaut);
        }
    }
}
