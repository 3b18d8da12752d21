using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Gestion;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    #region QualiteVinAlc

    /// <summary>
    /// Qualité d'un vin ou un alcool dans ComptaMat
    /// </summary>
    public enum QualiteVinAlc
    {
        /// <summary>
        /// Indication géographique protégée
        /// </summary>
        [EnumValueDescription("","IGP")]
        IGP,

        /// <summary>
        /// Autre que les produits labellisés définis dans le code des douanes
        /// </summary>
        [EnumValueDescription("", "AVACL")]
        AVACL,

        /// <summary>
        /// Appellation d'Origine Protégée
        /// </summary>
        [EnumValueDescription("","AOP")]
        AOP,

        /// <summary>
        /// Vin de table (Vin de France en 2009)
        /// </summary>
        [EnumValueDescription("","VDT")]
        VDT,
        [EnumValueDescription("ObligatoireCepage", "ObligatoireCepage")]
        ObligatoireCepage,
        // Appended: no file shows the codes of ALC and VIN (RecolteRules reads them); the name stands as the code.
        [EnumValueDescription("ALC", "ALC")]
        ALC,
        [EnumValueDescription("VIN", "VIN")]
        VIN,
    }

    #endregion
}
