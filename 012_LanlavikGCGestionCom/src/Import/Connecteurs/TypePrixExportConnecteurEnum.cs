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
        NePasAfficher = 2

    }
}
