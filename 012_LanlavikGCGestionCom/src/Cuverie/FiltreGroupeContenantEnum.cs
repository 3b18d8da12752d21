// Missing from the first commit, written from its callers (part 006 InventaireDAL, part 013 ContenuListeLookupFilterRules):
// how a content list shows container groups: no group filter, containers without their groups, or the group members
// listed besides their group's line.
namespace Lanlavik.GC.Cuverie.Inventaire
{
    public enum FiltreGroupeContenantEnum
    {
        AucunGroupeContenant,
        ContenantsSansGroupes,
        AvecGroupe,
        // named by the bottling additions' liqueur lookup (015); no file shows its code
        TousLesContenus,
        // named by the family tasting entry (015); no file shows their codes: the next free value
        Sans = 4,
        // named by the document interop manager's content lookup (the containers, without their groups): ContenantsSansGroupes under another name
        Contenants = ContenantsSansGroupes,
        // named by the contract-work entry (015); no file shows their codes: the next free values
        GroupeRemplissage = 5, Tous = 6,
        // named by the bottling screen (015): the empty containers; no file shows its code: the next free value
        Vides = 7,
    }
}
