// Missing from the first commit, written from its callers (part 013's CahierCaveRules): the kind of a line of the
// cellar book. No file shows the members' codes.
namespace Lanlavik.GC.Cuverie.CahierCave
{
    public enum TypeCahierCaveDetailEnum
    {
        Rien,
        Analyse,
        Apport,
        Assemblage,
        Chaptalisation,
        Degorgement,
        Degustation,
        Ecart,
        EntreeStock,
        Entretien,
        Fermentation,
        FonteSucre,
        InventaireDepart,
        Maintenance,
        MiseBt,
        Nettoyage,
        Operation,
        Perte,
        Remplissage,
        Sortie,
        Transfert,
    }
}
