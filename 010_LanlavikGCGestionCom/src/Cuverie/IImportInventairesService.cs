// Missing from the first commit, written from its implementation (part 006 ImportInventairesService): the WCF contract of the import of
// the starting inventories and bottle lots, which the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire.Import;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.ServiceModel;
using Lot = Lanlavik.GC.GestionCom.Produits.Lot;
using Conditionnement = Lanlavik.GC.GestionCom.Produits.Conditionnement;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportInventairesService : IServiceBase
    {
        [OperationContract]
        BusinessResult ImporterInventaireDepart(DateTime dateInventaire, Dictionary<string, List<InventaireDepartImporte>> dListesInventairesDepartImportesAEnregistrer);

        [OperationContract]
        BusinessResult ImporterLotsBouteilles(List<Lot> listeLotsExistants, List<LotBouteillesImporte> listeLotsBouteillesImportes, List<Conditionnement> listeConditionnementsExistants);

        [OperationContract]
        BusinessResult<bool> LireStatutImportInventaires();
    }
}
