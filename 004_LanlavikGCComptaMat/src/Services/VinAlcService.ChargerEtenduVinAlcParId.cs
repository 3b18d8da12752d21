// Missing from the first commit, written from its caller (part 009's family interop, which loads the wine/spirit of a
// family with its complement): one wine/spirit of the domain by id, loaded at a chosen depth (null when none); and for part
// 005's DRM liquidation, the list at a chosen depth with its result taken by ref (the service's own method takes it as out).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        VinAlc ChargerEtenduVinAlcParId(Guid vinAlcId, VinAlcChargementEnum chargement, out BusinessResult businessResult);

        [OperationContract]
        List<VinAlc> ChargerEtenduListeVinAlc(VinAlcChargementEnum chargement, ref BusinessResult businessResult);
    }

    public partial class VinAlcService
    {
        public VinAlc ChargerEtenduVinAlcParId(Guid vinAlcId, VinAlcChargementEnum chargement, out BusinessResult businessResult)
        {
            BusinessResult<List<VinAlc>> resultat = VinAlcDAL.ChargerListeVinsAlcsParId(new List<Guid> { vinAlcId }, chargement);
            businessResult = new BusinessResult();
            businessResult.Merge(resultat);
            return resultat.Value.Count == 0 ? null : resultat.Value[0];
        }

        List<VinAlc> IVinAlcService.ChargerEtenduListeVinAlc(VinAlcChargementEnum chargement, ref BusinessResult businessResult)
        {
            return ChargerEtenduListeVinAlc(chargement, out businessResult);
        }
    }
}
