// Written from its callers (part 015's capsule purchase entry, which lists the capsules of the purchase's kind): the
// capsules of one kind (ParametreCst.TypeCapsuleEnum), taken from the cached list of all capsules by their kind.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CapsuleUIService
    {
        /// <summary>The capsules of this kind (none when the list cannot be read).</summary>
        public List<Capsule> DonnerListeParType(ParametreCst.TypeCapsuleEnum typeCapsule, out BusinessResult br)
        {
            IEnumerable<Capsule> capsules = DonnerListe(out br);
            return capsules == null || !br.IsSuccess ? new List<Capsule>() : capsules.Where(c => c.TypeDeCapsule == typeCapsule).ToList();
        }
    }
}
