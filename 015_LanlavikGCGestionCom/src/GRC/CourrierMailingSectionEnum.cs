// GC's own enumeration (Lanlavik GC client): the section that the mailing-letters screen shows (SaisieCourrierMailingModule),
// written from that module: the search of customers or of suppliers, the choice of the third parties, the choice of the
// letter, in the order of the screen's steps.
namespace Lanlavik.GC.GestionCom.GRC
{
    public enum CourrierMailingSectionEnum
    {
        RechercheClient = 0,
        RechercheFournisseur = 1,
        SelectionTiers = 2,
        SelectionDocument = 3
    }
}
