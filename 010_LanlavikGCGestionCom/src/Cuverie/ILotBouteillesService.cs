// Missing from the first commit, written from its implementation (part 006 LotBouteillesService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface ILotBouteillesService : IServiceBase
    {
        [OperationContract]
        LotBouteilles ChargerLotBouteilleParId(Guid lotBouteilleId, out BusinessResult br);

        [OperationContract]
        BusinessResult<Dictionary<Guid, LotBouteilles>> SauverLotBouteilles(List<LotBouteilles> listeLotBouteilles, DateTime dt);

        [OperationContract]
        BusinessResult SupprimerLotBouteillesParId(Guid lotBouteillesId);

        [OperationContract]
        BusinessResult SupprimerLotBouteillesParCode(string codeLotBouteilles);

        [OperationContract]
        BusinessResult<Dictionary<bool, Guid?>> ControlerLotBouteillesCondiBtEtCode(LotBouteilles lotBouteille);

        [OperationContract]
        BusinessResult ControlerPossibiliteModificationLotBouteilles(LotBouteilles lotBouteille, Guid? millesimeId, Guid? cuveeId, Guid produitId, DateTime dt);

        [OperationContract]
        BusinessResult<LotBouteilles> ChargerLotBouteillesParCode(string codeLotBouteilles);

        [OperationContract]
        BusinessResult<List<LotBouteilles>> ChargerLotsBouteilles();

        [OperationContract]
        BusinessResult<bool> ExisterCodeContenant(string codeLotBouteille, out int compteur);

        [OperationContract]
        BusinessResult MettreAJourDatePremiereUtilisationLotBouteilles(LotBouteilles lotBouteilles);
    }
}
