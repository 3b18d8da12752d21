// Missing from the first commit, written from its caller (part 015's family tasting line, which offers the capsules that
// fit its packaging and its wine): the cached capsules still usable, of the packaging's volume (a capsule with no volume
// fits any), for a bag-in-box or not as the packaging is, and of one of the colours given (no colour given keeps them all).
// A list, since the dressing line (015) takes the first one it finds.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CapsuleUIService
    {
        public IList<Capsule> DonnerListeFiltreeSuivantListeCapsule(decimal centilisation, List<string> listeCouleurCapsule, bool estBib, out BusinessResult br)
        {
            IEnumerable<Capsule> capsules = DonnerListe(out br);
            if (capsules == null)
                return new List<Capsule>();
            bool filtrerCouleur = listeCouleurCapsule != null && listeCouleurCapsule.Count > 0;
            return capsules
                .Where(c => !c.Inutilisable)
                .Where(c => !c.Volume.HasValue || c.Volume.Value == centilisation)
                .Where(c => c.EstBib == estBib)
                .Where(c => !filtrerCouleur || listeCouleurCapsule.Any(couleur => string.Equals(couleur, c.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase)))
                .ToList();
        }
    }
}
