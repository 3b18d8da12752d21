/*
 * Holds the identifier strings for document number, document type and company id as shared static
 * values.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
    public static class DocumentBaseRGChampCst
    {
        public static readonly string NrDocument = "NrDocument";
        public static readonly string TypeDocument = "TypeDocument";
        public static readonly string SocieteId = "SocieteId";
    }
}
