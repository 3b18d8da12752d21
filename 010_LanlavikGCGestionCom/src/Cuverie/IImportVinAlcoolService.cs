// Missing from the first commit, written from its implementation (part 006 ImportVinAlcoolService): the WCF contract of the import of
// vats (cuvées) and of the products' wine/alcohol kinds, which the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportVinAlcoolService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Cuvee>> ImporterCuvee(List<CuveeImportee> listeCuveesImporteesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterProduitVinAlc(List<ProduitVinAlcImporte> listeProduitsVinAlcImportesAEnregistrer, List<VinAlc> listeVinAlcExistants);
    }
}
