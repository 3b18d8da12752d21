// Missing from the first commit, written from its callers (InterventionRules, TraçabiliteRules,
// InterventionDAL's MiseBt loader: columns of Cuverie.MiseBt and its details): a bottling.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class MiseBt
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? MiseBtId { get; set; }
        [DataMember] public Guid? ProduitObtenuId { get; set; }
        [DataMember] public List<MvtDetail> Origines { get; set; } = new List<MvtDetail>();
        [DataMember] public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();
        [DataMember] public List<MvtDetail> SortiesLiqueur { get; set; } = new List<MvtDetail>();
        [DataMember] public List<LotPdtAdditionnel> LotsPdtAdditionnel { get; set; } = new List<LotPdtAdditionnel>();
    }
}
