// Missing from the first commit, written from its caller (part 005's warehouse view, which shows the brewery type only when the
// dossier has beers): whether the client cache of wines/spirits holds a beer (type ParametreCst.TypeVinAlcCode.Biere).
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcUIService
    {
        public BusinessResult<bool> ExisteVinAlcBiere()
        {
            var resultat = new BusinessResult<bool>();
            var liste = DonnerListe();
            resultat.Merge(liste);
            if (resultat.IsSuccess)
            {
                resultat.Value = liste.Value != null && liste.Value.Any(vinAlc => vinAlc.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere);
            }

            return resultat;
        }
    }
}
