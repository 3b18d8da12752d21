/*
 * Name ids for postal address fields, used as each field's NomId by AdressePostaleBaseRGIteration.
 * They are static readonly strings, so callers read them at run time.
 */
using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe de constantes de nom de champ des adresses postales
    /// </summary>
    public class AdressePostaleBaseRGChampCst
    {
        /// <summary>
        /// This public constructor makes the class instantiable, though every member is static and
        /// an instance carries no state.
        /// </summary>
        public AdressePostaleBaseRGChampCst()
        {
        }

        public static readonly string Libelle = "Libelle";
        public static readonly string CodePostal = "CodePostal";
        public static readonly string Ville = "Ville";
        public static readonly string Pays = "Pays";
        /// <summary>
        /// The phone and fax ids equal the columns the iterator maps them to, for example "NrTel1"
        /// and "Fax".
        /// </summary>
        public static readonly string Telephone1 = "NrTel1";
        public static readonly string Telephone2 = "NrTel2";
        public static readonly string Telephone3 = "NrTel3";
        public static readonly string Fax1 = "Fax";
        public static readonly string EMail = "EMail";
        public static readonly string AdresseSansLeNom = "AdresseSansLeNom";
        public static readonly string Province = "Province";
        public static readonly string NrIdentification = "NrIdentification";
    }
}
