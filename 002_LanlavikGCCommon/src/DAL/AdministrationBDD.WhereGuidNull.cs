// Missing from the first commit, written from its callers (part 014's StockDAL): key conditions on a
// nullable column, so that a null key matches a NULL column where a plain equality would not.
using System;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class AdministrationBDD
    {
        /// <summary>"Colonne IS NULL" when the value is null or empty, else "Colonne = @PARAM" (the given
        /// parameter name, or "@" + the column name in capitals when none is given).</summary>
        public static string WhereGuidNull(Guid? valeur, string colonne, string nomParametre)
        {
            return valeur == null || valeur.Value == Guid.Empty ? colonne + " IS NULL" : Egalite(colonne, nomParametre);
        }

        /// <summary>Same as WhereGuidNull for a text column (null or empty text stands for NULL).</summary>
        public static string WhereStringNull(string valeur, string colonne, string nomParametre)
        {
            return string.IsNullOrEmpty(valeur) ? colonne + " IS NULL" : Egalite(colonne, nomParametre);
        }

        private static string Egalite(string colonne, string nomParametre)
        {
            return colonne + " = " + (string.IsNullOrEmpty(nomParametre) ? "@" + colonne.ToUpperInvariant() : nomParametre);
        }
    }
}
