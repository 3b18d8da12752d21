// Missing from the first commit, written from their caller (part 006 InventaireService.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe):
// an entity that points at one content or at a group of containers (whose contents it lists); the second form has a content
// before and after the movement.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public interface IEntiteAvecContenuEtGroupe
    {
        Guid? ContenuId { get; set; }
        Guid? GroupeContenantsId { get; }
        List<Guid> ContenusDuGroupe { get; }
    }

    public interface IEntiteAvecContenuEtGroupeAvantEtApresMvt
    {
        Guid? ContenuAvantMvtId { get; set; }
        Guid? ContenuApresMvtId { get; set; }
        Guid? GroupeContenantsId { get; }
        List<Guid> ContenusDuGroupeAvantMvt { get; }
        List<Guid> ContenusDuGroupeApresMvt { get; }
    }
}
