namespace Lanlavik.GC.GestionCom.Expeditions {
    /// <summary>
    /// Contient les constantes sur les informations techniques rg de bordereau expédition
    /// </summary>
    public static class BordereauExpeditionBaseRGChampCst {
        /// <summary>
        /// Clef technique pour avoir la valeur CondiEmbal
        /// </summary>
        /// <remarks>BordExpedCondiEmbal</remarks>
        public readonly static string CondiEmbal = "CondiEmbal";
        /// <summary>
        /// Clef technique pour avoir la valeur MemeColis
        /// </summary>
        /// <remarks>BordExpedMemeColis</remarks>
        public readonly static string MemeColis = "MemeColis";
        /// <summary>
        /// Clef technique pour avoir la valeur TypeCirculation
        /// </summary>
        public readonly static string TypeCirculation = "TypeCirculation";
        /// <summary>
        /// Clef technique pour avoir la valeur EtatFiscal
        /// </summary>
        public readonly static string EtatFiscal = "EtatFiscal";
        /// <summary>
        /// Clef technique pour avoir la valeur ColisPanache
        /// </summary>
        /// <remarks>BordExpedColisPanache</remarks>
        public readonly static string ColisPanache = "ColisPanache";
        /// <summary>
        /// Clef technique pour avoir la valeur CodeArticleTri
        /// </summary>
        /// <remarks>TechniqueExpedArticTri</remarks>
        public readonly static string CodeArticleTri = "CodeArticleTri";
        /// <summary>
        /// clef technique pour avoir la valeur TypeTitre
        /// </summary>
        public readonly static string TypeTitre = "TypeTitre";
        /// <summary>
        /// clef technique pour avoir la valeur TriDocument
        /// </summary>
        public readonly static string TriDocument = "TriDocument";
        /// <summary>
        /// clef technique pour avoir la valeur TriArticleEmballageTitreMvt
        /// </summary>
        public readonly static string TriArticleEmballageTitreMvt = "TriArticleEmballageTitreMvt";
        /// <summary>
        /// clef technique pour avoir la valeur TriTiersLivre
        /// </summary>
        public readonly static string TriTiersLivre = "TriTiersLivre";
        /// <summary>
        /// clef technique pour avoir la valeur TriTransporteur
        /// </summary>
        public readonly static string TriTransporteur = "TriTransporteur";
        /// <summary>
        /// Indique si le colisage doit suivre les consignes de preparation de commande
        /// </summary>
        public readonly static string ConsignePreparation = "ConsignePreparation";
        /// <summary>
        /// Type de tiers
        /// </summary>
        public readonly static string TypeTiers = "Clien_TypeTiers";
    }
}
