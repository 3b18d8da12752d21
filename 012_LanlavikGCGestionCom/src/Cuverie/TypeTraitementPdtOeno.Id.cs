// Missing from the first commit; members read by the stock rules of part 013, as
// ProduitOenologiqueDAL (part 006) loads them.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class TypeTraitementPdtOeno
    {
        [DataMember]
        public string Id { get; set; }

        /// <summary>True when a treatment of this type gives an excise-accounting movement.</summary>
        [DataMember]
        public bool MouvementeComptaMat { get; set; }
    }
}
