// Missing from the first commit, written from its callers (part 006 LotBouteillesDAL, InventaireDAL; part 013
// MisesBtTransformation, InterventionTransformation, ImportLotsBouteillesRules): the kind of a lot of bottles,
// stored as its data value (TypeLotBouteillesId). No file shows the codes: the names stand for them.
namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypeLotBouteillesEnum
    {
        None,
        Vide,
        Negociant,
        Destination
    }
}
