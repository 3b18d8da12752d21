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
        Booleen = 12,

        // Named by the grouped update's screen (015: its module, detail view and template selector), the kinds above under
        // the names it gives them: a text, a number, a date or a yes/no entered by the user; a list of codes (string values,
        // the print forms among them) or a modal list (Guid values, the list free zones among them); the account lookups
        // (the detail view ties CompteEmis and CompteRecu to the central and the "primeur" central account's lookups); the
        // naming type (the only enum row), the invoicing type and the excise movement status; the text rows the detail view
        // bounds (SiteWeb: the SIREN, the website, the free zones); the rows the template selector lists by ranking (Classement).
        Alphanumerique = Alpha,
        TexteUtilisateur = Alpha,
        SiteWeb = Alpha,
        Numerique = Num,
        NombreUtilisateur = Num,
        Decimal = Num,
        DateUtilisateur = Date,
        BooleenUtilisateur = Booleen,
        ListeCodeUtilisateur = LookupString,
        Classement = LookupString,
        DocTypeFiscalOuImpression = LookupString,
        ListeModaleUtilisateur = Lookup,
        ListeZoneLibre = Lookup,
        CompteCentralisateur = LookupCompteCentralisateur,
        GCCompteUtilisateur = LookupCompteCentralisateur,
        CompteEmis = LookupCompteCentralisateur,
        CompteCentralisateurPrimeur = LookupCompteCentralisateurPrimeur,
        GCComptePrimeurUtilisateur = LookupCompteCentralisateurPrimeur,
        CompteRecu = LookupCompteCentralisateurPrimeur,
        TypeDenomination = LookupEnumTypeDenomination,
        EnumUtilisateur = LookupEnumTypeDenomination,
        ModeleFacturationEnum = LookupEnumTypeDeFacturation,
        GCTypeFacturationUtilisateur = LookupEnumTypeDeFacturation,
        StatutMvtProduitSoumisAccises = LookupEnumStatutMvtPrdtSoumisAccise,
        GCStatutMvtProduitSoumisAccisesUtilisateur = LookupEnumStatutMvtPrdtSoumisAccise,

        /// <summary>
        /// Propriété liée à une liste de types (named by the template selector, which gives it its own template); no file
        /// shows its code
        /// </summary>
        [EnumValueDescription("TYPE", "TYPE")]
        Type = 13
    }
}
