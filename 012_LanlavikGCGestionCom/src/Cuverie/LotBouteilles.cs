// Missing from the first commit, written from its callers (part 006 LotBouteillesDAL, LotBouteillesService): a lot of
// bottles kept as a container (Cuverie.Contenant + Cuverie.LotBouteilles).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class LotBouteilles : IContenant
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public Guid? EntrepriseId { get; set; }

        [DataMember]
        public Guid? LieuId { get; set; }

        [DataMember]
        public decimal Capacite { get; set; }

        [DataMember]
        public DateTime? DtPremUti { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }

        [DataMember]
        public bool? Stockage { get; set; }

        [DataMember]
        public bool? Vinification { get; set; }

        [DataMember]
        public Guid? BatimentId { get; set; }

        [DataMember]
        public string EtatOrigineId { get; set; }

        [DataMember]
        public Guid? FournisseurId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public bool EstSurUnPlan { get; set; }

        [DataMember]
        public Guid CondiBtId { get; set; }

        [DataMember]
        public int Quantite { get; set; }

        [DataMember]
        public Guid LotId { get; set; }

        [DataMember]
        public TypeLotBouteillesEnum TypeLotBouteilles { get; set; }
    }
}
