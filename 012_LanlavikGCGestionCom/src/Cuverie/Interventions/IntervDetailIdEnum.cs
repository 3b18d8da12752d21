// Missing from the first commit, written from its callers (InfosIntervDetail users): which kind of detail an
// InfosIntervDetail is given to. The files show no stored code for these values.
namespace Lanlavik.GC.Cuverie.Interventions
{
    public enum IntervDetailIdEnum
    {
        IntervDetailMvt,
        Destination,
        DestinationApport,
        InventaireDepart,
        PerteOrigines,
        MillesimeId,
        Produit
    }
}
