// Missing from the first commit, written from its callers (part 013 ContenantListeLookupFilterRules, ContenantListeRules,
// EntretienRules; part 006 InventaireService): the criteria of a list of containers. Each container type has its live flag,
// its default (VPD) and whether the user may change it (Disponible).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public partial class ContenantListeLookupFilter
    {
        private List<Guid> entreprises = new List<Guid>();
        private List<Guid> lieux = new List<Guid>();
        private List<Guid> batiments = new List<Guid>();
        private List<Guid> typesCuves = new List<Guid>();
        private List<Guid> modelesBarriques = new List<Guid>();
        private List<Guid> contenants = new List<Guid>();
        private List<Guid> contenantsAIgnorer = new List<Guid>();
        private List<Guid> entreprisesVPD = new List<Guid>();
        private List<Guid> lieuxVPD = new List<Guid>();

        [DataMember] public bool TypeContenantCuve { get; set; }
        [DataMember] public bool TypeContenantBarrique { get; set; }
        [DataMember] public bool TypeContenantPileBarriques { get; set; }
        [DataMember] public bool TypeContenantLotBouteille { get; set; }
        [DataMember] public bool TypeContenantLotBouteillesDegorgees { get; set; }
        [DataMember] public bool TypeContenantGroupe { get; set; }
        [DataMember] public bool TypeContenantCuveVPD { get; set; }
        [DataMember] public bool TypeContenantBarriqueVPD { get; set; }
        [DataMember] public bool TypeContenantPileBarriquesVPD { get; set; }
        [DataMember] public bool TypeContenantLotBouteilleVPD { get; set; }
        [DataMember] public bool TypeContenantLotBouteillesDegorgeesVPD { get; set; }
        [DataMember] public bool TypeContenantGroupeVPD { get; set; }
        [DataMember] public bool TypeContenantCuveDisponible { get; set; }
        [DataMember] public bool TypeContenantBarriqueDisponible { get; set; }
        [DataMember] public bool TypeContenantPileBarriquesDisponible { get; set; }
        [DataMember] public bool TypeContenantLotBouteilleDisponible { get; set; }
        [DataMember] public bool TypeContenantLotBouteillesDegorgeesDisponible { get; set; }
        [DataMember] public bool TypeContenantGroupeDisponible { get; set; }
        [DataMember] public bool LieuxDisponible { get; set; }
        [DataMember] public bool EntreprisesDisponible { get; set; }

        [DataMember] public Guid? EntrepriseId { get; set; }
        [DataMember] public List<Guid> Entreprises { get { return entreprises; } set { entreprises = value; } }
        [DataMember] public List<Guid> EntreprisesVPD { get { return entreprisesVPD; } set { entreprisesVPD = value; } }
        [DataMember] public Guid? LieuId { get; set; }
        [DataMember] public List<Guid> Lieux { get { return lieux; } set { lieux = value; } }
        [DataMember] public List<Guid> LieuxVPD { get { return lieuxVPD; } set { lieuxVPD = value; } }
        [DataMember] public Guid? BatimentId { get; set; }
        [DataMember] public List<Guid> Batiments { get { return batiments; } set { batiments = value; } }
        [DataMember] public bool Stockage { get; set; }
        [DataMember] public bool Vinification { get; set; }
        [DataMember] public decimal? CapaciteMin { get; set; }
        [DataMember] public decimal? CapaciteMax { get; set; }
        [DataMember] public Guid? TypeCuveId { get; set; }
        [DataMember] public List<Guid> TypesCuves { get { return typesCuves; } set { typesCuves = value; } }
        [DataMember] public List<Guid> ModelesBarriques { get { return modelesBarriques; } set { modelesBarriques = value; } }
        [DataMember] public List<Guid> Contenants { get { return contenants; } set { contenants = value; } }
        [DataMember] public List<Guid> ContenantsAIgnorer { get { return contenantsAIgnorer; } set { contenantsAIgnorer = value; } }
        [DataMember] public DateTime? UtilisableEnDatePeriodeDebut { get; set; }
        [DataMember] public DateTime? UtilisableEnDatePeriodeFin { get; set; }
        [DataMember] public DateTime? DateIntervention { get; set; }
        [DataMember] public ContenantListeDetailLookupFilter FiltreDetail { get; set; }
    }

    /// <summary>Criteria on the detail of a container (ContenantListeRules).</summary>
    [DataContract]
    public partial class ContenantListeDetailLookupFilter
    {
        [DataMember] public string EtatOrigineId { get; set; }
        [DataMember] public bool FondBrule { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public Guid? ModeleCuveId { get; set; }
        [DataMember] public int? NbPassagesVins { get; set; }
        [DataMember] public Guid? OrigineBoisId { get; set; }
        [DataMember] public Guid? TypeBoisId { get; set; }
        [DataMember] public Guid? TypeChauffeId { get; set; }
        [DataMember] public Guid? TypeFroidId { get; set; }
        [DataMember] public Guid? TypeGrainId { get; set; }
    }
}
