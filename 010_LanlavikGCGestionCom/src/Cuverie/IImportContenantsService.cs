// Missing from the first commit, written from its implementation (part 006 ImportContenantsService): the WCF contract of the import of
// barrel models, barrels, vats and barrel stacks, which the GC server start hosts.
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
    public interface IImportContenantsService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<ModeleBarrique>> ControlerModelesBarriqueImportes(List<string> listeCodesArticleExistants, List<Fournisseur> listeFournisseursExistants, List<ModeleBarriqueImporte> listeModelesBarriqueImportesAControler);

        [OperationContract]
        BusinessResult ImporterBarriques(List<Fournisseur> listeFournisseursExistants, List<BarriqueImportee> listeBarriquesImporteesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterCuves(List<Fournisseur> listeFournisseursExistants, List<CuveImportee> listeCuvesImporteesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterPilesBarriques(List<PileBarriquesImportee> listePilesBarriquesImporteesAEnregistrer);
    }
}
