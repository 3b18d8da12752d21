using System;
using System.Data;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class LectureEtConversionDonnees
    {
        /// <summary>
        /// Lit la colonne champ, code d'une valeur de T (EnumValueDescription ; T peut être nullable) ; valeurParDefaut (par défaut celle de T) si elle est nulle ou inconnue
        /// </summary>
        public static T LitDataReaderEnum<T>(this IDataRecord reader, string champ, T valeurParDefaut = default(T))
        {
            string code = LitDataReader<string>(reader, champ, null);
            T valeur;
            return code != null && EnumHelper.Parse(code.Trim(), out valeur) ? valeur : valeurParDefaut;
        }
    }
}
