// Missing from the first commit, written from its callers (parts 006 and 014 DALs): the visibility column
// (Visibilite, an int: 0 visible, CommonCst.Visibilite.VISIBLE; 1 not shown in lists, 2 deleted) read as the "visible" or
// the "unusable" flag, and the flag given as the column's value.
using System.Data;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class LectureEtConversionDonnees
    {
        /// <summary>
        /// Lit la colonne de visibilité champ : vrai (inutilisable) si elle ne vaut pas 0 ; valeurParDefaut si elle est nulle
        /// </summary>
        public static bool LitDataReaderInutilisable(this IDataRecord reader, string champ, bool valeurParDefaut = false)
        {
            int? visibilite = LitDataReader<int?>(reader, champ, null);
            return visibilite.HasValue ? visibilite.Value != 0 : valeurParDefaut;
        }

        /// <summary>
        /// Lit la colonne de visibilité champ : vrai (visible) si elle vaut 0 ; valeurParDefaut si elle est nulle
        /// </summary>
        public static bool LitDataReaderVisibilite(this IDataRecord reader, string champ, bool valeurParDefaut = true)
        {
            int? visibilite = LitDataReader<int?>(reader, champ, null);
            return visibilite.HasValue ? visibilite.Value == 0 : valeurParDefaut;
        }

        /// <summary>
        /// Valeur de la colonne de visibilité : 0 si visible, 1 sinon
        /// </summary>
        public static int RenvoieParamVisibilite(bool visible)
        {
            return visible ? CommonCst.Visibilite.VISIBLE : CommonCst.Visibilite.NE_PAS_MONTRER_LISTES;
        }
    }
}
