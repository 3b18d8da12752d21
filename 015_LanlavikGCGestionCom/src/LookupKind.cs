/*
 * Holds string identifiers for two lookup kinds, in the same dotted form as other lookup kind ids.
 */
namespace Lanlavik.GC.GestionCom
{
    public static class LookupKind
    {
        public static readonly string ListeClientTPV = "GC.GestionCom.ListeClientTPV";
        public static readonly string ListeDocumentAttenteTPV = "GC.GestionCom.ListeDocumentAttenteTPV";
    }
}
