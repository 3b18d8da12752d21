// Members of the content-lines filter set by part 013 ContenuListeLookupFilterRules (defaults, "show everything", the states
// a movement line may pick) and read by part 006 InventaireDAL/InventaireService: which filling states are shown (live
// flag, default VPD, changeable Disponible), how barrel piles are shown, and the container and time-spent filters.
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListeLookupFilter
    {
        [DataMember] public bool TypeRemplissageVide { get; set; }
        [DataMember] public bool TypeRemplissageEnVidange { get; set; }
        [DataMember] public bool TypeRemplissagePlein { get; set; }
        [DataMember] public bool TypeRemplissageVideVPD { get; set; }
        [DataMember] public bool TypeRemplissageEnVidangeVPD { get; set; }
        [DataMember] public bool TypeRemplissagePleinVPD { get; set; }
        [DataMember] public bool TypeRemplissageVideDisponible { get; set; }
        [DataMember] public bool TypeRemplissageEnVidangeDisponible { get; set; }
        [DataMember] public bool TypeRemplissagePleinDisponible { get; set; }
        [DataMember] public bool TypeRemplissageVideAvecEntretien { get; set; }
        [DataMember] public bool MillesimesDisponible { get; set; }
        [DataMember] public bool FamPdtsDisponible { get; set; }
        [DataMember] public bool ProduitsDisponible { get; set; }
        [DataMember] public bool FiltreGroupeContenantDisponible { get; set; }
        [DataMember] public FiltrePileBarriquesEnum FiltrePileBarriques { get; set; }
        [DataMember] public bool FiltrePileBarriquesDisponible { get; set; }
        [DataMember] public bool ContenusAyantUneDescendance { get; set; }
        [DataMember] public bool MasquerContenuAvecProduitMout { get; set; }
        [DataMember] public bool IntegrerContenusPleinsPilesBarriques { get; set; }
        [DataMember] public bool IntegrerContenusVidesPilesBarriques { get; set; }
        [DataMember] public bool IntegrerContenusVidesPilesBarriquesPleines { get; set; }
        [DataMember] public bool VoirLotsBouteillesVides { get; set; }
        [DataMember] public bool ContenusInitiauxUniquement { get; set; }
        [DataMember] public ContenantListeLookupFilter ContenantFiltre { get; set; }
        [DataMember] public TempsPassageLookupFilter TempsPassagesFiltre { get; set; }
    }

    /// <summary>How barrel piles are shown in a list of contents (ContenuListeLookupFilterRules, ImportInventairesService); no file shows the codes.</summary>
    public enum FiltrePileBarriquesEnum
    {
        AucunePileBarrique,
        BarriquesSansPiles,
        Libre,
    }
}

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>Filter on the time a content spent in each kind of container; callers only create it (ContenuListeLookupFilterRules).</summary>
    [DataContract]
    public partial class TempsPassageLookupFilter
    {
    }
}
