// Missing from the first commit; members read by the stock rules of part 013 (sugar purchase,
// chaptalisation, disgorging, various movements), as ProduitAdditionnelDAL (part 006) loads them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class PdtAdditionnel
    {
        [DataMember]
        [global::Lanlavik.Data.Key]
        public Guid Id { get; set; }

        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public TypePdtAdditionnelEnum TypePdtAdditionnel { get; set; }
    }
}
