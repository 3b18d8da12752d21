// Missing from the first commit, written from their callers (part 006 Parametres DAL, ConstruireClauseWhere and
// the Charger...AvecFiltre methods): the filters of the cellar-parameter lookups. An empty criterion filters nothing.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class BarriqueLookupFilter
    {
        [DataMember] public Guid? EntrepriseId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
        [DataMember] public Guid? BatimentId { get; set; }
        [DataMember] public decimal? CapaciteMin { get; set; }
        [DataMember] public decimal? CapaciteMax { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
        [DataMember] public bool Stockage { get; set; }
        [DataMember] public bool Vinification { get; set; }
    }

    [DataContract]
    public partial class CuveLookupFilter
    {
        [DataMember] public Guid? EntrepriseId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
        [DataMember] public Guid? BatimentId { get; set; }
        [DataMember] public decimal? CapaciteMin { get; set; }
        [DataMember] public decimal? CapaciteMax { get; set; }
        [DataMember] public Guid? TypeCuveId { get; set; }
        [DataMember] public Guid? TypeFroidId { get; set; }
        [DataMember] public bool Stockage { get; set; }
        [DataMember] public bool Vinification { get; set; }
    }

    [DataContract]
    public partial class PileBarriquesLookupFilter
    {
        [DataMember] public Guid? EntrepriseId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
        [DataMember] public Guid? BatimentId { get; set; }
        [DataMember] public decimal? CapaciteMin { get; set; }
        [DataMember] public decimal? CapaciteMax { get; set; }
        [DataMember] public TypePileBarriquesEnum? ModelePileBarriques { get; set; }
        [DataMember] public bool Stockage { get; set; }
        [DataMember] public bool Vinification { get; set; }
    }

    [DataContract]
    public partial class ModeleBarriqueLookupFilter
    {
        [DataMember] public decimal? CapaciteMin { get; set; }
        [DataMember] public decimal? CapaciteMax { get; set; }
        [DataMember] public Guid? TypeBoisId { get; set; }
        [DataMember] public Guid? OrigineBoisId { get; set; }
        [DataMember] public Guid? TypeGrainId { get; set; }
        [DataMember] public Guid? TypeChauffeId { get; set; }
    }

    [DataContract]
    public partial class GroupeContenantsLookupFilter
    {
        [DataMember] public TypeContenantEnum TypeContenantId { get; set; }
        [DataMember] public Guid? EntrepriseId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
    }

    [DataContract]
    public partial class ParcelleLookupFilter
    {
        [DataMember] public Guid? CepageId { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
    }

    [DataContract]
    public partial class EncepagementLookupFilter
    {
        [DataMember] public Guid? ParcelleId { get; set; }
        [DataMember] public DateTime? DtReforme { get; set; }
    }

    [DataContract]
    public partial class ProfilMesuresLookupFilter
    {
        [DataMember] public TypeProfilMesuresEnum? TypeProfilMesures { get; set; }
        [DataMember] public List<Guid> CriteresMesuresId { get; set; }
    }
}
