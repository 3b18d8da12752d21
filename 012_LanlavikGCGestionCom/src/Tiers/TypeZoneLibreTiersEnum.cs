using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum indiquant le type de la zone libre
    /// </summary>
    public enum TypeZoneLibreTiersEnum
    {
        /// <summary>
        /// Type aucun
        /// </summary>
        [EnumValueDescription("NONE", "NONE")]
        None = 0,

        /// <summary>
        /// Type liste
        /// </summary>
        [EnumValueDescription("LISTE", "LISTE")]
        Liste = 1,

        /// <summary>
        /// Type alphanum
        /// </summary>
        [EnumValueDescription("ALPHA", "ALPHA")]
        Alpha = 2,

        /// <summary>
        /// Type numérypque
        /// </summary>
        [EnumValueDescription("NUM", "NUM")]
        Num = 3,

        /// <summary>
        /// Type date
        /// </summary>
        [EnumValueDescription("DATE", "DATE")]
        Date = 4,

        // No file shows its code.
        [EnumValueDescription("Personnalisable", "Personnalisable")]
        Personnalisable,

        // named by callers; no file shows its code (the settings screen's names of the zone types above)
        [EnumValueDescription("LISTE", "LISTE")]
        TiersListeValeurs = Liste,
        [EnumValueDescription("ALPHA", "ALPHA")]
        TiersAlphaNumerique = Alpha,
        [EnumValueDescription("NUM", "NUM")]
        TiersNumerique = Num,
        [EnumValueDescription("DATE", "DATE")]
        TiersDate = Date,
        // named by callers (the migration of the clients' work filters): the list type under another name
        [EnumValueDescription("LISTE", "LISTE")]
        ValeurListe = Liste,
        // named by callers (the connectors' partner export): the numeric type under another name
        [EnumValueDescription("NUM", "NUM")]
        Numerique = Num,
        // named by callers (the third-party settings module's four lists of free zones): the types under other names
        [EnumValueDescription("ALPHA", "ALPHA")]
        TexteLibreTiers = Alpha,
        [EnumValueDescription("NUM", "NUM")]
        NumeriqueTiers = Num,
        [EnumValueDescription("DATE", "DATE")]
        DateLibreTiers = Date,
        [EnumValueDescription("LISTE", "LISTE")]
        ListeTiers = Liste,
        // named by callers (the free-zone value views of the record and of the work filters): the text type and no type under other names
        [EnumValueDescription("ALPHA", "ALPHA")]
        Texte = Alpha,
        [EnumValueDescription("NONE", "NONE")]
        Vide = None,
        [EnumValueDescription("NONE", "NONE")]
        NonDefini = None,
        // named by callers (the works modules' UI rules, free zones of the filter): no type under another name
        [EnumValueDescription("NONE", "NONE")]
        Aucun = None,
        // named by callers (the grouped update of customers/suppliers, its free-zone rows): the numeric type under another name
        [EnumValueDescription("NUM", "NUM")]
        Nombre = Num
    }
}
