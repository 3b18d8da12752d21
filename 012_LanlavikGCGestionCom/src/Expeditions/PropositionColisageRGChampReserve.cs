/*
 * Holds the reserved field names for the packing proposal: product, packaging, conditioning,
 * document and line ids, plus capacity, document sort and parcel number, mostly with a
 * PropColisage prefix.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class PropositionColisageRGChampReserve
    {
        public static readonly string ProduitId = "ProduitId";
        public static readonly string PropColisageColisEmbalId = "PropColisage_ColisEmbalId";
        public static readonly string PropColisageColisCondiId = "PropColisage_ColisCondiId";
        public static readonly string PropColisageDocumentId = "PropColisage_DocumentId";
        public static readonly string PropColisageDocDetailId = "PropColisage_DocDetailId";
        public static readonly string PropColisageCapacite = "PropColisageCapacite";
        /// <summary>
        /// Same value as the LibarLib keys of both preparation classes, so they match as strings.
        /// </summary>
        public static readonly string LibarLib = "Libar_Lib";
        public static readonly string ArticleLibarLib = "ArticleLibar_Lib";
        public static readonly string PropColisageTriDocument = "PropColisage_TriDocument";
        public static readonly string PropColisageNrColis = "PropColisageNrColis";
    }
}
