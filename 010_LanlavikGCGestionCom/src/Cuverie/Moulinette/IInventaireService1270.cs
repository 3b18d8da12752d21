// Missing from the first commit, written from its implementation (part 006 src/Moulinette/InventaireService1270.cs): the WCF contract that the
// migration service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [ServiceContract]
    [StandardFaults]
    public interface IInventaireService1270 : IServiceBase
    {
        [OperationContract]
        List<ContenuListe1270> ChargerContenusListesDuJourPourUnContenant(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, out BusinessResult br);

        [OperationContract]
        List<Guid> DonnerContenusIdsParInventaireContenuLookupFilter(InventaireContenuPeriodeLookupFilter1270 filtre, out BusinessResult br);

        [OperationContract]
        ContenuListe1270 ChargerContenuListe(Guid? contenuId, Guid? groupeContenantsId, List<Guid> contenusDuGroupe, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, out BusinessResult br);
    }
}
