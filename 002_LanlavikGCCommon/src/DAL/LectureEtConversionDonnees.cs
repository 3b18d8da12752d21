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
        /// Lit la colonne champ de la ligne courante, convertie en T ; valeurParDefaut si elle est nulle
        /// </summary>
        public static T LitDataReader<T>(this IDataRecord reader, string champ, T valeurParDefaut)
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
    }
}
