// GC's own enum (Lanlavik GC client), written from its callers in part 015 (the mailing entry and its popups' views): the kind of
// a document of the mailing's list (a report generated, an export, a merge-file export, an envelope, a document opened in an
// external program). No file shows codes for them.
namespace Lanlavik.GC.GestionCom.GRC.Views
{
    public enum TypeCourrierEnum
    {
        GenerationEtat,
        Export,
        ExportFichierFusion,
        Enveloppe,
        DocumentOuvertureExterne,
    }
}
