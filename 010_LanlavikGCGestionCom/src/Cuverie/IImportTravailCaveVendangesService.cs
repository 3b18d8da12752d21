// Missing from the first commit, written from its implementation (part 006 ImportTravailCaveVendangesService): the WCF contract of
// the import of equipment, technical settings, plots, units and grape varieties, which the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Produits;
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
        BusinessResult ImporterParamsTechs(List<ParamTechImporte> listeParamsTechsImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterParcelles(List<FamArt> listeFamillesProduitsExistantes, List<Fournisseur> listeFournisseursExistants, List<ParcelleImportee> listeParcellesImporteesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterUnites(List<UniteImportee> listeUnitesImporteesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterCepages(List<CepageImporte> listCepagesImportesAEnregistrer);
    }
}
