/*
 * Holds key names for an expedition's document synthesis. The PoidsNet, PoidsBrut, Quantite and
 * QuantiteEq75 values differ from those in ExpDocumentSyntheseTmpRGChampCst, which adds a Document
 * suffix.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class SyntheseDocumentExpeditionRGChampCst
    {
        public static readonly string DocumentId = "DocumentId";
        public static readonly string Volume = "VolumeDocument";
        public static readonly string PoidsNetDocument = "PoidsNet";
        public static readonly string PoidsBrutDocument = "PoidsBrut";
        public static readonly string QuantiteDocument = "Quantite";
        public static readonly string QuantiteEq75Document = "QuantiteEq75";
        public static readonly string NbLignes = "NbLignes";
    }
}
