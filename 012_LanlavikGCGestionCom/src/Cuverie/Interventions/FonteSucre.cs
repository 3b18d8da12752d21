// Missing from the first commit, written from its callers (FonteSucreRules, InterventionDAL loader/saver):
// a sugar melting: the base wine in, the liqueur out, the kilograms of sugar melted and the additional products used.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class FonteSucre
    {
        public FonteSucre()
        {
            LotsPdtAdditionnel = new List<LotPdtAdditionnel>();
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public MvtDetail VinBase { get; set; }
        [DataMember] public MvtDetail Liqueur { get; set; }
        [DataMember] public decimal QuantiteFonteKgSucre { get; set; }
        [DataMember] public List<LotPdtAdditionnel> LotsPdtAdditionnel { get; set; }
    }
}
