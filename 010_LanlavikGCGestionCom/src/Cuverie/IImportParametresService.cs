// Missing from the first commit, written from its implementation (part 006 ImportParametresService): the WCF contract of the
// import of depots, buildings, container groups and inputs, which the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportParametresService : IServiceBase
    {
        [OperationContract]
        BusinessResult ImporterDepots(List<DepotImporte> listeDepotsImportes, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive, bool estCreationDepuisEntreprise);

        [OperationContract]
        BusinessResult ImporterBatiments(List<BatimentImporte> listeBatimentsImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterGroupeContenantEtComposition(List<GroupeContenantsImporte> listeGroupeContenantsAImporter, List<GroupeContenantsMvtImporte> listeGroupeContenantsMvtAImporter, out BusinessResult brServiceImporterGroupesContenantsMvt);

        [OperationContract]
        BusinessResult<List<IntrantImporte>> ControlerIntrants(List<FamArt> listeFamillesArticlesExistantes, List<string> listeCodesArticleExistants, List<IntrantImporte> listeIntrantsImportesAControler);
    }
}
