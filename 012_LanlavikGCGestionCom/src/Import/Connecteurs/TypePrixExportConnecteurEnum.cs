using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les types de prix à exporter d'un connecteur.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypePrixExportConnecteur")]
    public enum TypePrixExportConnecteurEnum
    {
        /// <summary>
        /// La catégorie tarifaire.
        /// </summary>
        [EnumValueDescription("C", "C")]
        PrixCategorieTarifaire = 0,
        /// <summary>
        /// Prix forcé.
        /// </summary>
        [EnumValueDescription("F", "F")]
        PrixForce = 1,
        /// <summary>
        /// Ne pas afficher.
        /// </summary>
        [EnumValueDescription("N", "N")]
        NePasAfficher = 2,
        // Named by PrestashopRules (part 013): the tariff's public price, the article's own connector price, no price; the
        // same kinds as above under other names (it reads the tariff, the article's PrixExportConnecteur, nothing).
        [EnumValueDescription("C", "C")] PublicHT = PrixCategorieTarifaire,
        [EnumValueDescription("F", "F")] PrixConnecteur = PrixForce,
        [EnumValueDescription("N", "N")] Aucun = NePasAfficher

    }
}
