// Missing from the first commit, written from its callers (part 013's ImportParamsTechsRules, part 006's
// ImportTravailCaveVendangesService): the list a technical parameter of an import line goes to. No file shows the
// members' codes: the file's text is read as the member's name.
namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public enum TypeParamTechEnum
    {
        None,
        TypeOperation,
        JustificationOperation,
        TypeEntretien,
        DestinationSortie,
        TypeEcart,
        TypeRemplissage,
        TypeJus,
        TypeVendange,
        QualiteVendange,
        EtatVigne,
    }
}
