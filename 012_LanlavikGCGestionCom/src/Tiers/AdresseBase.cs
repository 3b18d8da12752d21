/*
 * Declares string constants naming the fields of the source table Adres, and a table descriptor
 * that maps the alias passed to its constructor onto the physical table "Adres" under the Paradox
 * schema. Each constant's value equals its own member name. Nothing in this file links the
 * constants to the table; they belong together only through the table name in the class summary.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Tools.Data;

namespace Lanlavik.GC.GestionCom.Tiers 
{
    /// <summary>
    /// Propriétés des champs de la base source pour table Adres
    /// </summary>
    public static class TableAdresseInteropRGChampCst 
    {
        #region Champs de la Table Adres
        
        public static readonly string Nom = "Nom";
        public static readonly string Prenom = "Prenom";
        public static readonly string Libelle = "Libelle";
        public static readonly string CodePostal = "CodePostal";
        public static readonly string Ville = "Ville";
        public static readonly string Pays = "Pays";
        public static readonly string Telephone1 = "Telephone1";
        public static readonly string Telephone2 = "Telephone2";
        public static readonly string Telephone3 = "Telephone3";
        public static readonly string Fax1 = "Fax1";
        public static readonly string Fax2 = "Fax2";
        /// <summary>
        /// Each TypeUtilisation constant pairs by suffix with one phone or fax field above: three
        /// phones, two faxes.
        /// </summary>
        public static readonly string TypeUtilisationTelephone1 = "TypeUtilisationTelephone1";
        public static readonly string TypeUtilisationTelephone2 = "TypeUtilisationTelephone2";
        public static readonly string TypeUtilisationTelephone3 = "TypeUtilisationTelephone3";
        public static readonly string TypeUtilisationFax1 = "TypeUtilisationFax1";
        public static readonly string TypeUtilisationFax2 = "TypeUtilisationFax2";
        #endregion
    }

    public class TableAdresseInterop : TableBase
    {
        public override string Name { get { return "Adres"; } }

        public TableAdresseInterop(string alias)
            : base(alias)
        {
            // The schema is set in the constructor, so each instance carries
            // SchemaBase<SchemaParadox>.Instance from creation.
            Schema = SchemaBase<SchemaParadox>.Instance;
        }
    }
}
