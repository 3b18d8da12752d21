// Missing from the first commit, written from its callers (ContenantListeLookupFilterRules1270, ContenantListeRules1270),
// modelled on ContenantListeLookupFilter: the criteria of a selection among 1270 containers (kinds: live flag, default VPD,
// offered Disponible; place, company, capacity, dates...).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenantListeLookupFilter1270
    {
        private List<Guid> _entreprises = new List<Guid>();
        private List<Guid> _lieux = new List<Guid>();
        private List<Guid> _batiments = new List<Guid>();
        private List<Guid> _typesCuves = new List<Guid>();
        private List<Guid> _modelesBarriques = new List<Guid>();
        private List<Guid> _contenants = new List<Guid>();
        private List<Guid> _contenantsAIgnorer = new List<Guid>();

        public bool TypeContenantCuve { get; set; }
        public bool TypeContenantBarrique { get; set; }
        public bool TypeContenantPileBarriques { get; set; }
        public bool TypeContenantLotBouteille { get; set; }
        public bool TypeContenantLotBouteillesDegorgees { get; set; }
        public bool TypeContenantGroupe { get; set; }
        public bool TypeContenantCuveVPD { get; set; }
        public bool TypeContenantBarriqueVPD { get; set; }
        public bool TypeContenantPileBarriquesVPD { get; set; }
        public bool TypeContenantLotBouteilleVPD { get; set; }
        public bool TypeContenantLotBouteillesDegorgeesVPD { get; set; }
        public bool TypeContenantGroupeVPD { get; set; }
        public bool TypeContenantCuveDisponible { get; set; }
        public bool TypeContenantBarriqueDisponible { get; set; }
        public bool TypeContenantPileBarriquesDisponible { get; set; }
        public bool TypeContenantLotBouteilleDisponible { get; set; }
        public bool TypeContenantLotBouteillesDegorgeesDisponible { get; set; }
        public bool TypeContenantGroupeDisponible { get; set; }
        public bool LieuxDisponible { get; set; }
        public bool EntreprisesDisponible { get; set; }
        public Guid? EntrepriseId { get; set; }
        public Guid? LieuId { get; set; }
        public Guid? BatimentId { get; set; }
        public bool Stockage { get; set; }
        public bool Vinification { get; set; }
        public decimal? CapaciteMin { get; set; }
        public decimal? CapaciteMax { get; set; }
        public Guid? TypeCuveId { get; set; }
        public DateTime? UtilisableEnDatePeriodeDebut { get; set; }
        public DateTime? UtilisableEnDatePeriodeFin { get; set; }
        public DateTime? DateIntervention { get; set; }
        public ContenantListeDetailLookupFilter1270 FiltreDetail { get; set; }
        public List<Guid> Entreprises { get { return _entreprises ?? (_entreprises = new List<Guid>()); } set { _entreprises = value; } }
        public List<Guid> Lieux { get { return _lieux ?? (_lieux = new List<Guid>()); } set { _lieux = value; } }
        public List<Guid> Batiments { get { return _batiments ?? (_batiments = new List<Guid>()); } set { _batiments = value; } }
        public List<Guid> TypesCuves { get { return _typesCuves ?? (_typesCuves = new List<Guid>()); } set { _typesCuves = value; } }
        public List<Guid> ModelesBarriques { get { return _modelesBarriques ?? (_modelesBarriques = new List<Guid>()); } set { _modelesBarriques = value; } }
        public List<Guid> Contenants { get { return _contenants ?? (_contenants = new List<Guid>()); } set { _contenants = value; } }
        public List<Guid> ContenantsAIgnorer { get { return _contenantsAIgnorer ?? (_contenantsAIgnorer = new List<Guid>()); } set { _contenantsAIgnorer = value; } }
    }
}
