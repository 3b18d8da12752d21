// Missing from the first commit, written from its caller (part 015's declassification entry, which offers the default
// vintage beside the incoming product's): no file shows which vintage is the default one; it is taken here as the visible
// vintage whose code is the current year, and none when the dossier has no such vintage.
using System;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class MillesimeUIService
    {
        public BusinessResult<Millesime> DonnerMillesimeParDefaut()
        {
            BusinessResult br;
            var millesimes = DonnerListe(out br);
            var resultat = new BusinessResult<Millesime>();
            resultat.Merge(br);
            if (resultat.IsSuccess && millesimes != null)
            {
                string annee = DateTime.Today.Year.ToString(CultureInfo.InvariantCulture);
                resultat.Value = millesimes.FirstOrDefault(m => m.Visibilite && string.Equals(m.Code, annee, StringComparison.OrdinalIgnoreCase));
            }
            return resultat;
        }
    }
}
