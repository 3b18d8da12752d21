// Missing from the first commit, written from its callers: a pile of barrels of one model, and how it is stacked.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class PileBarriques : IContenant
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
        public Guid? ModeleBarriqueId { get; set; }

        [DataMember]
        public int NbBarriquesSol { get; set; }

        [DataMember]
        public int NbEtages { get; set; }

        [DataMember]
        public int NbBarriquesTotal { get; set; }

        [DataMember]
        public TypePileBarriquesEnum TypePileBarriques { get; set; }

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
    }
}
