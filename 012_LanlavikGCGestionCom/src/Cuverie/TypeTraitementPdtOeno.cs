// Missing from the first commit, written from its caller (part 006 ProduitOenologiqueDAL): the treatment type's
// label (in the client's language) and whether it is shown.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class TypeTraitementPdtOeno
    {
        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public bool Visibilite { get; set; }
    }
}
