// Missing from the first commit, written from its caller (part 015's dressing entry, which asks whether the dossier
// holds screw capsules): whether one of the cached capsules is a screw capsule (AVis).
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CapsuleUIService
    {
        public BusinessResult<bool> ExisteCapsuleAVis()
        {
            BusinessResult br;
            IEnumerable<Capsule> capsules = DonnerListe(out br);
            var resultat = new BusinessResult<bool>();
            resultat.Merge(br);
            resultat.Value = capsules != null && capsules.Any(c => c.AVis);
            return resultat;
        }
    }
}
