// Missing from the first commit, written from its caller (part 015's contract-work entry, which tells its service lookup
// whether the dossier holds any spirit): whether one of the domain's wines/alcohols is of a spirit type, by the rules
// VinAlcRules gives the spirits (subject to the security label, not subject to it, or undetermined).
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        bool ExisterVinAlcAlcoolFort(out BusinessResult businessResult);
    }

    public partial class VinAlcService
    {
        public bool ExisterVinAlcAlcoolFort(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var vinAlcs = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.Simple, businessResult);
            if (!businessResult.IsSuccess || vinAlcs == null)
            {
                return false;
            }
            return vinAlcs.Any(v => v.TypeVinAlcId.HasValue
                && (VinAlcRules.EstAlcoolFortSoumisVignetteSecu(v.TypeVinAlcId.Value)
                    || VinAlcRules.EstAlcoolFortNonSoumisVignetteSecu(v.TypeVinAlcId.Value, v.QualiteAlcId)
                    || VinAlcRules.EstAlcoolFortIndetermineVignetteSecu(v.TypeVinAlcId.Value)));
        }
    }
}
