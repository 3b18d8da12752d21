// Missing from the first commit: the reading of an internal code column (the string ids of the reference tables, such as the
// movement-title types or the stock units) that the movement-title and Stock DALs of part 014 call.
using System.Data;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class LectureEtConversionDonnees
    {
        /// <summary>The code of the column without the blanks that pad a fixed-length code; valeurParDefaut when NULL.</summary>
        public static string LitDataReaderCodeInterne(this IDataRecord reader, string champ, string valeurParDefaut)
        {
            string code = reader.LitDataReader<string>(champ, null);
            return code == null ? valeurParDefaut : code.TrimEnd();
        }
    }
}
