using System;
using System.Linq;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum indquant les valeurs de remplacement des propriétés dans la MaJ groupée
    /// </summary>
    [Flags]
    public enum TypeValeurMajGroupeeClientFournisseurEnum
    {
        /// <summary>
        /// Propriété sans valeur
        /// </summary>
        [EnumValueDescription("NONE", "NONE")]
        None = 0,

        /// <summary>
        /// Propriété liée a une liste 
        /// </summary>
        [EnumValueDescription("LISTE", "LISTE")]
        Lookup = 1,

        /// <summary>
        /// Propriété liée a une liste
        /// </summary>
        [EnumValueDescription("LOOKUPLISTE", "LOOKUPLISTE")]
        LookupListe = 2,

        /// <summary>
        /// Propriété liée a une liste alimenté par un String complémenté par des %
        /// </summary>
        [EnumValueDescription("LOOKUPSTING", "LOOKUPSTING")]
        LookupString = 3,

        /// <summary>
        /// Propriété liée a une liste des compte centralisateurs
        /// </summary>
        [EnumValueDescription("LOOKUPCOMPTECENTRALISATEUR", "LOOKUPCOMPTECENTRALISATEUR")]
        LookupCompteCentralisateur = 4,

        /// <summary>
        /// Propriété liée a la liste des compte centralisateurs primeurs
        /// </summary>
        [EnumValueDescription("LOOKUPCOMPTECENTRALISATEURPRIM", "LOOKUPCOMPTECENTRALISATEURPRIM")]
        LookupCompteCentralisateurPrimeur = 5,

        /// <summary>
        /// Propriété type dénomination
        /// </summary>
        [EnumValueDescription("LISTEENUMTYPEDENOM", "LISTEENUMTYPEDENOM")]
        LookupEnumTypeDenomination = 6,

        /// <summary>
        /// Propriété en lien avec la ListeOfLibelleCode des type de facturation
        /// </summary>
        [EnumValueDescription("LISTEENUMTYPEFAC", "LISTEENUMTYPEFAC")]
        LookupEnumTypeDeFacturation = 7,

        /// <summary>
        /// Propriété en lien avec la ListeOfLibelleCode des statuts de mv
        /// </summary>
        [EnumValueDescription("LISTEENUMTSTATUTMVT", "LISTEENUMTSTATUTMVT")]
        LookupEnumStatutMvtPrdtSoumisAccise = 8,

        /// <summary>
        /// Propriété String
        /// </summary>
        [EnumValueDescription("ALPHA", "ALPHA")]
        Alpha = 9,

        /// <summary>
        /// Propriété numérique
        /// </summary>
        [EnumValueDescription("NUM", "NUM")]
        Num = 10,

        /// <summary>
        /// Propriété date
        /// </summary>
        [EnumValueDescription("DATE", "DATE")]
        Date = 11,

        /// <summary>
        /// Propriété booléen
        /// </summary>
        [EnumValueDescription("BOOL", "BOOL")]
        Booleen = 12
    }
}
