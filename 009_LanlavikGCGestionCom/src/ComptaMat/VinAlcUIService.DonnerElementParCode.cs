// Missing from the first commit, written from its callers (part 015's bottling entry, which finds the wine or alcohol
// of a product's family by the family's code): the wine/alcohol of a code, from the session's list.
using System;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcUIService
    {
        /// <summary>The wine/alcohol of this code (null when none has it).</summary>
        public VinAlc DonnerElementParCode(string code, out BusinessResult br)
        {
            var liste = DonnerListe(out br);
            if (!br.IsSuccess || liste == null) return null;
            return liste.FirstOrDefault(v => string.Equals(v.Code, code, StringComparison.OrdinalIgnoreCase));
        }
    }
}
