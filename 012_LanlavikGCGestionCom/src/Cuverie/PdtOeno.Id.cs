// Missing from the first commit; members read by the stock rules of part 013 (movement providers,
// Mutage, MvtDivers, MvtProduitOeno), as ProduitOenologiqueDAL (part 006) loads them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class PdtOeno
    {
        [DataMember]
        [global::Lanlavik.Data.Key]
        public Guid Id { get; set; }

        [DataMember]
        public string TypeTraitementPdtOenoId { get; set; }
    }
}
