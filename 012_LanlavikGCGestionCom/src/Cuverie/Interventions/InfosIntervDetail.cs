// Missing from the first commit, written from its callers (InfosIntervDetailRules, MisesBtTransformation, ImportInventairesService):
// the product, vintage, stage, barrel model and free zones given to one detail of an intervention.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class InfosIntervDetail
    {
        /// <summary>Id of the detail the information is given to; its kind is <see cref="InfoIntervDetail"/>.</summary>
        [DataMember] public Guid IntervDetailId { get; set; }
        [DataMember] public IntervDetailIdEnum InfoIntervDetail { get; set; }
        [DataMember] public Guid? ProduitId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid? StadeId { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
        [DataMember] public Guid? ZoneLibre1Id { get; set; }
        [DataMember] public Guid? ZoneLibre2Id { get; set; }
        [DataMember] public Guid? ZoneLibre3Id { get; set; }
        [DataMember] public Guid? ZoneLibre4Id { get; set; }
        [DataMember] public Guid? ZoneLibre5Id { get; set; }
    }
}
