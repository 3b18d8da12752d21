// Missing from the first commit, written from its caller (part 015's re-entry line: the capsules that fit its
// packaging's volume, before it sorts them by fiscal state): the cached capsules still usable, of the volume given
// (a capsule with no volume fits any), whose code starts with the text given (an empty text keeps them all).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CapsuleUIService
    {
        public IEnumerable<Capsule> DonnerListeFiltree(decimal volume, string debutCode, out BusinessResult br)
        {
            IEnumerable<Capsule> capsules = DonnerListe(out br);
            if (capsules == null)
                return new List<Capsule>();
            return capsules
                .Where(c => !c.Inutilisable)
                .Where(c => !c.Volume.HasValue || c.Volume.Value == volume)
                .Where(c => string.IsNullOrEmpty(debutCode) || (c.Code != null && c.Code.StartsWith(debutCode, StringComparison.OrdinalIgnoreCase)))
                .ToList();
        }
    }
}
