// Missing from the first commit, written from its module (DRMMoisClotureLookupModule in StockLookupModules.cs, which finds
// its keys in this list and empties it to have it read again): the closed DRM months of the filter's fiscal warehouse,
// read from the hosted DRM print service (IImpressionDRMService.ChargerListeMoisDRM), most recent first, each shown by
// its month and year (AjouterMoisCloture). No warehouse in the filter gives no month.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.Dematerialisation;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    public partial class DRMMoisClotureLookupModule
    {
        private List<DRMMoisCloture> ListeDRMMoisCloture
        {
            get
            {
                if (_listeDRMMoisCloture == null)
                {
                    _listeDRMMoisCloture = new List<DRMMoisCloture>();
                    if (Params != null && Params.Entity != null && Params.Entity.EntrFiscId != Guid.Empty)
                    {
                        BusinessResult resultat;
                        List<ImpressionDRMUIMoisHisto> mois = ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRM(Params.Entity.EntrFiscId, out resultat);
                        if (CheckBusinessResult(resultat) && mois != null)
                        {
                            foreach (DateTime moisDeclaration in mois.Select(m => m.Mois).Distinct().OrderByDescending(m => m))
                            {
                                AjouterMoisCloture(moisDeclaration);
                            }
                        }
                    }
                }
                return _listeDRMMoisCloture;
            }
        }
    }
}
