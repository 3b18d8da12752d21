/*
 * Holds the string keys used for product-preparation report fields.
 * PreparationProduitRGChampReserve lists reserved names, mostly with a PrepProduit prefix.
 * PreparationProduitRGChampCst lists field identifiers such as sort keys, circulation code and
 * parcel counts. All members are static readonly strings rather than const, so they cannot serve
 * as case labels in a switch.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class PreparationProduitRGChampReserve
    {
        public static readonly string DerniereLigne = "PrepProduit_DerniereLigne";
        public static readonly string ColisPanache = "PrepProduit_Panache";
        public static readonly string ArticleCompose = "PrepProduit_ColisCompose";
        /// <summary>
        /// This reserved name takes the Artic_ prefix rather than PrepProduit, unlike its
        /// neighbours.
        /// </summary>
        public static readonly string LibelleCourt = "Artic_LibCourt";
        public static readonly string PrepProduitQte = "PrepProduitQte";
        public static readonly string EmballageColis = "PrepProduit_Embal";        
        public static readonly string TypeCicrulation = "PrepProduitCircu";
        public static readonly string PrepProduitTriStandard = "PrepProduit_TriStandard";
        public static readonly string PrepProduitTriEmballage = "PrepProduit_TriEmballage";
        public static readonly string CondiProduitId = "PrepProduit_CondiProduitId";
        public static readonly string ProduitId = "PrepProduit_ProduitId";
        public static readonly string DocumentId = "PrepProduit_DocumentId";
        public static readonly string DocDetailId = "PrepProduit_DocDetailId";
        public static readonly string ArtAssEnId = "PrepProduit_ArtAssEnId";
        public static readonly string TriColisPanache = "PrepProduit_TriColisPanache";
        public static readonly string PrepProduitEtatFiscal = "PrepProduitEtatFiscal";
        public static readonly string PrepProduitTypeTitreMvt = "PrepProduitTypeTitreMvt";
        /// <summary>
        /// Libar_Lib has the same value here, in PreparationProduitRGChampCst.LibarLib and in
        /// PropositionColisageRGChampReserve.LibarLib, so string comparison treats all three as one
        /// key.
        /// </summary>
        public static readonly string LibarLib = "Libar_Lib";
        public static readonly string ArticleLibarLib = "ArticleLibar_Lib";
        public static readonly string PrepProduitArtic = "PrepProduitArtic";
    }

    public static class PreparationProduitRGChampCst
    {
        public static readonly string ColisageEmbal = "ColisageEmbal";
        public static readonly string DerniereLigne = "DerniereLigne";
        public static readonly string CirculationCode = "Circu_Code";
        public static readonly string CirculationLibelle = "Circu_Lib";
        /// <summary>
        /// Unlike the other identifiers in this class, the parcel number and parcel count keys
        /// carry the PrepProduit_ prefix.
        /// </summary>
        public static readonly string NrColis = "PrepProduit_NrColis";
        public static readonly string NbColis = "PrepProduit_NbColis";
        public static readonly string TriStandard = "TriStandard";
        public static readonly string TriEmballage = "TriEmballage";
        public static readonly string TriColisPanache = "TriColisPanache";
        public static readonly string EtatFiscalCode = "EtatFiscal";
        public static readonly string TypeTitreMvt = "TypeTitreMvt";
        public static readonly string LibarLib = "Libar_Lib";
        public static readonly string QteParColis = "QteParColis";
    }
}
