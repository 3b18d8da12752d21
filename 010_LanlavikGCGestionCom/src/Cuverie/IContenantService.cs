// Missing from the first commit, written from its implementation (part 006 ContenantService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite;
using System.Globalization;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IContenantService : IServiceBase
    {
        [OperationContract]
        List<string> ChargerCodesContenants(out BusinessResult br);

        [OperationContract]
        string DonnerCodeContenant(Guid contenantId, out BusinessResult br);

        [OperationContract]
        BusinessResult<Dictionary<Guid, string>> ChargerCodesContenantsDepuisListeId(List<Guid> listeContenantId);

        [OperationContract]
        BusinessResult Controler(IContenant contenantAControler, out BusinessResult brErreursControles);

        [OperationContract]
        BusinessResult<bool> ExisterCodeContenantEtRetourCompteur(string codeATester, out int compteur);

        [OperationContract]
        BusinessResult ControlerCapacite(IContenant contenantAControler, out BusinessResult brErreursControles);

        [OperationContract]
        BusinessResult ControlerDtPremUti(IContenant contenantAControler, out BusinessResult brErreursControles);

        [OperationContract]
        BusinessResult ControlerDtReforme(IContenant contenantAControler, out BusinessResult brErreursControles);

        [OperationContract]
        BusinessResult ControlerModifications(IContenantBase contenantAControler, IContenantBase contenantEnBase, out BusinessResult brErreursControles);
    }
}
