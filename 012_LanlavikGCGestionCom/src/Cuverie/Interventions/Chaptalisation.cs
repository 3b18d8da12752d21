// Missing from the first commit, written from its callers (InterventionRules, TraçabiliteRules,
// InterventionDAL's Chaptalisation loader: columns of Cuverie.Chaptalisation and its details).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Chaptalisation : Lanlavik.GC.Common.SaisiesMetier.IChaptalisation
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? ProduitCommercialisableOrigId { get; set; }
        [DataMember] public decimal TavAvantChapta { get; set; }
        [DataMember] public decimal TavApresChapta { get; set; }
        [DataMember] public string ProduitReferenceChaptalisationId { get; set; }
        [DataMember] public decimal? VolumeGenereFonteSucre { get; set; }
        [DataMember] public decimal? TeneurEnSucre { get; set; }
        [DataMember] public MvtDetail VinBase { get; set; }
        [DataMember] public MvtDetail Liqueur { get; set; }
        [DataMember] public MvtDetail VinObtenu { get; set; }
        [DataMember] public List<LotPdtAdditionnel> LotsPdtAdditionnel { get; set; } = new List<LotPdtAdditionnel>();
    }
}
