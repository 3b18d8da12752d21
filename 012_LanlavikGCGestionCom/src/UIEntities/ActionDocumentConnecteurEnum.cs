// GC's own enum (Lanlavik GC client): what the connector's reception summary does with a received document; the
// reception screens of part 015 name only Injecter (the default action of a Karnott document).
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
    public enum ActionDocumentConnecteurEnum
    {
        // named by callers; no file shows its code
        Injecter = 0
    }
}
