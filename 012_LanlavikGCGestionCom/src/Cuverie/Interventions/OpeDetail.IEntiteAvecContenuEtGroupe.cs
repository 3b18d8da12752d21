// Part 006 InterventionService hands operation lines to InventaireService.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe
// as IEntiteAvecContenuEtGroupe (a content or a group of containers).
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class OpeDetail : IEntiteAvecContenuEtGroupe
    {
    }
}
