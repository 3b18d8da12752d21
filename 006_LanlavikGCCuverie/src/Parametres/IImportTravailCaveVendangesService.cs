// Missing from the first commit, written from its implementation (ImportTravailCaveVendangesService): the WCF contract of the
// import of equipment, units and grape varieties, which the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportTravailCaveVendangesService : IServiceBase
    {
        [OperationContract]
        BusinessResult ImporterMateriels(List<Fournisseur> listeFournisseursExistants, List<MaterielImporte> listeMaterielsImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterUnites(List<UniteImportee> listeUnitesImporteesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterCepages(List<CepageImporte> listCepagesImportesAEnregistrer);
    }
}
