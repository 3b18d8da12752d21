// Part 006 InterventionService hands movement lines to InventaireService.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe
// as IEntiteAvecContenuEtGroupeAvantEtApresMvt (a content, or a group of containers, before and after the movement).
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class MvtDetail : IEntiteAvecContenuEtGroupeAvantEtApresMvt
    {
    }
}
