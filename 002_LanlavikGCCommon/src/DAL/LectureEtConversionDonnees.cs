using System;
using System.Data;
using System.Globalization;

namespace Lanlavik.GC.Common.DAL
{
    /// <summary>
    /// Lecture des colonnes d'un DataReader
    /// </summary>
    public static partial class LectureEtConversionDonnees
    {
        /// <summary>
        /// Lit la colonne champ de la ligne courante, convertie en T ; valeurParDefaut (par défaut celle de T) si elle est nulle
        /// </summary>
        public static T LitDataReader<T>(this IDataRecord reader, string champ, T valeurParDefaut = default(T))
        {
            object valeur = reader[champ];
            if (valeur == null || valeur is DBNull)
            {
                return valeurParDefaut;
            }
            if (valeur is T)
            {
                return (T)valeur;
            }
            return (T)Convert.ChangeType(valeur, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Lit la colonne champ en texte ; valeurParDefaut si elle est nulle
        /// </summary>
        public static string LitDataReaderString(this IDataRecord reader, string champ, string valeurParDefaut)
        {
            return LitDataReader(reader, champ, valeurParDefaut);
        }
    }
}
