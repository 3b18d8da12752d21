// Missing from the first commit, written from its implementation (part 006 src/Inventaire/InventaireService.cs) and its callers
// (part 015 SaisieRecolteModule, the mise-bt modules): the WCF contract that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [ServiceContract]
    [StandardFaults]
    public interface IInventaireService : IServiceBase
    {
        [OperationContract]
        List<ContenantListe> ChargerContenantsListes(ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br);

        [OperationContract]
        List<ContenuListe> ChargerContenusListes(ContenuListeLookupFilter filtre, ContenuListeInfosAChargerEnum contenuListeInfosACharger,
            ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br);

        [OperationContract]
        List<ContenuListe> ChargerContenusListesDuJourPourUnContenant(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger,
            ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br);

        [OperationContract]
        List<Guid> DonnerContenusIdsParInventaireContenuLookupFilter(InventaireContenuPeriodeLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        List<StockEnCaveParFamille> DonnerStockEnCaveParFamille(StockEnCaveLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<ContenuListe>> DonnerPremiersContenusLotsBouteillesParLotMiseId(Guid lotMiseId, DateTime dt);

        [OperationContract]
        BusinessResult<List<ContenuListe>> DonnerContenusListesParDocumentId(Guid documentId, DateTime dtDocument);

        [OperationContract]
        BusinessResult<List<ContenuListe>> DonnerContenusListesLotsBouteillesParMiseBtId(Guid miseBtId);

        [OperationContract]
        ContenuListe ChargerContenuListe(Guid? contenuId, Guid? groupeContenantsId, List<Guid> contenusDuGroupe, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger,
            ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenantIds(IEnumerable<Guid> contenantListeIds, DateTime dt);

        [OperationContract]
        BusinessResult<List<ContenuListe>> ChargerListeContenuListeParPileBarriquesIds(IEnumerable<Guid> contenantListeIds, DateTime dt);

        [OperationContract]
        BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt);
    }
}
