// Missing from the first commit; member read by LotPdtAdditionnelRules (part 013), as ProduitAdditionnelDAL
// (part 006) saves it: whether the additional product is managed in stock.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class PdtAdditionnel
    {
        [DataMember]
        public bool GestionStock { get; set; }
    }
}
